/*
 * Shows the player's current team: a panel of labels and buttons whose clicks go to the
 * controller, and a controller that fills the panel from TeamModel. SetTeamInfo runs when the
 * panel shows and whenever message 2008 arrives while the panel is visible. It refreshes the
 * header and cost texts, then clears and redraws every member seat through ShowPlayer. Seat index
 * j pairs one UiPlayerInfo, one PlayerShowEntity model and one scene position marker. Scene
 * positions are carried into the window canvas through the cameras so that labels sit over the
 * models. The ready button passes a money check before a non-leader toggles ready or a leader asks
 * the server to start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using msg;
using UniCore;

namespace SoltaDor {
    [PanelCtrlType(typeof(MyTeamCtrl))]
    [PrefabName("MyTeam")]
    public class MyTeamPanel : BasePanel {
        public Button m_closeBtn;

        public Text m_teamid;

        public Text m_teamName;

        public Text m_totalDouble;

        public Text m_strongCost;

        public Text m_yubiCost;

        public Button m_startReady;

        public Button m_teamQuit;

        public Button m_teamSetting;

        public Button btnLock;

        public Button m_closeBtnInfo;

        /// <summary>
        /// One seat widget per team slot. Its length sets how many PlayerShowEntity objects the
        /// controller creates, and seat j shows entry j of TeamModel.MyMenberInfo.
        /// </summary>
        public UiPlayerInfo[] m_playerinfo;

        public GameObject goRandomRepInfo;

        public GameObject goPwd;

        public Text txtPwd;

        public Text m_totalDoubleTxt;

        [PanelTextAttr(208)]
        public Text txtSPwd;

        /// <summary>
        /// Each click listener is added only when its button reference is set, and m_ctrl must be a
        /// MyTeamCtrl for the cast to work. The panel is placed on the Window layer, which the
        /// controller later uses to find the canvas for seat positioning.
        /// </summary>
        protected override void OnInit() {
            base.OnInit();
            Layer = PanelLayer.Window;
            MyTeamCtrl myTeamCtrl = this.m_ctrl as MyTeamCtrl;
            if (this.m_closeBtn) {
                this.m_closeBtn.onClick.AddListener(myTeamCtrl.OnCloseClick);
            }
            if (this.m_teamSetting) {
                this.m_teamSetting.onClick.AddListener(myTeamCtrl.OpenTeamSetting);
            }
            if (this.m_closeBtnInfo) {
                this.m_closeBtnInfo.onClick.AddListener(myTeamCtrl.ResetPlayerPanel);
            }
            if (this.m_startReady) {
                this.m_startReady.onClick.AddListener(myTeamCtrl.StrongLessTip);
            }
            if (this.m_teamQuit) {
                this.m_teamQuit.onClick.AddListener(myTeamCtrl.ExitTeam);
            }
            if (this.btnLock) {
                this.btnLock.onClick.AddListener(myTeamCtrl.OnLockClick);
            }
            m_sceneName = GlobalParamConfig.TeamSceneName;
        }

        /// <summary>
        /// Removes the same controller methods that OnInit added, under the same null checks, so
        /// the controller must still be the instance that was wired at init.
        /// </summary>
        protected override void OnDeInit() {
            base.OnDeInit();
            MyTeamCtrl myTeamCtrl = this.m_ctrl as MyTeamCtrl;
            if (this.m_closeBtn) {
                this.m_closeBtn.onClick.RemoveListener(myTeamCtrl.OnCloseClick);
            }
            if (this.m_teamSetting) {
                this.m_teamSetting.onClick.RemoveListener(myTeamCtrl.OpenTeamSetting);
            }
            if (this.m_closeBtnInfo) {
                this.m_closeBtnInfo.onClick.RemoveListener(myTeamCtrl.ResetPlayerPanel);
            }
            if (this.m_startReady) {
                this.m_startReady.onClick.RemoveListener(myTeamCtrl.StrongLessTip);
            }
            if (this.m_teamQuit) {
                this.m_teamQuit.onClick.RemoveListener(myTeamCtrl.ExitTeam);
            }
            if (this.btnLock) {
                this.btnLock.onClick.RemoveListener(myTeamCtrl.OnLockClick);
            }
        }

        /// <summary>
        /// Only the label next to the total multiplier gets localized text here. The other texts
        /// are written by the controller.
        /// </summary>
        public override void OnSetText() {
            SysMsgManager.SetText(this.m_totalDoubleTxt, 98);
        }
    }

    public class MyTeamCtrl : BaseCtrl {
        private MyTeamPanel m_panel;

        /// <summary>
        /// One model entity per seat, created in Init and kept for the controller's lifetime.
        /// DeInit tears each one down.
        /// </summary>
        private List<PlayerShowEntity> m_playerList = new List<PlayerShowEntity>();

        /// <summary>
        /// Filled once, from the team scene's PlayerPositionInfo components, on the first
        /// OnUISceneShow that finds the list empty. Entry j is the marker for seat j.
        /// </summary>
        private List<PlayerPositionInfo> m_playerPosList = new List<PlayerPositionInfo>();

        private DTeamInfo teamData;

        /// <summary>
        /// Subscribes SetTeamInfo to message 2008 and ShowClickBtn to 2006, and DeInit removes
        /// both. It also creates as many entities as there are seat widgets, so the two lists stay
        /// index-aligned.
        /// </summary>
        public override void Init() {
            base.Init();
            this.m_panel = (this.Panel as MyTeamPanel);
            Messenger.AddListener(2008, SetTeamInfo);
            Messenger.AddListener(2006, ShowClickBtn);
            for (int i = 0; i < this.m_panel.m_playerinfo.Length; i++) {
                this.m_playerList.Add(new PlayerShowEntity());
            }
        }

        /// <summary>
        /// Seats are positioned only while the marker list is empty, so the work happens once. If
        /// the scene has no markers, the list stays empty and the lookup repeats on the next show.
        /// Seat i is placed by projecting marker i to screen space with Camera.main, then back to
        /// world space through the Window-layer canvas camera. Its local z is then zeroed so it
        /// lies on the canvas plane. Model visibility follows the flag on every call.
        /// </summary>
        public override void OnUISceneShow(bool visible) {
            base.OnUISceneShow(visible);
            if (this.m_playerPosList.Count == 0) {
                PlayerPositionInfo[] array = SceneModule.Instance.GetSceneComponents<PlayerPositionInfo>(this.m_panel.SceneName);
                this.m_playerPosList.AddRange(array);
                if (this.m_playerPosList.Count > 0) {
                    int i;
                    for (i = 0; i < this.m_panel.m_playerinfo.Length; i++) {
                        Canvas c = null;
                        // A seat is left unmoved when no canvas is registered for the panel's
                        // layer.
                        if (Singleton<PanelManager>.Instance.LayerCanvasDict.TryGetValue(this.m_panel.Layer, out c)) {
                            UiPlayerInfo playerInfo = this.m_panel.m_playerinfo[i];
                            Vector3 position = Camera.main.WorldToScreenPoint(this.m_playerPosList[i].transform.position);
                            playerInfo.transform.position = c.worldCamera.ScreenToWorldPoint(position);
                            Vector3 localPosition = playerInfo.transform.localPosition;
                            localPosition.z = 0f;
                            playerInfo.transform.localPosition = localPosition;
                        }
                    }
                }
            }
            for (int j = 0; j < this.m_playerList.Count; j++) {
                this.m_playerList[j].Visible = visible;
            }
        }

        public override void DeInit() {
            base.DeInit();
            Messenger.RemoveListener(2008, SetTeamInfo);
            Messenger.RemoveListener(2006, ShowClickBtn);
            for (int i = 0; i < this.m_playerList.Count; i++) {
                this.m_playerList[i].DeInit();
            }
        }

        /// <summary>
        /// Hides the password box, closes the team list panel and refreshes all team data. The
        /// random-instance info shows only when TeamModel.isRandomRep is set. An open chat panel is
        /// moved to SubWindow while this window is up, and OnPanelHide puts it back on Desktop.
        /// </summary>
        public override void OnPanelShow(object data) {
            base.OnPanelShow(data);
            this.m_panel.goPwd.SetActive(false);
            Singleton<PanelManager>.Instance.Close<TeamListPanel>();
            SetTeamInfo();
            this.m_panel.goRandomRepInfo.SetActive(TeamModel.Instance.isRandomRep);
            BasePanel basePanel = Singleton<PanelManager>.Instance.FindOpenedPanel<ChatSystemPanel>();
            if (basePanel != null) {
                basePanel.Layer = PanelLayer.SubWindow;
            }
        }

        public override void OnPanelHide() {
            base.OnPanelHide();
            BasePanel basePanel = Singleton<PanelManager>.Instance.FindOpenedPanel<ChatSystemPanel>();
            if (basePanel != null) {
                basePanel.Layer = PanelLayer.Desktop;
            }
        }

        /// <summary>
        /// Each model entity is advanced by the frame's delta time.
        /// </summary>
        public override void Update() {
            base.Update();
            for (int i = 0; i < this.m_playerList.Count; i++) {
                this.m_playerList[i].Update(Time.deltaTime);
            }
        }

        /// <summary>
        /// Copies the current password in before toggling, so the box always shows the latest
        /// value. A second click hides it.
        /// </summary>
        public void OnLockClick() {
            this.m_panel.txtPwd.text = TeamModel.Instance.TeamPassword;
            this.m_panel.goPwd.SetActive(!this.m_panel.goPwd.activeSelf);
        }

        /// <summary>
        /// Starts by clearing every seat and hiding every model, so members who have left don't
        /// linger. It then fills seat j for each member entry j whose fightHuman id is non-zero;
        /// entries with id 0 leave that seat empty. The change-multiplier button appears only on
        /// the seat whose index equals TeamModel.MyID, so MyID is used here as a seat index.
        /// </summary>
        private void ShowPlayer() {
            UiPlayerInfo[] array = this.m_panel.m_playerinfo;
            foreach (UiPlayerInfo uiPlayerInfo in array) {
                uiPlayerInfo.HasPlayer = false;
            }
            foreach (PlayerShowEntity playerShowEntity in this.m_playerList) {
                playerShowEntity.Visible = false;
            }
            List<DMemberInfo> myMenberInfo = TeamModel.Instance.MyMenberInfo;
            for (int j = 0; j < myMenberInfo.Count; j++) {
                DMemberInfo dMemberInfo = myMenberInfo[j];
                if (dMemberInfo.fightHuman.id != 0L) {
                    UiPlayerInfo playerInfo = this.m_panel.m_playerinfo[j];
                    playerInfo.MyDouble = dMemberInfo.times;
                    playerInfo.Name = dMemberInfo.fightHuman.name;
                    playerInfo.IsTeamLeader = dMemberInfo.isLeader;
                    playerInfo.setStatus(dMemberInfo.status);
                    playerInfo.btnChangeDouble.gameObject.SetActive(j == TeamModel.Instance.MyID);
                    PlayerShowEntity entity = this.m_playerList[j];
                    // The team scene's position markers are art; without them no model is shown and
                    // the seat shows at once.
                    if (j < this.m_playerPosList.Count) {
                    PlayerPositionInfo playerPositionInfo = this.m_playerPosList[j];
                    // A member without a horse serial gets 998 before the model is built.
                    int num = dMemberInfo.fightHuman.horseSn;
                    if (num == 0) {
                        num = 998;
                    }
                    // playerInfo and entity are declared inside the loop, so each callback updates
                    // its own seat. After the model loads, a callback scheduled 0.05 s later marks
                    // the seat occupied and moves m_hasPlayerObj over the model's HeadTrans. It
                    // uses the same screen round trip as OnUISceneShow. HasPlayer becomes true
                    // even if the canvas lookup fails.
                    entity.Init(dMemberInfo.fightHuman.playerSn, num, dMemberInfo.fightHuman.cloakSn, playerPositionInfo.transform, delegate(GameObject go) {
                        UniCore.ApplicationMgr.Get().ScheduleCallback(0.05f, false, delegate {
                            Canvas obj = null;
                            playerInfo.HasPlayer = true;
                            if (Singleton<PanelManager>.Instance.LayerCanvasDict.TryGetValue(this.m_panel.Layer, out obj)) {
                                Vector3 position = Camera.main.WorldToScreenPoint(entity.HeadTrans.position);
                                playerInfo.m_hasPlayerObj.transform.position = obj.worldCamera.ScreenToWorldPoint(position);
                                Vector3 localPosition = playerInfo.m_hasPlayerObj.transform.localPosition;
                                localPosition.z = 0f;
                                playerInfo.m_hasPlayerObj.transform.localPosition = localPosition;
                            }
                        }, null);
                    });
                    } else {
                        playerInfo.HasPlayer = true;
                    }
                    // For a non-leader viewing their own entry, the ready label follows their
                    // seat's ready state: 15026 when not ready, 15027 when ready. This replaces
                    // the label GetMyState set just before.
                    if (!dMemberInfo.isLeader && PlayerModel.Instance.humanInfo.id == dMemberInfo.fightHuman.id) {
                        string msg = (!this.m_panel.m_playerinfo[TeamModel.Instance.MyID].IsReady) ? SysMsgManager.GetMsg(15026) : SysMsgManager.GetMsg(15027);
                        this.m_panel.m_startReady.GetComponentInChildren<Text>().text = msg;
                    }
                }
            }
        }

        private void PlayerTalk(int sn, string value) {
            this.m_panel.m_playerinfo[sn].TalkInfo = value;
        }

        /// <summary>
        /// Wired to m_closeBtnInfo, and also called by SetTeamInfo and ShowClickBtn. Every seat is
        /// reset and the close-info button is hidden again.
        /// </summary>
        public void ResetPlayerPanel() {
            UiPlayerInfo[] array = this.m_panel.m_playerinfo;
            foreach (UiPlayerInfo uiPlayerInfo in array) {
                uiPlayerInfo.ResetThis();
            }
            this.m_panel.m_closeBtnInfo.gameObject.SetActive(false);
        }

        public void OnCloseClick() {
            this.ClosePanel();
        }

        /// <summary>
        /// Only the leader opens team settings. Anyone else only produces a debug log entry, and
        /// SetTeamInfo already hides this button for them.
        /// </summary>
        public void OpenTeamSetting() {
            if (TeamModel.Instance.isTeamLeader()) {
                Singleton<PanelManager>.Instance.Open<TeamSettingPanel>(null);
            } else {
                GameLog.LandaVel.Debug("只有队长才能修改队伍信息");
            }
        }

        public void ChangeDouble() {
            Singleton<PanelManager>.Instance.Open<ChangeDoublePanel>(null);
        }

        /// <summary>
        /// Reached only through StrongLessTip. A non-leader flips their own state: Ready when not
        /// ready, otherwise Stand. A leader is stopped with tip 15506 unless every member is ready.
        /// The leader is next stopped with a formatted tip when the member count is below numMin of
        /// the current activity config; for example, 2 members against numMin 3 is refused.
        /// Otherwise a wait popup shows and a start request is queued. The request is a
        /// random-instance countdown when isRandomRep is set, or a battlefield entry otherwise.
        /// </summary>
        private void StartReady() {
            if (!TeamModel.Instance.isTeamLeader()) {
                EMemberStatus status = (!this.m_panel.m_playerinfo[TeamModel.Instance.MyID].IsReady) ? EMemberStatus.EMemberStatus_Ready : EMemberStatus.EMemberStatus_Stand;
                TeamModule.Instance.MemberStatusChange(status);
            } else {
                if (!TeamModel.Instance.IsMemberAllReady()) {
                    PopupManager.ShowTips(15506);
                    return;
                }
                ConfRepAct conf = ConfRepAct.Get(TeamModel.Instance.CurRepActSn);
                if (TeamModel.Instance.MyMenberInfo.Count < conf.numMin) {
                    string msg = SysMsgManager.GetMsg(15036);
                    PopupManager.ShowTips(string.Format(msg, conf.numMin, true));
                } else {
                    PopupManager.ShowWait(true, string.Empty);
                    if (TeamModel.Instance.isRandomRep) {
                        CSRandomRepCountdown cSRandomRepCountdown = new CSRandomRepCountdown();
                        cSRandomRepCountdown.isStart = true;
                        ConnectAPI.QueuePacket(cSRandomRepCountdown);
                    } else {
                        CSEnterBattlefield cSEnterBattlefield = new CSEnterBattlefield();
                        cSEnterBattlefield.isStart = true;
                        ConnectAPI.QueuePacket(cSEnterBattlefield);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless team info exists and the panel is visible. On a team id change, it
        /// broadcasts 2200 with false when chat is open, then stores the new id so this runs once
        /// per change. The rest needs a random-instance config for RepSn. Stamina cost is ttlTimes
        /// × cosumption: for example, 4 × 5 = 20, drawn in the error color when above the player's
        /// money.Act of, say, 15. Gold cost is the player's own seat multiplier ×
        /// RandomRepTimesCostGold. ShowPlayer runs last so its ready label wins over GetMyState's.
        /// </summary>
        private void SetTeamInfo() {
            if (TeamModel.Instance.MyTeamInfo != null && this.m_panel.Visible) {
                if (TeamModel.Instance.TeamID != TeamModel.Instance.MyTeamInfo.teamID) {
                    if (Singleton<PanelManager>.Instance.IsPanelOpen<ChatSystemPanel>()) {
                        Messenger<bool>.Broadcast(2200, false);
                    }
                    TeamModel.Instance.TeamID = TeamModel.Instance.MyTeamInfo.teamID;
                }
                this.teamData = TeamModel.Instance.MyTeamInfo;
                if (this.teamData != null) {
                    this.m_panel.m_teamSetting.gameObject.SetActive(TeamModel.Instance.isTeamLeader());
                    this.m_panel.m_teamid.text = this.teamData.teamSN.ToString();
                    this.m_panel.m_teamName.text = this.teamData.teamName;
                    if (TeamModel.Instance.MyTeamInfo != null && ConfRandomRep.Get(TeamModel.Instance.RepSn) != null) {
                        this.m_panel.m_totalDouble.text = TeamModel.Instance.MyTeamInfo.ttlTimes.ToString() + SysMsgManager.GetMsg(15037);
                        int num = TeamModel.Instance.MyTeamInfo.ttlTimes * ConfRandomRep.Get(TeamModel.Instance.RepSn).cosumption;
                        if (num > PlayerModel.Instance.humanInfo.money.Act) {
                            this.m_panel.m_strongCost.color = ColorConst.error;
                        } else {
                            this.m_panel.m_strongCost.color = ColorConst.title;
                        }
                        this.m_panel.m_strongCost.text = num.ToString();
                        this.m_panel.m_yubiCost.text = (TeamModel.Instance.MyMenberInfo[TeamModel.Instance.MyID].times * GlobalParamConfig.RandomRepTimesCostGold).ToString();
                        // The lock button appears only when the team has a non-empty password.
                        this.m_panel.btnLock.gameObject.SetActive(!string.IsNullOrEmpty(TeamModel.Instance.TeamPassword));
                        this.GetMyState();
                        this.ResetPlayerPanel();
                        this.ShowPlayer();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the ready and quit button labels for the leader or a member. For a member,
        /// ShowPlayer may then replace the ready label with the current ready state.
        /// </summary>
        private void GetMyState() {
            if (TeamModel.Instance.isTeamLeader()) {
                this.m_panel.m_startReady.GetComponentInChildren<Text>().text = SysMsgManager.GetMsg(15025);
                this.m_panel.m_teamQuit.GetComponentInChildren<Text>().text = SysMsgManager.GetMsg(15028);
            } else {
                this.m_panel.m_startReady.GetComponentInChildren<Text>().text = SysMsgManager.GetMsg(15026);
                this.m_panel.m_teamQuit.GetComponentInChildren<Text>().text = SysMsgManager.GetMsg(15029);
            }
        }

        /// <summary>
        /// On message 2006, the seats are cleared and the close-info button is shown. Clicking that
        /// button runs ResetPlayerPanel, which hides it again.
        /// </summary>
        private void ShowClickBtn() {
            this.ResetPlayerPanel();
            this.m_panel.m_closeBtnInfo.gameObject.SetActive(true);
        }

        /// <summary>
        /// The leader disbands the team; anyone else leaves it.
        /// </summary>
        public void ExitTeam() {
            if (TeamModel.Instance.isTeamLeader()) {
                TeamModule.Instance.DoYouBreakTeam();
            } else {
                TeamModule.Instance.DoYouQuitTeam();
            }
        }

        /// <summary>
        /// When money.Act is below MyStrongCost(), for example 10 against 20, dialog 15010 is shown
        /// with StartReady passed as its callback. Otherwise StartReady runs at once.
        /// </summary>
        public void StrongLessTip() {
            if (PlayerModel.Instance.humanInfo.money.Act < TeamModel.Instance.MyStrongCost()) {
                PopupManager.ShowDialog(15010, StartReady, null, new object[0]);
            } else {
                StartReady();
            }
        }
    }
}

/*
 * Drives the main HUD shown over towns, public scenes and instance maps. It listens to game events
 * for currency, equipment, mounts, weapons, medals, lineup, tasks and challenge progress, turns
 * them into red-dot flags on the function entrance lists, and refreshes level, experience, combat
 * power and the daily lists. Init subscribes to the Messenger events and DeInit must remove the
 * same set; OnPanelShow rebuilds the entrance lists through ShowFun before the red-dot checks run,
 * because TypeHasRed finds entries through those lists. Each frame Update throttles the challenge
 * timer, steps the experience bar animation and finds the nearest NPC in range, and LateUpdate
 * keeps the interaction button over that NPC's head. Joystick callbacks route movement to the
 * town, public scene or battle player, and an NPC interaction runs task hand-in, an optional story
 * and unlock checks before a per-type panel or action.
 */
namespace SoltaDor {

    using DG.Tweening;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// 主城。
    /// </summary>
    internal class MainTownCtrl : BaseCtrl {

        /// <summary>
        /// Panel cast to MainTownPanel in Init; every UI update in this controller goes through it.
        /// </summary>
        private MainTownPanel m_panel;

        /// <summary>
        /// Set when a joystick drag begins over another UI element; while true, the move and end
        /// callbacks do nothing until the next drag start.
        /// </summary>
        private bool m_blockUI;

        /// <summary>
        /// Config entries currently shown in the bottom and right entrance lists, in display order;
        /// index i matches child i of the matching UIList, which TypeHasRed relies on.
        /// </summary>
        private List<ConfFunction> m_lstBottom;
        private List<ConfFunction> m_lstRight;

        /// <summary>
        /// Minimum real-time seconds between challenge timer text refreshes; m_preTime holds the
        /// realtimeSinceStartup of the last refresh.
        /// </summary>
        private float ONCE_TIME = 0.9f;
        private float m_preTime;

        /// <summary>
        /// Experience bar animation state: m_curExpLevel is the level the bar is showing,
        /// m_targetExpLevel and m_targetExpProgress are the level and fraction to reach, and
        /// m_expAnimSpeed is the bar fraction per unscaled second, so a full bar takes 3 seconds.
        /// </summary>
        private int m_curExpLevel;
        private int m_targetExpLevel;
        private float m_targetExpProgress;
        private float m_expAnimSpeed = 1f / 3f;
        private bool m_expAnim;

        /// <summary>
        /// Red-dot flag per function sn; any true value lights the aggregate notice while the
        /// entrance lists are collapsed. ShowFun recreates it empty on each call.
        /// </summary>
        private Dictionary<int, bool> m_mapHasRed;

        /// <summary>
        /// Player position seen on the previous frame; NPC detection is skipped while the position
        /// is unchanged. Reset to zero on panel show to force a fresh check.
        /// </summary>
        private Vector3 m_lastPlayerPos;
        /// <summary>
        /// Config of the NPC currently in interaction range, or null; read by every interaction
        /// handler.
        /// </summary>
        public ConfNpc m_interactionNpc;

        /// <summary>
        /// World-space offset added above the NPC head before the interaction button is projected
        /// to the screen.
        /// </summary>
        private Vector3 m_interactionBtnOffset = new Vector3(0, 1.4f, 0);
        /// <summary>
        /// Set when an interaction started an NPC story; the StoryOver handler then runs the
        /// deferred interaction and clears it.
        /// </summary>
        private bool m_interactionPlayStory;

        /// <summary>
        /// Canvas of the Desktop layer, looked up in Init; its worldCamera turns screen points back
        /// into UI world positions. While null, button placement is skipped.
        /// </summary>
        private Canvas m_canvas;
        /// <summary>
        /// Head transform of the most recently detected NPC; it is kept when no NPC is in range.
        /// </summary>
        private Transform m_interactionNpcHeadTrans;

        /// <summary>
        /// Sets the panel layer and list item templates, hides the aggregate notice, then
        /// subscribes to events. Each AddListener here has a matching RemoveListener in DeInit with
        /// the same key and delegate, so the two lists must be changed together.
        /// </summary>
        public override void Init() {
            base.Init();
            m_panel = Panel as MainTownPanel;
            m_panel.Layer = PanelLayer.Desktop;
            m_panel.m_lstRightFunList.InitTemplete<FunItem>();
            m_panel.m_lstBottomFunList.InitTemplete<FunItem>();
            m_panel.m_imgTotalNoticeBG.gameObject.SetActive(false);
            m_panel.m_labTotalNotice.gameObject.SetActive(false);

            Messenger.AddListener(EventName.PropInfoChange, OnPropInfoChange);
            Messenger<bool>.AddListener((int)MainTownEvent.Interaction, OnInteractionClick);
            Messenger.AddListener((int)MainTownEvent.BackMainTownClick, OnBackMainTownClick);
            Messenger.AddListener((int)MainTownEvent.GotoNextRepClick, OnGotoNextRepClick);
            Messenger.AddListener((int)MainTownEvent.LeaveRandomRep, OnLeaveRandomRep);

            Messenger.AddListener(EventName.BagChange, OnBagChange);
            Messenger.AddListener(EventName.SetBranchNpc, SetBranchNpc);
            Messenger<int, int>.AddListener(EventName.PlayerLevelChange, OnPlayerLevelChange);

            Messenger.AddListener(EventName.SelectGotoNextRep, OnSelectGotoNextRep);
            Messenger.AddListener(EventName.PlayerExpChange, OnPlayerExpChange);

            Messenger.AddListener((int)MainTownEvent.ShowFun, ShowFun);

            Messenger.AddListener(EventName.StoryOver, OnPlayStoryOver);
            Messenger.AddListener(EventName.MoneyChange, OnMoneyChange);

            Messenger.AddListener(EventName.HorseInfoChange, OnHorseInfoChange);
            // Horse training success reuses the mount handler, so the mount and lineup dots are
            // both recomputed.
            Messenger.AddListener(EventName.HorseTrainSuc, OnHorseInfoChange);
            Messenger.AddListener(EventName.WeaponsChange, OnWeaponsChange);
            Messenger.AddListener(EventName.MedalInfoChange, OnMedalInfoChange);
            Messenger.AddListener(EventName.ModRedChange, OnModRedChange);
            // Both the daily refresh and the affair display events rebuild the daily list with the
            // default (0, 0) arguments.
            Messenger.AddListener((int)MainTownEvent.FreshDaily, SetDailyInfo);
            Messenger.AddListener((int)MainTownEvent.ShowAffair, SetDailyInfo);

            Messenger.AddListener(EventName.CurDeployChange, OnDeployChange);
            Messenger.AddListener(ChallengeEvent.FreshChallBox, FreshChallBoxInfo);
            Messenger<int, int>.AddListener(EventName.PlayFunctionUnlock, OnPlayFunctionUnlock);
            Messenger<int, int>.AddListener(EventName.FreshDaily, SetDailyInfoParm);
            Messenger<BasePanel>.AddListener(EventName.PanelShow, OnPanelShow);
            Messenger.AddListener(EventName.TeamHurtChange, OnTeamHurtChange);
            // TryGetValue leaves m_canvas null when the layer has no canvas, which turns off
            // interaction button positioning.
            PanelManager.Instance.LayerCanvasDict.TryGetValue(m_panel.Layer, out m_canvas);
        }

        /// <summary>
        /// Unsubscribes the same handlers Init registered, with the same keys.
        /// </summary>
        public override void DeInit() {
            base.DeInit();
            Messenger.RemoveListener(EventName.PropInfoChange, OnPropInfoChange);
            Messenger<bool>.RemoveListener((int)MainTownEvent.Interaction, OnInteractionClick);
            Messenger.RemoveListener((int)MainTownEvent.BackMainTownClick, OnBackMainTownClick);
            Messenger.RemoveListener((int)MainTownEvent.GotoNextRepClick, OnGotoNextRepClick);
            Messenger.RemoveListener((int)MainTownEvent.LeaveRandomRep, OnLeaveRandomRep);

            Messenger.RemoveListener(EventName.BagChange, OnBagChange);
            Messenger.RemoveListener(EventName.SetBranchNpc, SetBranchNpc);
            Messenger<int, int>.RemoveListener(EventName.PlayerLevelChange, OnPlayerLevelChange);

            Messenger.RemoveListener(EventName.SelectGotoNextRep, OnSelectGotoNextRep);
            Messenger.RemoveListener(EventName.PlayerExpChange, OnPlayerExpChange);

            Messenger.RemoveListener((int)MainTownEvent.ShowFun, ShowFun);

            Messenger.RemoveListener(EventName.StoryOver, OnPlayStoryOver);
            Messenger.RemoveListener(EventName.MoneyChange, OnMoneyChange);

            Messenger.RemoveListener(EventName.HorseInfoChange, OnHorseInfoChange);
            Messenger.RemoveListener(EventName.HorseTrainSuc, OnHorseInfoChange);
            Messenger.RemoveListener(EventName.WeaponsChange, OnWeaponsChange);
            Messenger.RemoveListener(EventName.MedalInfoChange, OnMedalInfoChange);
            Messenger.RemoveListener(EventName.ModRedChange, OnModRedChange);

            Messenger.RemoveListener((int)MainTownEvent.FreshDaily, SetDailyInfo);
            Messenger.RemoveListener((int)MainTownEvent.ShowAffair, SetDailyInfo);

            Messenger.RemoveListener(EventName.CurDeployChange, OnDeployChange);
            Messenger.RemoveListener(ChallengeEvent.FreshChallBox, FreshChallBoxInfo);
            Messenger<int, int>.RemoveListener(EventName.PlayFunctionUnlock, OnPlayFunctionUnlock);
            Messenger<int, int>.RemoveListener(EventName.FreshDaily, SetDailyInfoParm);
            Messenger<BasePanel>.RemoveListener(EventName.PanelShow, OnPanelShow);
            Messenger.RemoveListener(EventName.TeamHurtChange, OnTeamHurtChange);
        }

        #region 红点部分
        //团队伤害
        private void OnTeamHurtChange() {
            // Reads the team damage of the local player and its rank index from BattleLogicModule.
            // The rank icon name is built from idx + 1, so idx 0 loads "ui_team_rank001"; the icon
            // is shown only when the damage is above zero.
            int idx = 0;

            long val = BattleLogicModule.Instance.GetTeamHurt(PlayerModel.Instance.humanInfo.id, out idx);
            m_panel.imgIdx.gameObject.SetActive(val > 0);
            ImageLoader.LoadSprite("ui_team_rank00" + (idx + 1), m_panel.imgIdx);
            m_panel.txtHurt.text = StringUtils.FormatNumber(val);
        }

        /// <summary>
        /// Plays the unlock effect for a newly opened function. A sub-function is redirected to its
        /// parent entry through belongSn, and the effect flies from the panel origin to that
        /// entry's FunItem in the right or bottom list; non-entrance functions, or entries not
        /// found in the list, fly to goAffairTarget instead. Unknown (sn, order) pairs return
        /// before anything is shown.
        /// </summary>
        private void OnPlayFunctionUnlock(int funSn, int order)
        {
            ConfFunction conf = ConfFunction.Get(funSn, order);
            if (conf == null) {
                return;
            }

            m_panel.goFunEffect.SetActive(true);

            FunItem targetFunItem = null;
            GameObject target = m_panel.goAffairTarget;

            if(conf.belongSn > 0)
            {
                // The parent entry is looked up with order 0.
                conf = ConfFunction.Get(conf.belongSn, 0);
            }

            if(conf.type == (int)eFunEntranceType.Func)
            {
                UIList targetUIList = null;
                if(conf.positonType == (int)eFunEntrancePos.Right)
                {
                    targetUIList = m_panel.m_lstRightFunList;
                }
                else
                {
                    targetUIList = m_panel.m_lstBottomFunList;
                }

                // Matches by sn against the live list children, so ShowFun must already have
                // rebuilt the lists for the entry to be found.
                for (int i = 0; i < targetUIList.Count(); i++)
                {
                    var funItem = targetUIList.GetChild<FunItem>(i);
                    if (funItem.m_cfgFun.sn == conf.sn)
                    {
                        targetFunItem = funItem;
                        target = funItem.gameObject;
                        break;
                    }
                }
            }

            // Local position is zeroed first so each effect starts from the same point; DOMove
            // then tweens the world position over 0.5 s.
            m_panel.goFunEffect.transform.localPosition = Vector3.zero;
            m_panel.goFunEffect.transform.DOMove(target.transform.position, 0.5f, false);
            // The callback delay equals the tween duration, so it runs as the effect arrives: it
            // hides the effect, scales the found entry's inner object to 1 over 0.3 s and lets the
            // guide continue its unlock step.
            UniCore.ApplicationMgr.Get().ScheduleCallback(0.5f, false, (object obj) => 
            {
                m_panel.goFunEffect.SetActive(false);
                if (targetFunItem != null)
                {
                    targetFunItem.m_goItem.transform.DOScale(1f, 0.3f);
                }
                GuideManager.Instance.PlayUnlock();
            }, null);
        }

        /// <summary>
        /// The lineup dot comes straight from PlayerModel.DeployIsRed.
        /// </summary>
        private void OnDeployChange() {
            TypeHasRed((int)DailyEventType.LineUp, PlayerModel.Instance.DeployIsRed());
        }
        /// <summary>
        /// A module red change recomputes only the weapon dot.
        /// </summary>
        private void OnModRedChange() {
            OnWeaponsChange();
        }
        /// <summary>
        /// The weapon dot is on when any owned weapon type reports red, and the loop stops at the
        /// first one. An empty weapon list leaves the dot off.
        /// </summary>
        private void OnWeaponsChange() {
            bool b = false;
            List<msg.DWeapon> wpList = WeaponsModel.Instance.AllWeapons();
            for (int i = 0; i < wpList.Count; i++) {
                msg.DWeapon dWp = wpList[i];
                b = WeaponsModel.Instance.IsWeaponRed(dWp.type);
                if (b)
                    break;
            }

            TypeHasRed((int)DailyEventType.Wing, b);
        }
        /// <summary>
        /// Same any-of check over the mounts; the lineup dot is refreshed afterwards as well.
        /// </summary>
        private void OnHorseInfoChange() {
            bool hasRed = false;
            var horses = HorseModel.Instance.AllHorse;
            for (int i = 0; i < horses.Count; i++) {
                var horse = horses[i];
                hasRed = HorseModel.Instance.IsHorseRed(horse.horseSn);
                if (hasRed) break;
            }
            TypeHasRed((int)DailyEventType.Mounts, hasRed);
            OnDeployChange();
        }
        /// <summary>
        /// Cloak dot. When upgrading is allowed and the end is not reached, the dot follows
        /// CanToUpGrand(false) and the method returns without refreshing the lineup dot; otherwise
        /// the dot is on only when points remain and the end is not reached, and the lineup dot is
        /// refreshed. A missing model or cloak config leaves the dot unchanged.
        /// </summary>
        private void OnMedalInfoChange() {
            var mod = MedalModel.Instance;
            if (mod == null) {
                return;
            }
            ConfCloakSection cfg = MedalModel.Instance.CloakConf;
            if (cfg == null) {
                return;
            }

            bool con1 = mod.canUpgrand && !mod.HasTheEnd();
            if (con1) {
                TypeHasRed((int)DailyEventType.Cloak, MedalModel.Instance.CanToUpGrand(false));
                return;
            }
            bool con2 = mod.HasPoint() && !mod.HasTheEnd();
            TypeHasRed((int)DailyEventType.Cloak, con2);
            OnDeployChange();
        }
        /// <summary>
        /// Currency affects several checks, so the mount, cloak and weapon dots and the daily list
        /// are all recomputed.
        /// </summary>
        private void OnMoneyChange() {
            OnHorseInfoChange();
            OnMedalInfoChange();
            OnWeaponsChange();
            SetDailyInfo();
        }
        /// <summary>
        /// Shows combat power and the role name from humanInfo.
        /// </summary>
        private void OnPropInfoChange() {
            var info = PlayerModel.Instance.humanInfo;
            m_panel.m_labFightVal.text = info.combat.ToString();
            m_panel.m_labRoleName.text = info.name;
        }

        /// <summary>
        /// Full refresh each time the panel is shown. ShowFun runs before the red-dot handlers
        /// because TypeHasRed finds entries through m_lstRight and m_lstBottom and does nothing
        /// while they are null.
        /// </summary>
        public override void OnPanelShow(object data) {
            base.OnPanelShow(data);
            SetPlayerLevel();
            UpdatePlayerExp(false);
            ShowFun();
            OnWeaponsChange();
            this.OnHorseInfoChange();
            this.OnMedalInfoChange();
            this.OnPropInfoChange();
            this.OnBagChange();
            this.SetDailyInfo();
            this.RequestChallMapInfo();

            //以下 为挑战层特殊处理
            bool isInRep = SceneModule.Instance.IsInRepMap;
            // The back-to-town button shows only inside a rep map; when the current task has a
            // config, that task must also have isToCamp set.
            ConfQuest cfgTask = ConfQuest.Get(PlayerTaskModel.Instance.taskNow);
            if (cfgTask != null) {
                m_panel.BackMainTownVisible = isInRep && cfgTask.isToCamp;
            }
            else {
                m_panel.BackMainTownVisible = isInRep;
            }

            if (ChatModel.Instance.Visable) {
                Messenger.Broadcast(EventName.RefreshChatQuick);
            }
            // Per fight type: main and extra instances hide the activity group and top info and
            // let IsFinishTask decide the next-rep button; challenge reps show top info and
            // request challenge data; random reps show the activity group; outside these, top info
            // shows only on a challenge map and the activity group only on the main map.
            if(BattleLogicModule.Instance.FightType == msg.EFight.FightMainInst || BattleLogicModule.Instance.FightType == msg.EFight.FightExtInst)//マップ副本
            {
                m_panel.goAct.SetActive(false);
                m_panel.m_topInfo.SetActive(false);
                IsFinishTask(isInRep);
            }
            else if(BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep)//マップ副本
            {
                m_panel.GotoNextRepVisible = true;
                m_panel.m_topInfo.SetActive(true);
                m_panel.goAct.SetActive(false);
                ChallengeModule.Instance.RequestChallInfo();
            }
            else if(BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep)//マップ副本
            {
                m_panel.GotoNextRepVisible = true;
                m_panel.m_topInfo.SetActive(false);
                m_panel.goAct.SetActive(true);
            }
            else
            {
                bool isChallMap = SceneModule.Instance.CurScene.type == (int)eMapType.ChallengeMap;
                if(isChallMap)
                {
                    ChallengeModule.Instance.RequestChallInfo();
                }

                m_panel.m_topInfo.SetActive(isChallMap);
                m_panel.goAct.SetActive(SceneModule.Instance.CurScene.type == (int)eMapType.MainMap);
            }

            // Branch task NPCs are announced only in the main town map.
            if (SceneModule.Instance.IsInMainTownMap) {
                SetBranchNpc();
            }

            // The joystick is hidden only in a rep whose config has needFight false.
            m_panel.m_moveJoystick.gameObject.SetActive(
                SceneModule.Instance.CfgRep == null || SceneModule.Instance.CfgRep.needFight);

            // Interaction state is cleared; zeroing m_lastPlayerPos makes the next Update run NPC
            // detection again unless the player stands exactly at the origin.
            m_panel.goFunEffect.SetActive(false);
            m_panel.m_interactionBtn.gameObject.SetActive(false);
            m_interactionNpc = null;
            m_lastPlayerPos = Vector3.zero;
        }

        /// <summary>
        /// goHurtInfo shows only in random reps, and the team damage display is refreshed with it.
        /// </summary>
        private void SetPlayerLevel() {
            m_panel.goHurtInfo.SetActive(
                BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep);
            OnTeamHurtChange();

            var info = PlayerModel.Instance.humanInfo;
            var levelCfg = ConfLevelUp.Get(info.level);
            m_panel.m_labTransmigration.text = SysMsgManager.GetMsg(22);
            // The level text stays empty when no ConfLevelUp row exists for the player's level.
            m_panel.m_labRoleLevel.text = string.Empty;
            if (levelCfg != null) {
                m_panel.m_labRoleLevel.text += levelCfg.level;
            }
        }

        /// <summary>
        /// The bar fraction is current exp over the row's expUpgrade, e.g. 300 / 1200 gives 0.25;
        /// with no row it stays 1. With needAnim and a bar already showing a level (m_curExpLevel
        /// &gt; 0), only the targets are stored and UpdateExpAnim moves the bar; otherwise the bar
        /// jumps straight to the value, as on the first show while m_curExpLevel is still 0.
        /// </summary>
        private void UpdatePlayerExp(bool needAnim) {
            var dataMod = PlayerModel.Instance;
            var info = dataMod.humanInfo;
            float exp = 1f;
            var cfg = ConfLevelUp.Get(info.level);
            if (cfg != null) {
                exp = (float)info.money.Exp / cfg.expUpgrade;
            }
            if (needAnim && m_curExpLevel > 0) {
                m_expAnim = true;
                m_targetExpLevel = info.level;
                m_targetExpProgress = exp;
            }
            else {
                m_expAnim = false;
                m_curExpLevel = info.level;
                SetPlayerExp(exp);
            }
        }

        /// <summary>
        /// Package dot: on when any bag equipment would be an improvement or an enhancement
        /// material. For each bag item the checks run in order: nothing worn in its part; the worn
        /// item's first basic prop is lower; the worn item's minimum prop is below the bag item's
        /// maximum prop; or the bag item meets the quality or enhance-level cost of the next
        /// enhancement level of any worn item. The first hit stops all loops.
        /// </summary>
        private void OnBagChange() {
            bool isHasRed = false;
            var bagEquips = EquipModel.Instance.bagEquips;
            for (int i = 0; i < bagEquips.Count; i++) {
                var bagEquip = bagEquips[i];
                var bagEquipCfg = ConfItem.Get(bagEquip.itemSn);

                #region 红点检测

                var bodyEquip = EquipModel.Instance.GetBodyEquip(bagEquipCfg.equipPart);
                if (bodyEquip == null) {
                    isHasRed = true;
                    break;
                }

                if (bodyEquip.dEquip.basicProp[0].value < bagEquip.dEquip.basicProp[0].value) {
                    isHasRed = true;
                    break;
                }

                var the1stVal = EquipModel.GetMaxProp(bagEquip);
                var the2ndVal = EquipModel.GetMinProp(bodyEquip);

                if (the2ndVal < the1stVal) {
                    isHasRed = true;
                    break;
                }
               
                var bodyEquips = EquipModel.Instance.bodyEquips;
                for (int j = 0; j < bodyEquips.Count; j++) {
                    var bodyEquip2 = bodyEquips[j];
                    // Worn items whose next enhancement level has no config are skipped.
                    var intensifyLvNext = ConfEquipIntensify.Get(bodyEquip2.dEquip.intensifyLv + 1);
                    if (intensifyLvNext == null) {
                        continue;
                    }

                    if (bagEquipCfg.quality >= intensifyLvNext.costQuality ||
                        bagEquip.dEquip.intensifyLv >= intensifyLvNext.costEquipLevel) {
                        isHasRed = true;
                        break;
                    }
                }

                // Carries a hit from the inner loop out of the outer one.
                if (isHasRed) {
                    break;
                }
                #endregion
                
            }

            TypeHasRed((int)DailyEventType.Package, isHasRed);
        }

        /// <summary>
        /// Finds the FunItem for sn by index in the right list, then in the bottom list; when
        /// several entries share the sn, the last one wins. If no shown entry has that sn, nothing
        /// changes, including the aggregate map. Returns early before ShowFun has built the lists.
        /// </summary>
        private void TypeHasRed(int sn, bool hasRed) {
            if (m_lstRight == null || m_lstBottom == null) {
                return;
            }

            FunItem target = null;
            for (int i = 0; i < m_lstRight.Count; i++) {
                var mod = m_lstRight[i];
                if (mod.sn == sn) {
                    target = m_panel.m_lstRightFunList.GetChild<FunItem>(i);
                }
            }
            if (target == null) {
                for (int i = 0; i < m_lstBottom.Count; i++) {
                    var mod = m_lstBottom[i];
                    if (mod.sn == sn) {
                        target = m_panel.m_lstBottomFunList.GetChild<FunItem>(i);
                    }
                }
            }

            if (target != null) {
                target.ShowRed(hasRed);
                ShowFunCtlRed(sn, hasRed);
            }
        }
        /// <summary>
        /// Stores the flag and recomputes the aggregate: any true value in m_mapHasRed counts. The
        /// aggregate notice is touched only while the right entrance list is hidden.
        /// </summary>
        private void ShowFunCtlRed(int funSn, bool hasRed) {
            m_mapHasRed[funSn] = hasRed;
            List<bool> hasReds = m_mapHasRed.Values.ToList<bool>();
            hasRed = false;
            int i;
            for (i = 0; i < hasReds.Count; i++) {
                if (hasReds[i]) {
                    hasRed = true;
                    break;
                }
            }
            // The right list's visibility stands for both lists, since OnFunCtrlClick toggles them
            // together.
            var bottomFunActive = m_panel.m_lstRightFunList.gameObject.activeSelf;
            if (!bottomFunActive) {
                m_panel.m_imgTotalNoticeBG.gameObject.SetActive(hasRed);
            }
        }
        #endregion

        #region 左侧功能集
        /// <summary>
        /// Rebuilds both entrance lists from the player's unlocked modules. A config is kept only
        /// if it is of type Func, its eStage contains the current scene type and, inside a rep, its
        /// repType contains the rep type. Kept entries get a false red flag and go right or bottom
        /// by positonType, and each list is sorted by position. Red dots set earlier are lost and
        /// must be recomputed after this call.
        /// </summary>
        private void ShowFun() {
            var info = PlayerModel.Instance.humanInfo;
            var funOpt = info.modUnlockSnList;
            m_lstRight = new List<ConfFunction>();
            m_lstBottom = new List<ConfFunction>();
            m_mapHasRed = new Dictionary<int, bool>();

            ConfFunction nextFunction = null;

            for (int i = 0; i < funOpt.Count; i++) {
                ConfFunction conf = ConfFunction.Get(funOpt[i].sn, funOpt[i].order);

                if (conf == null) {
                    continue;
                }

                // Only the first unlocked module whose nextFunction the player does not own yet is
                // kept. It is appended after sorting, so it shows last in the right list, and it
                // gets no entry in m_mapHasRed.
                if(nextFunction == null && conf.nextFunction > 0)
                {
                    ConfFunction cfgNext = ConfFunction.Get(conf.nextFunction, 0);
                    if (PlayerModel.Instance.HasFun((msg.EMod)conf.nextFunction) == false)
                    {
                        nextFunction = cfgNext;
                    }
                }

                if (conf.type == (int)eFunEntranceType.Func) {
                    if (SceneModule.Instance.CurScene != null && !conf.eStage.Contains(SceneModule.Instance.CurScene.type)) {
                        continue;
                    }
                    if (SceneModule.Instance.CfgRep != null && !conf.repType.Contains(SceneModule.Instance.CfgRep.type)) {
                        continue;
                    }

                    m_mapHasRed[funOpt[i].sn] = false;

                    if (conf.positonType == (int)eFunEntrancePos.Right) {
                        m_lstRight.Add(conf);
                    }
                    else {
                        m_lstBottom.Add(conf);
                    }
                }
            }

            // Comparison by subtraction gives ascending position, e.g. 3 before 7.
            m_lstRight.Sort((ConfFunction a, ConfFunction b) => {
                return a.position - b.position;
            });
            
            if(nextFunction != null)
            {
                m_lstRight.Add(nextFunction);
            }

            m_lstBottom.Sort((ConfFunction a, ConfFunction b) => {
                return a.position - b.position;
            });

            // The UIList children follow the same order as these lists, which the index-based
            // lookups depend on.
            m_panel.m_lstRightFunList.UpdateData(m_lstRight);
            m_panel.m_lstBottomFunList.UpdateData(m_lstBottom);
        }

        #endregion

        #region 摇杆
        /// <summary>
        /// Captured once per drag: if the touch began over UI, the whole drag is ignored.
        /// </summary>
        public void OnMoveJoystickMoveStart() {
            m_blockUI = UITools.IsPointerOverUIObject();
        }

        public void OnMoveJoystickMove(float x, float z) {
            if (m_blockUI) {
                return;
            }
            // Reps configured without fighting ignore movement input.
            var cfgRep = SceneModule.Instance.CfgRep;
            if (cfgRep != null) {
                if (!cfgRep.needFight) {
                    return;
                }
            }

            // Town and public scene players move locally through StartMove; in a rep, the battle
            // player sends a move request instead.
            if (SceneModule.Instance.IsInMainTownMap ||
                SceneModule.Instance.IsInPublicScene) {
                PlayerTownEntity player = null;
                if (SceneModule.Instance.IsInMainTownMap) {
                    player = MainTownModule.Instance.Player;
                }
                else if (SceneModule.Instance.IsInPublicScene) {
                    player = PublicSceneModule.Instance.Player;
                }

                if (player != null) {
                    player.StartMove(x, z);
                }
            }
            else if (SceneModule.Instance.IsInRepMap) {
                var player = BattlePresentModule.Instance.GetMainPlayer();

                if (player != null) {
                    player.RequestStartMove(x, z);
                }
            }
        }
        /// <summary>
        /// Stopping mirrors the move routing but has no needFight check.
        /// </summary>
        public void OnMoveJoystickMoveEnd() {    
            if (m_blockUI) {
                return;
            }
            if (SceneModule.Instance.IsInMainTownMap ||
                SceneModule.Instance.IsInPublicScene) {
                PlayerTownEntity player = null;
                if (SceneModule.Instance.IsInMainTownMap) {
                    player = MainTownModule.Instance.Player;
                }
                else if (SceneModule.Instance.IsInPublicScene) {
                    player = PublicSceneModule.Instance.Player;
                }

                if (player != null) {
                    player.StopMove();
                }
            }
            else if (SceneModule.Instance.IsInRepMap) {
                var player = BattlePresentModule.Instance.GetMainPlayer();

                if (player != null) {
                    player.RequestStopMove();
                }
            }

            // Ending a drag clears LoadNpcSn, which OnTask sets from FindTranNpc.
            if (DailyEventModel.Instance.LoadNpcSn != 0) {
                DailyEventModel.Instance.LoadNpcSn = 0;
            }
        }
        #endregion

        /// <summary>
        /// Queues an active logout packet, flags the exit in MainTownModel and broadcasts the scene
        /// transfer event.
        /// </summary>
        public void OnExitClick() {
            msg.CSLogout packet = new msg.CSLogout();
            packet.type = msg.ELogout.LogoutActive;
            ConnectAPI.QueuePacket(packet);
            MainTownModel.Instance.isExit = true;
            Messenger.Broadcast(EventName.SceenTransfer);
        }

        /// <summary>
        /// Toggles both entrance lists together and plays the close animation when they were open,
        /// the open animation otherwise. The button is disabled here and the small red point
        /// hidden. When the lists become visible the aggregate notice is hidden; when they
        /// collapse, ShowFunCtlRed(0, false) recomputes it, which also writes a false entry under
        /// key 0.
        /// </summary>
        public void OnFunCtrlClick() {
            m_panel.m_btnFunCtrl.enabled = false;
            m_panel.m_redpoint.SetActive(false);
            var isOn = m_panel.m_lstRightFunList.gameObject.activeSelf;
            m_panel.m_lstRightFunList.gameObject.SetActive(!isOn);
            m_panel.m_lstBottomFunList.gameObject.SetActive(!isOn);

            SetAniAndPic(isOn);

            if (m_panel.m_lstRightFunList.gameObject.activeSelf) {
                m_panel.m_imgTotalNoticeBG.gameObject.SetActive(false);
            }
            else {
                ShowFunCtlRed(0, false);
            }
        }

        /// <summary>
        /// act true means the lists were open before the toggle.
        /// </summary>
        private void SetAniAndPic(bool act) {
            if (act) {
                m_panel.m_funclose.DORestart();
            }
            else {
                m_panel.m_funopen.DORestart();
            }
        }

        public void OnBattleTestClick() {   
            PanelManager.Instance.Open<StageChooseRepPanel>();
        }

        /// <summary>
        /// Runs the NPC interaction, then stops the town or public scene player so it does not keep
        /// walking. Battle players are not stopped here.
        /// </summary>
        public void OnInteractionClick(bool HasStory = true) {
            OnNpcInteration(HasStory);
            PlayerTownEntity player = null;
            if (SceneModule.Instance.IsInMainTownMap) {
                player = MainTownModule.Instance.Player;
            }
            else if (SceneModule.Instance.IsInPublicScene) {
                player = PublicSceneModule.Instance.Player;
            }

            if (player != null) {
                player.StopMove();
            }
        }

        /// <summary>
        /// Maps the NPC type onto the button style; types without a case keep Branth. A transport
        /// NPC with value 4 gets the Chall style.
        /// </summary>
        private void OnShowNpcInteraction(bool visible, NpcType npcType, int value = 0) {
            m_panel.InteractionVisible = visible;
            if (visible) {
                var type = MainTownPanel.InteractionType.Branth;

                switch (npcType) {
                    case NpcType.Talk:
                        type = MainTownPanel.InteractionType.Talk;
                        break;
                    case NpcType.Shop:
                        type = MainTownPanel.InteractionType.Trade;
                        break;
                    case NpcType.Branth:
                        type = MainTownPanel.InteractionType.Branth;
                        break;
                    case NpcType.Task:
                        type = MainTownPanel.InteractionType.Task;
                        break;
                    case NpcType.Transport:
                        if (value == 4) {
                            type = MainTownPanel.InteractionType.Chall;
                        }
                        else {
                            type = MainTownPanel.InteractionType.Transport;
                        }
                        break;
                    case NpcType.Rank:
                        type = MainTownPanel.InteractionType.Rank;
                        break;
                    case NpcType.Promote:
                        type = MainTownPanel.InteractionType.Promote;
                        break;
                    case NpcType.Team:
                        type = MainTownPanel.InteractionType.Team;
                        break;
                    case NpcType.Weapon:
                        type = MainTownPanel.InteractionType.Weapon;
                        break;
                }
                m_panel.SetInteractionType(type);
            }
        }

        /// <summary>
        /// A level change refreshes the level text and the daily list; the exp bar is not touched
        /// here.
        /// </summary>
        private void OnPlayerLevelChange(int curLevel, int oldLevel) {
            SetPlayerLevel();
            SetDailyInfo();
        }

        /// <summary>
        /// Acts only inside a rep. Main, extra and challenge reps, and solo random reps, leave
        /// through the return animation; a random rep with a team leaves through
        /// SimulateFrameModule.Leave instead.
        /// </summary>
        public void OnBackMainTownClick() {
            if (!SceneModule.Instance.IsInRepMap) {
                return;
            }
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightMainInst || BattleLogicModule.Instance.FightType == msg.EFight.FightExtInst || BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep) {
                PlayBackMainTownFirstAct();
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep) {
                if (!TeamModel.Instance.hasTeam) {
                    PlayBackMainTownFirstAct();
                }
                else {
                    SimulateFrameModule.Instance.Leave();
                }
            }
        }

        /// <summary>
        /// Marks the transfer to town, locks control and plays the return act; LeaveInst is
        /// scheduled for the act's duration, so the leave request goes out after the animation.
        /// Without the local player entity it leaves at once and the buttons stay as they were.
        /// </summary>
        private void PlayBackMainTownFirstAct() {
            MainTownModule.Instance.IsTransferToMainTown = true;
            var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            if (player != null) {
                player.AllowControl = false;
                player.PlayActOnHorse(GlobalParamConfig.playerBackMainTownFirstAct, false, (act) => {
                    UniCore.ApplicationMgr.Get().ScheduleCallback(act.Duration, false, LeaveInst);
                });
                m_panel.BackMainTownVisible = false;
                m_panel.GotoNextRepVisible = false;
            }
            else {
                LeaveInst(null);
            }
        }

        /// <summary>
        /// Every player entity in the stage plays the return act with control locked. Only the
        /// local player's act schedules the actual leave; the others get a behaviour filter
        /// containing TimeScaleEvent and no callback.
        /// </summary>
        private void OnLeaveRandomRep() {
            MainTownModule.Instance.IsTransferToMainTown = true;

            var players = StageObject.Instance.PlayerObjectList;
            for (int i = 0; i < players.Count; i++) {
                var playerID = players[i].ID;

                var player = BattlePresentModule.Instance.GetEntity<PlayerEntity>(playerID);
                if (player != null) {
                    player.AllowControl = false;
                    if (PlayerModel.Instance.BattleID == playerID) {
                        player.PlayActOnHorse(GlobalParamConfig.playerBackMainTownFirstAct, false, (act) => {
                            UniCore.ApplicationMgr.Get().ScheduleCallback(act.Duration, false, LeaveRandomRep);
                        });
                    }
                    else {
                        var behaviorTypeFilter = new HashSet<System.Type>() { typeof(TimeScaleEvent) };
                        player.PlayActOnHorse(GlobalParamConfig.playerBackMainTownFirstAct, false, null, 1f, behaviorTypeFilter);
                    }
                }
            }

            m_panel.BackMainTownVisible = false;
            m_panel.GotoNextRepVisible = false;
        }

        /// <summary>
        /// Sends the leave request that matches the fight type, then shows the wait popup for any
        /// fight type, including ones that send no request.
        /// </summary>
        private void LeaveInst(object data) {
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightMainInst || BattleLogicModule.Instance.FightType == msg.EFight.FightExtInst) {
                var packet = new msg.CSInstLeave();
                ConnectAPI.QueuePacket(packet);
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep) {
                ChallengeModule.Instance.RequestChallRepLeave();
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep) {
                LeaveRandomRep();
            }
            PopupManager.ShowWait(true);
        }

        /// <summary>
        /// The optional parameter lets it serve directly as a ScheduleCallback callback.
        /// </summary>
        private void LeaveRandomRep(object data = null) {
            RepModule.Instance.RandomRepLeave();
        }

        /// <summary>
        /// Advances guide steps while a guide runs, then routes by fight type. GetMainId runs
        /// before the rep check, so it also runs outside reps.
        /// </summary>
        public void OnGotoNextRepClick() {
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext(4, 13);
                GuideManager.Instance.PlayNext(6, 14);
            }

            TaskModule.Instance.GetMainId();
            if (!SceneModule.Instance.IsInRepMap) {
                return;
            }
            if (BattleLogicModule.Instance.FightType == msg.EFight.FightMainInst || BattleLogicModule.Instance.FightType == msg.EFight.FightExtInst) {
                // In main or extra instances, once the battle has ended and the task's position
                // type is not OpenByFunctionSelectPanel, the area map opens with "sign".
                if ((BattleLogicModule.Instance.FightType == msg.EFight.FightMainInst 
                    || BattleLogicModule.Instance.FightType == msg.EFight.FightExtInst)
                    && (RepModel.Instance.IsBattleEnd && TaskModule.Instance.GetTaskPosType() != (int)eTaskPosType.OpenByFunctionSelectPanel)) {
                    PanelManager.Instance.Open<AreaMapPanel>("sign");
                }
                else {
                    ConfQuest cfgQuest = ConfQuest.Get(PlayerModel.Instance.TaskiD);
                    // 如果下一个任务不回委派任务界面则直接走下一个副本
                    if (cfgQuest != null && !cfgQuest.isToCamp)
                    {
                        TaskModule.Instance.GotoMainTask();                        
                    }
                    else
                    {
                        PanelManager.Instance.Open<NodesPanel>();
                    }
                }
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightRandomRep) {
                // In a random rep, team members open the team panel and solo players re-enter
                // alone.
                if (TeamModel.Instance.hasTeam) {
                    PanelManager.Instance.Open<MyTeamPanel>();
                } else {
                    TeamModule.Instance.SingleEnter();
                }
            }
            else if (BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep) {
                PanelManager.Instance.Open<ChallMapPanel>();
            }
        }

        /// <summary>
        /// Enters the rep for the current task and hides both navigation buttons.
        /// </summary>
        private void OnSelectGotoNextRep() {
            TaskModule.Instance.OnEnterRep(PlayerTaskModel.Instance.taskNow);
            m_panel.BackMainTownVisible = false;
            m_panel.GotoNextRepVisible = false;
        }

        /// <summary>
        /// 每次加载场景的时候发消息  各个支线任务满足配置 
        /// </summary>
        private void SetBranchNpc() {
            // Debug log of every task id.
            for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++)
            {
                GameLog.LinYe.Debug("所有任务ID" + PlayerTaskModel.Instance.m_allTaskIds[i].taskid);
            }

            // 没有任务ID
            if (PlayerTaskModel.Instance.m_allTaskIds.Count < 1) { return; }

            // 有任务ID 并且配置需要显示感叹号  满足条件的进行通知
            for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++) {
                // Zero ids are skipped and ids without config are logged; each quest of type 2
                // broadcasts ShowBranchNpcTask with its npc.
                if (PlayerTaskModel.Instance.m_allTaskIds[i].taskid == 0) { continue; }
                if (ConfQuest.Get(PlayerTaskModel.Instance.m_allTaskIds[i].taskid) == null) { GameLog.LinYe.Error("任务ID不存在" + PlayerTaskModel.Instance.m_allTaskIds[i].taskid); continue; }
                if (ConfQuest.Get(PlayerTaskModel.Instance.m_allTaskIds[i].taskid).type == 2) {
                    int npc = ConfQuest.Get(PlayerTaskModel.Instance.m_allTaskIds[i].taskid).npc;
                    Messenger<int>.Broadcast(EventName.ShowBranchNpcTask, npc);
                }
            }
        }

        /// <summary>
        /// Exp changes animate the bar rather than jumping.
        /// </summary>
        private void OnPlayerExpChange() {
            UpdatePlayerExp(true);
        }

        /// <summary>
        /// Order per frame: challenge timer, exp animation, NPC detection.
        /// </summary>
        public override void Update() {
            base.Update();
            UpdateChallTime();
            UpdateExpAnim();
            DetectNpcInteraction();
        }

        /// <summary>
        /// Both checks can be true in the same frame; the throttle in SetChallTime keeps the text
        /// to one refresh per interval.
        /// </summary>
        private void UpdateChallTime() {
            if (SceneModule.Instance.CurScene != null && SceneModule.Instance.CurScene.type == (int)eMapType.ChallengeMap) {
                SetChallTime();
            }
            if (BattleLogicModule.Instance != null && BattleLogicModule.Instance.FightType == msg.EFight.FightChallengeRep) {
                SetChallTime();
            }
        }

        /// <summary>
        /// Refreshes at most once per ONCE_TIME seconds of real time; with the last refresh at 10.0
        /// s, the next one happens on the first frame after 10.9 s. The prefix message depends on
        /// TimeHasSt.
        /// </summary>
        private void SetChallTime() {
            if ((Time.realtimeSinceStartup - m_preTime) > ONCE_TIME) {
                m_preTime = Time.realtimeSinceStartup;
                string prefix = !ChallengeModel.Instance.TimeHasSt() ? SysMsgManager.GetMsg(26007) : SysMsgManager.GetMsg(26006);
                m_panel.m_topTxt.text = prefix + "  " + LotteryModel.Instance.TimerToString(ChallengeModule.Instance.ChallTime);
            }
        }

        /// <summary>
        /// Moves the bar at m_expAnimSpeed per unscaled second toward 1 while levels remain, then
        /// toward the target fraction. Example: showing level 5 at 0.8 with target level 6 at 0.25,
        /// it takes 0.6 s to fill, the level counter moves to 6 and the bar resets to 0, then 0.75
        /// s more to reach 0.25, where the animation stops.
        /// </summary>
        private void UpdateExpAnim() {
            if (!m_expAnim) {
                return;
            }
            float goalProgress = m_curExpLevel >= m_targetExpLevel ? m_targetExpProgress : 1f;
            float progress = m_panel.m_proExp.value;
            progress = System.Math.Min(progress + m_expAnimSpeed * Time.unscaledDeltaTime, goalProgress);
            // Exact equality holds because Min returns goalProgress itself once the step reaches
            // it.
            if (progress == goalProgress) {
                if (m_curExpLevel < m_targetExpLevel) {
                    m_curExpLevel++;
                    progress = 0;
                }
                else {
                    m_expAnim = false;
                }
            }
            SetPlayerExp(progress);
        }

        private void SetPlayerExp(float progress) {
            m_panel.m_labExp.text = StringUtils.ToCeilString(progress * 100, 2) + "%";
            m_panel.m_proExp.value = progress;
        }

        /// <summary>
        /// The next-rep button is hidden when no next task is found and the task is not in the
        /// list; otherwise it follows isRep. Outside a rep map nothing changes.
        /// </summary>
        private void IsFinishTask(bool isRep) {

            if (SceneModule.Instance.IsInRepMap) {
                if (!(TaskModule.Instance.FindNextTaskInb() || TaskModule.Instance.InTheList()))
                {
                    m_panel.GotoNextRepVisible = false;
                }
                else
                {
                    m_panel.GotoNextRepVisible = isRep;
                }
            }
        }

        #region 与NPC的交互
        /// <summary>
        /// Recomputes only when the player has moved. The button is shown or hidden only when the
        /// nearest NPC changes, with its type and npcValue passed on to choose the style.
        /// </summary>
        public void DetectNpcInteraction() {
            var playerPos = GetPlayerPos();
            if (playerPos == m_lastPlayerPos) {
                return;
            }
            m_lastPlayerPos = playerPos;

            Transform headTrans;
            var npc = GetNearestNpc(playerPos, out headTrans);
            // A null head from GetNearestNpc does not overwrite the previous one.
            if (headTrans != null) {
                m_interactionNpcHeadTrans = headTrans;
            }
            if (npc != m_interactionNpc) {
                NpcType type = npc == null ? NpcType.Branth : (NpcType)npc.npcType;
                int value = 0;
                if (npc != null) {
                    value = npc.npcValue;
                }
                OnShowNpcInteraction(npc != null, type, value);
                m_interactionNpc = npc;
            }
        }

        /// <summary>
        /// Order matters: nothing happens while a story plays or when no NPC is in range; a pending
        /// task hand-in for this NPC takes over; HasStory false or an NPC without stories goes
        /// straight to DoNpcInteraction; otherwise one of its stories plays and the interaction
        /// waits for the StoryOver event.
        /// </summary>
        protected void OnNpcInteration(bool HasStory) {
            if (StoryModule.Instance.isPlaying) {
                return;
            }
            if (m_interactionNpc == null) {
                return;
            }
            PlayerTaskModel.Instance.m_npcid = m_interactionNpc.sn;

            int storyCount = m_interactionNpc.story.Length;

            if (NpcTask(m_interactionNpc)) {
                return;
            }
            if (!HasStory) {
                DoNpcInteraction();
                return;
            }
            if (storyCount == 0) {
                DoNpcInteraction();
            }
            else {
                m_interactionPlayStory = true;
                // story sn随机选一条
                var sn = UnityEngine.Random.Range(0, storyCount);
                StoryModule.Instance.PlayStory(m_interactionNpc.story[sn]);
            }
        }

        /// <summary>
        /// Returns true when the NPC's feature is still locked and a FunctionDescPanel was opened
        /// instead, which stops DoNpcInteraction. Shop and rank NPCs check one module each;
        /// transport NPCs with npcValue 3 or 4 check the modules listed in npcValue2.
        /// </summary>
        private bool CheckFun(ConfNpc cfgNpc)
        {
            if (cfgNpc.npcType == (int)NpcType.Shop)
            {
                if (!PlayerModel.Instance.HasFun(msg.EMod.ModEquipShop))
                {
                    PanelManager.Instance.Open<FunctionDescPanel>(ConfFunction.Get((int)eFunEntranceType.EquipShop, 0)); 
                    return true;
                }
            }
            else if (cfgNpc.npcType == (int)NpcType.Rank)
            {
                if (!PlayerModel.Instance.HasFun(msg.EMod.ModRank))
                {
                    PanelManager.Instance.Open<FunctionDescPanel>(ConfFunction.Get((int)eFunEntranceType.RankPanel, 0));
                    return true;
                }
            }
            else if (cfgNpc.npcType == (int)NpcType.Transport)
            {
                // If any listed module is already unlocked, the NPC opens normally. For each
                // locked module, the first existing ConfFunction is found by probing order 0, 1, 2
                // upward. A later candidate replaces the kept one when a sub-condition with the
                // same openType has a lower openValue, e.g. kept 30 and candidate 20 keeps the
                // candidate; that one's description panel opens.
                if (cfgNpc.npcValue == 3 || cfgNpc.npcValue == 4)
                {
                    ConfFunction cfgModHighest = null;
                    for (int i = 0; i < cfgNpc.npcValue2.Length; i++)
                    {
                        ConfFunction tempFun = null;
                        //  如果没有 添加时作为最小模块 如果有添加比较更高级的作为最大模块
                        if (!PlayerModel.Instance.HasFun((msg.EMod)cfgNpc.npcValue2[i]))
                        {
                            int temp = 0;
                            while (tempFun == null)
                            {
                                tempFun = ConfFunction.Get(cfgNpc.npcValue2[i], temp++);
                            }
                        }
                        else
                        {
                            // 如果遍历过程中npc需要参数解锁了 那么直接打开 
                            return false;
                        }

                        if (cfgModHighest == null)
                        {
                            cfgModHighest = tempFun;
                            continue;
                        }
                        else
                        {
                            for (int j = 0; j < cfgModHighest.confFunctionsub.Length; j++)
                            {
                                var cfgSubBase = cfgModHighest.confFunctionsub[j];
                                for (int k = 0; k < tempFun.confFunctionsub.Length; k++)
                                {
                                    var cfgSubTemp = tempFun.confFunctionsub[k];
                                    if (cfgSubBase.openType == cfgSubTemp.openType && cfgSubBase.openValue > cfgSubTemp.openValue)
                                    {
                                        cfgModHighest = tempFun;
                                        break;
                                    }
                                }
                                if (cfgModHighest == tempFun)
                                    break;
                            }
                        }
                    }
                    if (cfgModHighest != null)
                    {
                        PanelManager.Instance.Open<FunctionDescPanel>(cfgModHighest);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lottery NPCs and locked features stop here; after that the NPC type decides the action.
        /// Talk and unlisted types do nothing further.
        /// </summary>
        protected void DoNpcInteraction() {
            if(HasLotteryNpc(m_interactionNpc))
            {
                return;
            }

            if(CheckFun(m_interactionNpc))
            {
                return;
            }

            switch ((NpcType)m_interactionNpc.npcType) {
                case NpcType.Talk:
                    break;
                case NpcType.Shop:
                    PanelManager.Instance.Open<ShopPanel>(m_interactionNpc);
                    break;
                case NpcType.Branth:
                    TaskModule.Instance.BranchTask(m_interactionNpc.sn, PlayerTaskModel.Instance.m_allTaskIds);
                    break;
                case NpcType.Task:
                    OnTask(m_interactionNpc);
                    break;
                case NpcType.Transport:
                    // The transport value selects the town transport panel, a challenge entry
                    // chosen by the first npcValue2 module, or the sailing transport panel with
                    // this NPC passed in.
                    if (m_interactionNpc.npcValue == (int)TransportType.Town) {
                        PanelManager.Instance.Open<TransportPanel>();
                    }
                    else if (m_interactionNpc.npcValue == (int)TransportType.Chall) {
                        var values = m_interactionNpc.npcValue2;
                        if (values[0] == (int)msg.EMod.ModRandRep) {
                            TeamModel.Instance.CurRepActSn = 3;
                            TeamModule.Instance.ChoiceSingleOrTeam();
                        }
                        else if (values[0] == (int)msg.EMod.ModChallengeRep) {
                            PanelManager.Instance.Open<ChallMapPanel>();
                        }
                    }
                    else if (m_interactionNpc.npcValue == (int)TransportType.SailingBoat)
                    {
                        PanelManager.Instance.Open<TransportPanel>(m_interactionNpc);
                    }
                    break;
                case NpcType.Rank:
                    // A rank NPC opens the game rank in the main town and the combat challenge
                    // rank elsewhere.
                    if (SceneModule.Instance.IsInMainTownMap) {
                        PanelManager.Instance.Open<GameRankPanel>();
                    }
                    else {
                        PanelManager.Instance.Open<ChallRankPanel>((int)msg.ERank.RankCombat);
                    }
                    break;
                case NpcType.Promote:
                    PanelManager.Instance.Open<TimeDragonPanel>();
                    break;
                case NpcType.Team:
                    TeamModel.Instance.CurRepActSn = 3;
                    PanelManager.Instance.Open<TeamListPanel>();
                    break;
                case NpcType.Battlefield:
                    TeamModel.Instance.CurRepActSn = 2;
                    PanelManager.Instance.Open<TeamListPanel>();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the interaction deferred by a story, then clears the flag; stories not started from
        /// an interaction leave the flag false and do nothing here.
        /// </summary>
        private void OnPlayStoryOver() {
            if (m_interactionPlayStory) {
                DoNpcInteraction();
                m_interactionPlayStory = false;
            }
        }

        /// <summary>
        /// In a public scene on the main map while in a team, a dialog comes first: the leader is
        /// asked to dismiss the team, a member to leave it, and the scene change happens only after
        /// confirming. Otherwise it goes to town directly.
        /// </summary>
        private void GotoMainTown() {
            if (SceneModule.Instance.IsInPublicScene && 
                PublicSceneModule.Instance.CurScene.type == (int)eMapType.MainMap &&
                TeamModel.Instance.MyTeamInfo != null) {
                
                if (TeamModel.Instance.isTeamLeader()) {
                    PopupManager.ShowDialog(15017, DismissTeamAndGoMainTown);
                }
                else {
                    PopupManager.ShowDialog(15018, LeaveTeamAndGoMainTown);
                }
                return;
            }
            GoMainTown();

        }

        private void DismissTeamAndGoMainTown() {
            TeamModule.Instance.BreakTeam();
            GoMainTown();
        }

        private void LeaveTeamAndGoMainTown() {
            TeamModule.Instance.QuitTeam();
            GoMainTown();
        }

        /// <summary>
        /// Loads the town stored in curMainTownSn.
        /// </summary>
        private void GoMainTown() {
            MainTownModule.Instance.GoToScene(MainTownModel.Instance.curMainTownSn);
        }

        /// <summary>
        /// Only MainTask transport NPCs act. With a main task, finishType 1 opens the area map
        /// unless the award panel is open, 2 opens it with "sign" unless it is already open, and 3
        /// sets the path target and opens the time dragon. Without a main task, the path target is
        /// preset and a dialog offers the time dragon or the area map with argument 1.
        /// </summary>
        protected void OnTask(ConfNpc npc) {
            TransportType type = (TransportType)npc.npcValue;
            if (type != TransportType.MainTask) {

            }
            else {
                if (TaskModule.Instance.IsMainIdExist()) {
                    // finishType is read from the config of the current TaskiD on each check.
                    if (!PanelManager.Instance.IsPanelOpen<ShowAwardPanel>() && ConfQuest.Get(PlayerModel.Instance.TaskiD).finishType == 1) {
                        PanelManager.Instance.Open<AreaMapPanel>();
                    }
                    else if (!PanelManager.Instance.IsPanelOpen<AreaMapPanel>() && ConfQuest.Get(PlayerModel.Instance.TaskiD).finishType == 2) {
                        PanelManager.Instance.Open<AreaMapPanel>("sign");
                    }
                    else if (!PanelManager.Instance.IsPanelOpen<AreaMapPanel>() && ConfQuest.Get(PlayerModel.Instance.TaskiD).finishType == 3) {
                        DailyEventModel.Instance.LoadNpcSn = DailyEventModel.Instance.FindTranNpc();
                        DailyEventModel.Instance.FindType = FindroadType.TimeDragon;
                        Messenger.Broadcast(EventName.OpenTimeDragon);
                    }
                }
                else {
                    DailyEventModel.Instance.LoadNpcSn = DailyEventModel.Instance.FindTranNpc();
                    DailyEventModel.Instance.FindType = FindroadType.TimeDragon;
                    PopupManager.ShowDialog(43, () => {
                        Messenger.Broadcast(EventName.OpenTimeDragon);
                    }, () => {
                        PanelManager.Instance.Open<AreaMapPanel>(1);
                    });
                }
            }
        }

        /// <summary>
        /// Hand-in check: a task with finishType 2 and a single customId equal to this NPC's sn
        /// opens the award panel and returns true. A full bag shows a tip and returns false, so the
        /// normal interaction continues.
        /// </summary>
        private bool NpcTask(ConfNpc npc) {
            if (PlayerTaskModel.Instance.m_allTaskIds == null)
                return false;
            if (PlayerTaskModel.Instance.m_allTaskIds.Count <= 0)
                return false;
            for (int i = 0; i < PlayerTaskModel.Instance.m_allTaskIds.Count; i++) {
                ConfQuest confQuest = ConfQuest.Get(PlayerTaskModel.Instance.m_allTaskIds[i].taskid);
                if (confQuest == null) { continue; }
                if (confQuest.finishType != 2) { continue; }
                if (confQuest.customId.Length != 1) { continue; }
                if (confQuest.customId[0] == npc.sn) {
                    if (EquipModule.Instance.BagOverplus() < 1) {
                        PopupManager.ShowTips(10);
                        return false;
                    }
                    PlayerTaskModel.Instance.RealToTran = true;
                    PanelManager.Instance.Open<ShowAwardPanel>();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The config lists the daily lottery NPC first and the weekly one second. Returns true
        /// only when a lottery panel opened; a missing mount shows a tip and a locked lottery opens
        /// its description, and both return false so DoNpcInteraction goes on to its other checks.
        /// </summary>
        private bool HasLotteryNpc(ConfNpc npc) {
            // 抽奖NPC
            int[] sn = GlobalParamConfig.lotteryNpcSn;
            var modInfos = PlayerModel.Instance.humanInfo.modUnlockSnList;

            if (sn.Length <= 0)
                return false;
            if (sn[0] == npc.sn) {
                // 玩家有坐骑 + 玩家开启了当日抽奖
                if (HorseModel.Instance.AllHorse.Count <= 0) {
                    PopupManager.ShowTips("缺少坐骑,无法开启~");
                    return false;
                }
                // Unlock is checked by scanning modUnlockSnList for the lottery module.
                for (int i = 0; i < modInfos.Count; i++) {
                    if (modInfos[i].sn == (int)msg.EMod.ModLotteryDaily) {
                        PanelManager.Instance.Open<DayLotteryPanel>();
                        return true;
                    }
                }
                PanelManager.Instance.Open<FunctionDescPanel>(ConfFunction.Get((int)eFunEntranceType.DayLottery, 0));
                return false;
            }
            if (sn[1] == npc.sn) {
                // 玩家有坐骑 + 玩家开启了每周抽奖
                if (HorseModel.Instance.AllHorse.Count <= 0) {
                    PopupManager.ShowTips("缺少坐骑,无法开启~");
                    return false;
                }
                for (int i = 0; i < modInfos.Count; i++) {
                    if (modInfos[i].sn == (int)msg.EMod.ModLotteryWeekend) {
                        PanelManager.Instance.Open<WeekLotteryPanel>();
                        return true;
                    }
                }
                PanelManager.Instance.Open<FunctionDescPanel>(ConfFunction.Get((int)eFunEntranceType.WeekLottery, 0));
                return false;
            }
            return false;
        }


        /// <summary>
        /// Position of whichever player the current scene uses, or zero when there is none. The rep
        /// check stands apart from the town and public chain, so a later matching branch would
        /// overwrite its value.
        /// </summary>
        private Vector3 GetPlayerPos() {
            var playerPos = Vector3.zero;

            if (SceneModule.Instance.IsInRepMap) {
                var player = BattlePresentModule.Instance.GetMainPlayer();
                if (player != null) {
                    playerPos = player.Position;
                }
            }
            if (SceneModule.Instance.IsInMainTownMap) {
                var player = MainTownModule.Instance.Player;
                if (player != null) {
                    playerPos = player.Position;
                }
            } else if (SceneModule.Instance.IsInPublicScene) {
                var player = PublicSceneModule.Instance.Player;
                if (player != null) {
                    playerPos = player.Position;
                }
            }
            return playerPos;
        }

        /// <summary>
        /// Nearest NPC strictly inside its own interactiveRange; equal distances keep the first one
        /// found. Rep maps scan battle NpcEntity objects, town and public scenes scan the scene
        /// module's NPC list. Returns null with a null head when none qualifies.
        /// </summary>
        private ConfNpc GetNearestNpc(Vector3 playerPos, out Transform headTrans)  {
            var minRange = float.MaxValue;
            ConfNpc cfg = null;
            headTrans = null;
            if (SceneModule.Instance.IsInRepMap) {
                foreach (var entityItem in BattlePresentModule.Instance.EntityList) {
                    if (!(entityItem is NpcEntity)) {
                        continue;
                    }
                    var npc = entityItem as NpcEntity;
                    var cfgNpc = npc.CfgNpc;
                    float range = (playerPos - entityItem.Position).magnitude;
                    if (range < cfgNpc.interactiveRange && range < minRange) {
                        minRange = range;
                        cfg = cfgNpc;
                        headTrans = entityItem.HeadTrans;
                    }
                }
            }
            else if (SceneModule.Instance.IsInMainTownMap || SceneModule.Instance.IsInPublicScene) {
                SceneBaseModule mod;
                if (SceneModule.Instance.IsInMainTownMap) {
                    mod = MainTownModule.Instance;
                } else {
                    mod = PublicSceneModule.Instance;
                }
                foreach (var kvpItem in mod.NpcList) {
                    var npc = kvpItem.Value;
                    var cfgNpc = npc.CfgNPC;
                    var npcPos = npc.NpcPosition;
                    float range = (playerPos - npcPos).magnitude;
                    if (range < cfgNpc.interactiveRange && range < minRange) {
                        minRange = range;
                        cfg = cfgNpc;
                        headTrans = npc.HeadTrans;
                    }
                }
            }
            return cfg;
        }

        public void LateUpdate() {
            UpdateInteractionBtnPosition();
        }

        /// <summary>
        /// Projects the head plus offset to the screen with the main camera, maps it back to world
        /// space through the canvas camera, then zeroes local z so the button sits in the canvas
        /// plane. Skipped when the canvas, head or camera is missing, or the button is hidden.
        /// </summary>
        private void UpdateInteractionBtnPosition() {
            if(m_canvas == null || m_interactionNpcHeadTrans == null || Camera.main == null) {
                return;
            }
            if (!m_panel.m_interactionBtn.gameObject.activeInHierarchy) {
                return;
            }

            var screenpos = Camera.main.WorldToScreenPoint(m_interactionNpcHeadTrans.position + m_interactionBtnOffset);
            m_panel.m_interactionBtn.transform.position = m_canvas.worldCamera.ScreenToWorldPoint(screenpos);
            var localpos = m_panel.m_interactionBtn.transform.localPosition;
            localpos.z = 0;
            m_panel.m_interactionBtn.transform.localPosition = localpos;
        }
        #endregion

        public void OnOpenDaily() {
            PanelManager.Instance.Open<DailyEventPanel>();
        }

        /// <summary>
        /// Rebuilds the daily data with (0, 0). The left tip follows DailyDataList and the list
        /// follows DailyShowList, and both are hidden in a team; when hidden, the list is not
        /// updated and keeps its previous items.
        /// </summary>
        private void SetDailyInfo() {
            DailyEventModel.Instance.SetTotalDailyItem(0, 0);
            bool hide1 = DailyEventModel.Instance.DailyShowList == null ||
                        DailyEventModel.Instance.DailyShowList.Count <= 0 || TeamModel.Instance.hasTeam;
            bool hide2 = DailyEventModel.Instance.DailyDataList == null ||
                        DailyEventModel.Instance.DailyDataList.Count <= 0 || TeamModel.Instance.hasTeam;
            m_panel.m_leftTip.SetActive(!hide2);
            if (hide1) {
                return;
            }
            m_panel.DailyListF.UpdateData(DailyEventModel.Instance.DailyShowList);
        }

        /// <summary>
        /// Same as SetDailyInfo, but the received sn and order go to SetTotalDailyItem.
        /// </summary>
        private void SetDailyInfoParm(int sn, int order) {
            DailyEventModel.Instance.SetTotalDailyItem(sn, order);//参数sn为展开
            bool hide1 = DailyEventModel.Instance.DailyShowList == null ||
                        DailyEventModel.Instance.DailyShowList.Count <= 0 || TeamModel.Instance.hasTeam;
            bool hide2 = DailyEventModel.Instance.DailyDataList == null ||
                        DailyEventModel.Instance.DailyDataList.Count <= 0 || TeamModel.Instance.hasTeam;
            m_panel.m_leftTip.SetActive(!hide2);
            if (hide1) {
                return;
            }
            m_panel.DailyListF.UpdateData(DailyEventModel.Instance.DailyShowList);
        }
        public void OnOpenGameSet() {
            PanelManager.Instance.Open<GameSetPanel>();
        }

        /// <summary>
        /// The box config with order 1 gives limit, which is used as the order of the final box.
        /// Reaching that box's star count shows Max with a full bar; otherwise maxStarInfo holds
        /// current stars, needed stars and the box order, e.g. 6 / 18 fills 0.333.
        /// </summary>
        private void FreshChallBoxInfo() {
            ChallengeModel.Instance.SetAwardBoxInfo();
            var cfgRepOwner = ConfChallengeRep.Get(ChallengeModel.Instance.ChallRepInfo.sn);
            var cfgBoxMax = ConfChallengeRepBox.Get(cfgRepOwner.challengeRepBoxSn, 1);
            var cfgBoxComplete = ConfChallengeRepBox.Get(cfgRepOwner.challengeRepBoxSn, cfgBoxMax.limit);

            if (ChallengeModel.Instance.BoxStar >= cfgBoxComplete.star) {
                m_panel.m_fillCount.text = "Max";
                m_panel.m_awardFillImg.fillAmount = 1f;
                ImageLoader.LoadSprite(cfgBoxComplete.res, m_panel.m_AwardImg);
            }
            else {
                var maxStarInfo = ChallengeModel.Instance.GetMaxBoxString();
                
                m_panel.m_fillCount.text = maxStarInfo[0] + " / " + maxStarInfo[1];
                // Zero stars sets an empty fill without dividing.
                if(maxStarInfo[0] == 0)
                {
                    m_panel.m_awardFillImg.fillAmount = 0;
                }
                else
                {
                    m_panel.m_awardFillImg.fillAmount = maxStarInfo[0] * 1.0f / maxStarInfo[1] * 1.0f;
                }

                var cfgbox = ConfChallengeRepBox.Get(cfgRepOwner.challengeRepBoxSn, maxStarInfo[2]);
                ImageLoader.LoadSprite(cfgbox.res, m_panel.m_AwardImg);
                
            }
        }

        public void OpenChallBox() {
            PanelManager.Instance.Open<ChallAwardPanel>();
        }

        /// <summary>
        /// Any panel being shown cancels the joystick input.
        /// </summary>
        private void OnPanelShow(BasePanel panel) {
            m_panel.m_moveJoystick.Cancel();
        }

        /// <summary>
        /// Requests challenge data only while none is loaded; OnPanelShow calls this on every show.
        /// </summary>
        private void RequestChallMapInfo() {
            if (ChallengeModel.Instance.ChallRepInfo == null) {
                ChallengeModule.Instance.RequestChallInfo();
            }
        }
    }
}

/*
 * Drives a daily lottery panel. The section buttons choose a draw tier, load its display model and
 * show each tier's balance and the draw cost. Pressing the main button draws awards that fly from
 * the model's mouth position into free slots under the panel's point parent. A short tap draws
 * once, and a hold keeps drawing on a timer in Update until the player can no longer afford it.
 * Init and DeInit add and remove four messenger handlers. The press handlers, Update,
 * OnCreateAward and CreateAward coordinate through m_isPress, m_isSendBallReq, PressCount,
 * CountMax and HasLoad, which decide when LotteryModule.SendLotteryCount reports the accumulated
 * draws.
 */
using DG.Tweening;
using msg;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SoltaDor
{
    public class DayLotteryCtrl : BaseCtrl
    {
        /// <summary>
        /// Cast from Panel in Init; every later member assumes the cast succeeded.
        /// </summary>
        DayLotteryPanel m_panel;
        /// <summary>
        /// Cost of one draw in the selected section, cached by RefreshBtnInfo and used as the
        /// divisor for CountMax and as the per-draw step in SetCountTxt.
        /// </summary>
        int costNum=0;
        /// <summary>
        /// Count label of the currently selected section button, cached by SetPageBtnState so
        /// SetCountTxt can show the remaining balance during a hold.
        /// </summary>
        private Text txt;
        /// <summary>
        /// Cost label on the get button, assigned in RefreshBtnInfo; FreshInfo and Update recolour
        /// it, so they rely on a section having been selected first.
        /// </summary>
        private Text colorTxt;

        /// <summary>
        /// True from an accepted press in OnMainDown until OnMainUp, or until an affordability
        /// check in OnMainUp fails.
        /// </summary>
        bool m_isPress;
        public float m_preTime;
        /// <summary>
        /// Becomes true once a press has lasted longer than ONCE_TIME, switching the press from
        /// single-tap handling to repeated hold drawing.
        /// </summary>
        bool m_isSendBallReq;
        /// <summary>
        /// Draws made in the current hold that have not yet been reported with SendLotteryCount.
        /// </summary>
        long PressCount;
        /// <summary>
        /// Number of draws the balance captured at hold start can pay for; Update stops drawing
        /// once PressCount exceeds it.
        /// </summary>
        long CountMax;
        long FromCount;
        /// <summary>
        /// True while an award is animating toward its slot; OnMainUp holds back the count report
        /// until CreateAward clears it.
        /// </summary>
        bool HasLoad=false;

        private Transform m_positionInfoTrans;
        public ShowEntity m_showEntity;
        /// <summary>
        /// Seconds that serve both as the hold threshold and as the interval between automatic
        /// draws while holding.
        /// </summary>
        float ONCE_TIME = 0.1f;

        /// <summary>
        /// Each listener added here must be removed in DeInit with the same handler, or the handler
        /// keeps firing after teardown.
        /// </summary>
        public override void Init()
        {
            base.Init();

            m_panel = Panel as DayLotteryPanel;
            Messenger.AddListener(EventName.CreateDayLotteryAward, OnCreateAward);
            Messenger.AddListener(EventName.DrawInfoUpdated, FreshInfo);
            Messenger.AddListener(EventName.ReMoveAwards, DestroyAmi);
            Messenger.AddListener(EventName.Update_Horse_Point, FreshHorsePoint);
        }
        public override void DeInit()
        {
            base.DeInit();

            Messenger.RemoveListener(EventName.CreateDayLotteryAward, OnCreateAward);
            Messenger.RemoveListener(EventName.DrawInfoUpdated, FreshInfo);
            Messenger.RemoveListener(EventName.ReMoveAwards, DestroyAmi);
            Messenger.RemoveListener(EventName.Update_Horse_Point, FreshHorsePoint);
        }
        /// <summary>
        /// Requests lottery info if missing. If history exists it restores the previous section and
        /// rebuilds its award items; otherwise it opens section one. Auto-collect is switched on at
        /// every show.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            GetInfo();
            bool hasInfo = LotteryModel.Instance.HistoryList.Count > 0;

            EDrawSection type = hasInfo ? LotteryModel.Instance.DayType : EDrawSection.SectionOne;
            LotteryModel.Instance.HasClick = false;
            LotteryModel.Instance.HasAuto = true;
            m_panel.m_hasAotoGet.isOn = LotteryModel.Instance.HasAuto;
                SetPageBtnState(type);
            if (hasInfo)
            {
                FirstCreateAward();
            }
            FreshHorsePoint();
        }

        /// <summary>
        /// 刷新龙龙提醒红点
        /// </summary>
        private void FreshHorsePoint()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            bool HasAdv = false;
            List<DHorse> DHorse = HorseModel.Instance.AllHorse;
            for (int i = 0; i < DHorse.Count; i++)
            { 
                if (HasAdv = HorseModel.Instance.IsHorseRed(DHorse[i].horseSn))
                {
                    break;
                }
            }
            m_panel.m_redpoint.SetActive(HasAdv);
        }

        /// <summary>
        /// Hides the dropped items and releases the display model so the next show loads a fresh
        /// one.
        /// </summary>
        public override void OnPanelHide()
        {
            base.OnPanelHide();
            ClearInfo();
            if (m_showEntity != null)
            {
                m_showEntity.DeInit();
                m_showEntity = null;
            }

        }

        /// <summary>
        /// Items are only deactivated through Dest, not destroyed, so they stay under their slots
        /// and OnCreateAward can reuse them. The loop reads DropCount before the lists are cleared
        /// below.
        /// </summary>
        private void ClearInfo()
        {
            for (int i = 0; i < LotteryModel.Instance.DropCount; i++)
            {
                GameObject ob = LotteryModel.Instance.DropItem[i].gameObject;
                Dest(ob);
            }
            LotteryModel.Instance.Points.Clear();
            LotteryModel.Instance.DropItem.Clear();
            LotteryModel.Instance.SendCount = 0;
        }
        /// <summary>
        /// Requests the list from the server only when the model reports it has no info yet.
        /// </summary>
        private void GetInfo()
        {
            if (!LotteryModel.Instance.HasInfo())
            {
                LotteryModule.Instance.RequestList();
            }
        }

        private void ShowDragonModel()
        {

        }
        /// <summary>
        /// Each SetBtn handler is ignored while a press is active, so the section cannot change in
        /// the middle of a hold.
        /// </summary>
        public void SetBtn4()
        {
            if (m_isPress)
            {
                return;
            }
            SetPageBtnState(EDrawSection.SectionFive);
        }
        public void SetBtn3()
        {
            if (m_isPress)
            {
                return;
            }
            SetPageBtnState(EDrawSection.SectionFour);
        }
        public void SetBtn2()
        {
            if (m_isPress)
            {
                return;
            }
            SetPageBtnState(EDrawSection.SectionThree);

        }
        public void SetBtn1()
        {
            if (m_isPress)
            {
                return;
            }
            SetPageBtnState(EDrawSection.SectionTwo);

        }
        public void SetBtn0()
        {
            if (m_isPress)
            {
                return;
            }
            SetPageBtnState(EDrawSection.SectionOne);
        }
        /// <summary>
        /// Rejects section values above 5, a false CheckTurn result, or an active press. It then
        /// loads the section's model, stores DayType, refreshes every button's cost icon and
        /// balance, marks the chosen button and updates the get button's cost. The loop passes i +
        /// 1 to FromSectionToItemSn, while selection indexes m_btns by (int)type.
        /// </summary>
        private void SetPageBtnState(EDrawSection type)
        {
            if ((int)type > 5)
            {
                return;
            }
            if (!LotteryModule.Instance.CheckTurn())
            {
                return;
            }
            if (m_isPress)
            {
                return;
            }
            // Switching section always turns auto-collect back on, in both the model and the
            // toggle.
            LotteryModel.Instance.HasAuto = true;
            m_panel.m_hasAotoGet.isOn = true;
            LoadShowEntity((int)type);
            LotteryModel.Instance.DayType = type;
            for (int i = 0; i < m_panel.m_btns.Length; i++)
            {
                m_panel.m_btns[i].Find("Select").gameObject.SetActive(false);
                m_panel.m_btns[i].Find("Btn").gameObject.SetActive(true);

                Image img = m_panel.m_btns[i].Find("Info/Img").GetComponent<Image>();
                Text count = m_panel.m_btns[i].Find("Info/count").GetComponent<Text>();
                string icon = ConfItem.Get(LotteryModel.Instance.FromSectionToItemSn(i + 1).costItemSn).icon;
                ImageLoader.LoadSprite(icon, img);
                count.text = StringUtils.FormatNumber(CommonUtils.GetMoney((EMoney)LotteryModel.Instance.FromSectionToItemSn(i + 1).costItemSn));
            }
            // The chosen button shows its Select state and hides its plain Btn state, the reverse
            // of what the loop set for all buttons.
            m_panel.m_btns[(int)type].transform.Find("Select").gameObject.SetActive(true);
            m_panel.m_btns[(int)type].transform.Find("Btn").gameObject.SetActive(false);
            txt = m_panel.m_btns[(int)type].Find("Info/count").GetComponent<Text>();
            GetInfo();
            m_panel.m_hasAotoGet.isOn = true;
            // Clears draws counted under the previous section so they are not reported against the
            // new one.
            PressCount = 0;
            RefreshBtnInfo(type);
        }
        /// <summary>
        /// Runs on DrawInfoUpdated to rewrite every button's balance and recolour the cost red when
        /// materials are short.
        /// </summary>
        private void FreshInfo()
        {
            for (int i = 0; i < m_panel.m_btns.Length; i++)
            {
                Text count = m_panel.m_btns[i].Find("Info/count").GetComponent<Text>();
                count.text = StringUtils.FormatNumber(CommonUtils.GetMoney((EMoney)LotteryModel.Instance.FromSectionToItemSn(i + 1).costItemSn));
            }
            colorTxt.color = LotteryModel.Instance.MatEnough() ? ColorConst.text : Color.red;

        }
        /// <summary>
        /// Shows the current confDay cost icon and amount on the get button and caches that amount
        /// in costNum. The info object is set fully transparent before the panel's SetInfoObj runs.
        /// </summary>
        private void RefreshBtnInfo(EDrawSection type)
        {
            Image img = m_panel.m_getBtn.transform.Find("Info/MatImg").GetComponent<Image>();
            colorTxt = m_panel.m_getBtn.transform.Find("Info/Text").GetComponent<Text>();
            string icon = ConfItem.Get(LotteryModel.Instance.confDay.costItemSn).icon;
            ImageLoader.LoadSprite(icon, img);
            colorTxt.text = LotteryModel.Instance.confDay.costItemNum.ToString();
            costNum = LotteryModel.Instance.confDay.costItemNum;
            colorTxt.color = LotteryModel.Instance.MatEnough() ? ColorConst.text : Color.red;
            m_panel.m_infoObj.alpha = 0;
            m_panel.SetInfoObj();
        }
        /// <summary>
        /// Spawns one award. It picks a free slot with GetNonePoint, reuses the slot's existing
        /// child or instantiates the item prefab, and starts it at the mouth position. The item
        /// scales from 0.3 to 1 and moves to the slot over 0.09 s each, then CreateAward finishes
        /// it.
        /// </summary>
        private void OnCreateAward()
        {
            // With no material data it requests the info again and draws nothing this time.
            if (LotteryModel.Instance.InfoCount() <= 0)
            {
                GameLog.LandaVel.Debug("没有材料数据!");
                GetInfo();
                return;
            }
            int a0 = LotteryModel.Instance.GetNonePoint(m_panel.m_pointParent.childCount);
            Transform Tran = m_panel.m_pointParent.GetChild(a0);
            // Checked before any item is created, so a missing mouth position leaves the slot
            // untouched.
            if (m_showEntity.MouthPos == null)
            {
                GameLog.LandaVel.Error("龙嘴位置不存在");
                return;
            }
            GameObject ob;
            if (Tran.childCount == 0)
            {
                ob = GameObject.Instantiate(m_panel.m_lotteryItem);
            }
            else
            {
                ob = Tran.GetChild(0).gameObject;
            }
            ob.transform.SetParent(Tran);
            ob.transform.position = new Vector2(m_showEntity.MouthPos.transform.position.x, m_showEntity.MouthPos.transform.position.y);
            ob.gameObject.SetActive(true);
            Image add0 = ob.transform.GetChild(0).GetComponent<Image>();
            // The award is chosen here and passed on, so the icon set now matches the name and
            // colour CreateAward applies.
            ConfItem conf = LotteryModel.Instance.GetItem(false);
            GameObject m = ob.GetComponentInChildren<Text>().gameObject;
            m.SetActive(false);
            ImageLoader.LoadSprite(conf.icon, add0);
            // Stops tweens left on a reused item before restarting its scale animation.
            ob.transform.DOKill();
            ob.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            ob.transform.DOScale(1f, 0.09f);
            // Set before the flight so OnMainUp will not report the count while this item is still
            // moving.
            HasLoad = true;
            // During a press with auto drawing disallowed, the new item is hidden and never
            // reaches CreateAward.
            if (!LotteryModel.Instance.CanAuto && m_isPress)
            {
                ob.transform.DOKill();
                ob.SetActive(false);
                return;
            }
            ob.transform.DOMove(new Vector3(Tran.position.x, Tran.position.y), 0.09f).OnComplete(() => { CreateAward(ob, Tran, false, conf); });
        }

        /// <summary>
        /// Finishes an item at its slot. It labels the item with the award name and quality colour,
        /// names the object with GetMatName (the value DestroyAmi switches on), registers it with
        /// AddObjToList and enqueues the award sn into HistoryList. HasFirst marks a rebuild from
        /// history, which places the item instantly and stops its particle; a live draw fades in
        /// over 0.5 s.
        /// </summary>
        private void CreateAward(GameObject ob, Transform point, bool HasFirst, ConfItem item)
        {
            if (ob == null)
            {
                ob = GameObject.Instantiate(m_panel.m_lotteryItem);
            }
            Image icon = ob.transform.GetChild(0).GetComponent<Image>();
            ob.transform.GetChild(1).gameObject.SetActive(true);
            Text info = ob.GetComponentInChildren<Text>();
            info.gameObject.SetActive(true);
            ConfItem item0;
            if (item == null)
            {
                item0 = LotteryModel.Instance.GetItem(HasFirst);
            }
            else
            {
                item0 = item;
            }
            if (HasFirst)
            {
                ob.transform.SetParent(point);
                ImageLoader.LoadSprite(item0.icon, icon);
            }
            info.text = item0.name;
            info.color = QualityConst.GetColor(item0.quality);
            string MatName = LotteryModel.Instance.GetMatName(item0);
            ob.name = MatName;
            ob.transform.position = point.position;
            ob.transform.localScale = Vector3.one;
            ob.SetActive(true);
            CanvasGroup animator = ob.GetComponent<CanvasGroup>();
            animator.alpha = 1;
            if (HasFirst)
            {
                var particleSystem = ob.transform.GetChild(2).GetChild(0).GetComponent<ParticleSystem>();
                if (particleSystem != null)
                {
                    particleSystem.Stop();
                }
            }
            else
            {
                animator.alpha = 0;
                animator.DOFade(1, 0.5f).SetEase(Ease.Linear);
            }
            if (ob != null)
            {
                LotteryModel.Instance.AddObjToList(ob, HasFirst);
                LotteryModel.Instance.HistoryList.Enqueue(item0.sn);
            }
            else
            {
                GameLog.LandaVel.Error("创建龙珠失败");
            }
            // During a hold only the balance label is updated. A live single draw reports its
            // count at once and returns. Rebuilt items fall through to the release check.
            if (m_isSendBallReq)
            {
                SetCountTxt();
            }
            else if(!HasFirst)
            {
                PressCount = 0;
                LotteryModule.Instance.SendLotteryCount();
                HasLoad = false;
                return;
            }

            // Reports draws left over from a hold that was released while this item was still in
            // flight.
            if (!m_isPress && PressCount > 0)
            {
                PressCount = 0;
                LotteryModule.Instance.SendLotteryCount();
            }
            HasLoad = false;
        }
        private void FirstCreateAward()
        {
            // The count is read once before the loop because each CreateAward call enqueues into
            // HistoryList, which would otherwise grow while it is being walked.
            int a0 = LotteryModel.Instance.HistoryList.Count;
            if (a0 > 0)
            {
                for (int from = 0; from < a0; from++)
                {
                    int i00 = LotteryModel.Instance.GetNonePoint(m_panel.m_pointParent.childCount);
                    Transform point = m_panel.m_pointParent.GetChild(i00);
                    CreateAward(null, point, true, null);
                }
            }
        }
        /// <summary>
        /// Shows a tip when nothing has dropped, but still asks the server for the awards.
        /// </summary>
        public void GetMat()
        {
            if (LotteryModel.Instance.DropCount <= 0)
            {
                PopupManager.ShowTips(SysMsgManager.GetMsg(18023));
            }
            LotteryModule.Instance.RequestAwards();
        }
        /// <summary>
        /// 抽奖结束
        /// </summary>
        private void DestroyAmi()
        {
            FreshHorsePoint();
            // Target positions are computed lazily by the panel the first time they are still
            // zero.
            if (m_panel.m_0 == Vector3.zero)
            {
                m_panel.SetPos();
            }
            for (int i = 0; i < LotteryModel.Instance.DropCount; i++)
            {
                Vector3 vector = default(Vector3);
                GameObject obj = LotteryModel.Instance.DropItem[i].gameObject;
                string name = obj.name;
                switch (name)
                {
                    case "0":
                        vector = m_panel.m_0;
                        break;
                    case "2":
                        vector = m_panel.m_2;
                        break;
                    case "3":
                        vector = m_panel.m_3;
                        break;
                    case "4":
                        vector = m_panel.m_4;
                        break;
                    case "5":
                        vector = m_panel.m_5;
                        break;
                }
                Sequence sequence = DOTween.Sequence();
                sequence.Append(obj.transform.DOMove(vector, 0.4f)).Append(obj.transform.DOScale(0.1f, 0.4f))
                        .SetEase(Ease.Linear)
                        .OnComplete(delegate
                        {
                            Dest(obj);
                        });
            }
            LotteryModel.Instance.Points.Clear();
            LotteryModel.Instance.DropItem.Clear();
            LotteryModel.Instance.HistoryList.Clear();
            m_panel.SetCanAuto();

        }
        /// <summary>
        /// Deactivates instead of destroying so slot children can be reused.
        /// </summary>
        private void Dest(GameObject obj)
        {
            obj.SetActive(false);
        }
        public void SetToggle(bool auto)
        {
            LotteryModel.Instance.HasAuto = auto;
        }
        /// <summary>
        /// Returns the first inactive child of the move-point parent, or null when every child is
        /// active.
        /// </summary>
        public Transform FindCanUsePoint()
        {
            for (int i = 0; i < m_panel.m_movePointParents.childCount; i++)
            {
                Transform Tran = m_panel.m_movePointParents.GetChild(i);
                if (Tran.gameObject.activeInHierarchy == false)
                {
                    return Tran;
                }
            }
            return null;
        }
        /// <summary>
        /// Caches the section balance and how many draws it can pay for; for example a balance of
        /// 1050 at a cost of 100 gives CountMax 10.
        /// </summary>
        private void OneClickRefreshMoney()
        {
            EDrawSection section = LotteryModel.Instance.DayType;
            FromCount = LotteryModel.Instance.FromTypeToCount(section);
            CountMax = (long)System.Math.Floor(FromCount / (double)costNum);
        }
        /// <summary>
        /// Refuses to start a press when materials are short. When no drop space is left and
        /// auto-collect is on, it reports the count and collects the awards instead; with auto off
        /// it shows a tip unless a TipsPanel is already open. Otherwise it starts timing a press.
        /// </summary>
        internal void OnMainDown(GameObject go, PointerEventData eventData)
        {
            if (!LotteryModel.Instance.MatEnough())
            {
                PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(18006), ConfItem.Get(LotteryModel.Instance.confDay.costItemSn).name));
                return;
            }
            if (LotteryModel.Instance.DropLessCount() <= 0)
            {
                if (LotteryModel.Instance.HasAuto)
                {
                    LotteryModule.Instance.SendLotteryCount();
                    LotteryModule.Instance.RequestAwards();
                }
                else
                {
                    if (Singleton<PanelManager>.Instance.IsPanelOpen<TipsPanel>() == false)    //刷新界面时，不再弹此提示
                    {
                        PopupManager.ShowTips(SysMsgManager.GetMsg(18024));
                    }
                }
                return;
            }
            m_isPress = true;
            m_isSendBallReq = false;
            m_preTime = Time.realtimeSinceStartup;
        }
        /// <summary>
        /// 抬起按钮
        /// </summary>
        /// <param name="go"></param>
        /// <param name="eventData"></param>
        internal void OnMainUp(GameObject go, PointerEventData eventData)
        {
            if (!LotteryModel.Instance.MatEnough() && m_isPress)
            {
                PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(18006), ConfItem.Get(LotteryModel.Instance.confDay.costItemSn).name));
                m_isPress = false;
                return;
            }
            if (LotteryModel.Instance.DropLessCount() <= 0 && m_isPress)
            {
                if (Singleton<PanelManager>.Instance.IsPanelOpen<TipsPanel>() == false)    //刷新界面时，不再弹此提示
                {
                    PopupManager.ShowTips(SysMsgManager.GetMsg(18024));
                }
                m_isPress = false;
                return;
            }
            //单次请求 
            if (PressCount <= 0 && m_isPress && !LotteryModel.Instance.HasClick)
            {
                m_isPress = false;
                LotteryModel.Instance.HasClick = true;
                OnCreateAward();
            }
            //发请求
            if (PressCount >0 && !HasLoad)
            {
                PressCount = 0;
                LotteryModule.Instance.SendLotteryCount();
            }
            m_isPress = false;
        }
        /// <summary>
        /// Runs the hold loop. Once the press lasts longer than ONCE_TIME it enters hold mode a
        /// single time: it allows auto drawing, resets PressCount and computes CountMax. After that
        /// it draws once every ONCE_TIME while HasEnoughAuto and CanAuto hold. With CountMax 3,
        /// draws happen at PressCount 1, 2 and 3. At 4 it shows the shortage tip and, if
        /// auto-collect is on, turns auto-collect off, reports the count and collects; every later
        /// frame then returns early until release.
        /// </summary>
        public override void Update()
        {
            base.Update();
            if (!m_panel.Visible)
            {
                return;
            }
            if (!m_isPress)
            {
                return;
            }
            if (PressCount > CountMax)
            {
                return;
            }
            if (!m_isSendBallReq && (Time.realtimeSinceStartup - m_preTime > ONCE_TIME))
            {
                LotteryModel.Instance.CanAuto = true;
                PressCount = 0;
                m_isSendBallReq = true;
                OneClickRefreshMoney();
            }
            if (!LotteryModel.Instance.HasEnoughAuto)
            {
                return;
            }
            if ((Time.realtimeSinceStartup - m_preTime > ONCE_TIME) && LotteryModel.Instance.CanAuto)
            {
                m_preTime = Time.realtimeSinceStartup;
                PressCount++;
                if (PressCount > CountMax)
                {
                    colorTxt.color = LotteryModel.Instance.MatEnough() ? ColorConst.text : Color.red;
                    PopupManager.ShowTips(string.Format(SysMsgManager.GetMsg(18006), ConfItem.Get(LotteryModel.Instance.confDay.costItemSn).name));
                    if (LotteryModel.Instance.HasAuto)
                    {
                        LotteryModel.Instance.HasAuto = false;
                        m_panel.m_hasAotoGet.isOn = false;
                        LotteryModule.Instance.SendLotteryCount();
                        LotteryModule.Instance.RequestAwards();

                    }
                    return;
                }
                    OnCreateAward();
            }
        }
        /// <summary>
        /// Shows the balance left after the draws of this hold; with FromCount 1050, costNum 100
        /// and PressCount 3 the label reads 750. It does nothing when no draws are pending or when
        /// the label is missing.
        /// </summary>
        private void SetCountTxt(bool SetTxt = true)
        {
            if (PressCount <= 0)
            {
                return;
            }
            long count = FromCount - (PressCount * costNum);
            if (txt)
            {
                if (SetTxt)
                {
                    txt.text = StringUtils.FormatNumber(count);
                }
            }

        }
        /// <summary>
        /// Disposes any current model first, then finds the scene's PlayerPositionInfo transform
        /// once and caches it. It creates the model from DaylotteryTier at the section index, so
        /// the index must fall within that table.
        /// </summary>
        private void LoadShowEntity(int index)
        {
            if (m_showEntity != null)
            {
                m_showEntity.DeInit();
                m_showEntity = null;
            }
            if (m_positionInfoTrans == null)
            {
                var com = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);
                if (com != null) m_positionInfoTrans = com.transform;
            }

            if (m_showEntity == null)
            {
                m_showEntity = new ShowEntity();
                m_showEntity.Init(GlobalParamConfig.DaylotteryTier[index], m_positionInfoTrans);
            }
            else
            {
                m_showEntity.ResetRotation();
            }
        }

        /// <summary>
        /// Mirrors the UI scene's visibility onto the display model when one is loaded.
        /// </summary>
        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);
            if (m_showEntity != null)
                m_showEntity.Visible = visible;
        }
    }
}

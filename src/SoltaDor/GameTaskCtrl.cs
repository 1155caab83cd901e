/*
 * Drives the chapter-and-point quest panel. On show it fills a chapter timeline from
 * ConfQuestChapter and a point list for one chapter, keeping only points the player has reached,
 * then selects a point to show its text, rewards and claim state. Chapter and point clicks arrive
 * as message 1400 in SetChapterInfo, and a finished claim arrives as message 1404, which updates
 * the claimable points cached in PlayerTaskModel.TaskData. The selected chapter and point live in
 * PlayerTaskModel.m_chapterid and m_pointid, which other code can read, and both reset to 0 on
 * hide. Opening and closing slide the panel horizontally with DOTween.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor {
    //暂时这样用把,目前线性,给玩家规划的
    public class GameTaskCtrl : BaseCtrl {
        private GameTaskPanel m_panel;
        /// <summary>
        /// Points of the current chapter that the player has reached, in ConfQuestPoint.array
        /// order; ShowPoint rebuilds it and picks the selected point from it.
        /// </summary>
        private List<ConfQuestPoint> m_congPoints;
        /// <summary>
        /// Data for the chapter timeline: the chosen chapters followed by two null entries, rebuilt
        /// by ShowTask.
        /// </summary>
        private List<ConfQuestChapter> m_confQuest;
        /// <summary>
        /// Rewards of the selected point as [item sn, count] string pairs; SetAward builds it and
        /// ShowAwards reuses it after a claim succeeds.
        /// </summary>
        List<string[]> m_lstAwards;
        TaskModule m_taskModule;
        PlayerTaskModel m_pTaskModel;
        /// <summary>
        /// If Panel is not a GameTaskPanel this returns before any listener or list template is set
        /// up, so the other methods assume m_panel is set. DeInit removes the same method groups
        /// added here.
        /// </summary>
        public override void Init() {
            base.Init();
            m_taskModule = TaskModule.Instance;
            m_pTaskModel = PlayerTaskModel.Instance;
            m_panel = Panel as GameTaskPanel;
            if (m_panel == null) return;

            m_confQuest = new List<ConfQuestChapter>();
            m_congPoints = new List<ConfQuestPoint>();
            Messenger<bool, int, ConfQuestChapter>.AddListener(1400, SetChapterInfo);
            Messenger.AddListener(1404, SetAwardBtn);

            m_panel.m_uiList.InitTemplete<TaskItem>(null);
            m_panel.m_pointList.InitTemplete<TaskPointBtn>(null);
           // OnScrollRectChange reads this RectTransform's localPosition and sizeDelta to decide
           // which arrows to show.
           m_panel.m_scrollRect = m_panel.m_uiList.gameObject.GetComponent<RectTransform>();
         
        }
        public override void DeInit() {
            base.DeInit();
            Messenger<bool, int, ConfQuestChapter>.RemoveListener(1400, SetChapterInfo);
            Messenger.RemoveListener(1404, SetAwardBtn);
        }
        /// <summary>
        /// m_chapterid is cleared first and then set again by ShowTask. The point list follows the
        /// same case order: the main task chapter, then the player's tier chapter after a
        /// promotion, else ConfQuestChapter.Get(array.Count-1).
        /// </summary>
        public override void OnPanelShow(object data) {
            base.OnPanelShow(data);
            m_pTaskModel.m_chapterid=0;
            ShowTask();
            if (m_taskModule.IsMainIdExist())              
                ShowPoint(ConfQuestChapter.Get(m_pTaskModel.TaskID).point);
             else if(m_taskModule.HastPromote()) {
                ShowPoint(ConfQuestChapter.Get(PlayerModel.Instance.humanInfo.tierId).point);
            } else {
                ShowPoint(ConfQuestChapter.Get(ConfQuestChapter.array.Count-1).point);
            }
            SetPanelopen();
            DebugSet();
            // The panel broadcasts false here, and OnPanelHide broadcasts true on the same
            // message.
            Messenger<bool>.Broadcast(1403, false);

        }
        /// <summary>
        /// 把点放回章节
        /// </summary>
        private void SetChapterInfo(bool refresh,int jdid,ConfQuestChapter zj) {
            if(refresh) {
                if(zj!=null) {
                    m_pTaskModel.m_chapterid =zj.sn;
                }
                ShowPoint(zj.point);
                ShowChapterRedPoint();
                foreach (TaskItem m_listchild in m_pTaskModel.List) {
                        m_listchild.m_isSelect.SetActive(false);
                }
            } else {
                // unblockDesc shows only when the player's Point is strictly greater than the
                // point's sn. For example, Point 5 with sn 5 still shows blockDesc.
                if(m_pTaskModel.Point > ConfQuestPoint.Get(jdid).sn ) {
                    m_panel.m_taskText.text = "　　" + ConfQuestPoint.Get(jdid).unblockDesc;
                } else {
                    m_panel.m_taskText.text = "　　" + ConfQuestPoint.Get(jdid).blockDesc;
                }
                m_panel.m_infotop.text = ConfQuestPoint.Get(jdid).name;
                // This must be stored before the calls below, because SetSelect, HideTaskRedpoint
                // and the claim handler read m_pointid.
                m_pTaskModel.m_pointid = jdid;
                SetAward(jdid);
                SetAwardState(jdid);
                SetSelect();
                HideTaskRedpoint();
                ShowPointRed();
            }
        }
        
        /// <summary>
        /// 设置领取奖励背景一些东西
        /// </summary>
        private void SetAward(int id ) {
            for (int i = 0; i < m_panel.m_awards.Length; i++) {
                m_panel.m_awards[i].gameObject.SetActive(false);//设置全部关闭
            }
            string[] m_congAwards = ConfQuestPoint.Get(id).reward;//得到一个字符串
            m_lstAwards = new List<string[]>();//设置一个数组储存

            for (int i=0;i< m_congAwards.Length; i++) {
                m_panel.m_awards[i].gameObject.SetActive(true);
            }
            for (int i = 0; i < m_congAwards.Length; i++) {//拿到每一个数组的两个字符串
                string[] chars = m_congAwards[i].Split(';');
                m_lstAwards.Add(chars);
            }
            //最后给下面奖励设置
            for (int i = 0; i < m_lstAwards.Count; i++) {
                ImageLoader.LoadSprite("icon_bg_quality00" + (ConfItem.Get(int.Parse(m_lstAwards[i][0]))).quality , 
                    m_panel.m_awards[i].transform.Find("Bg/quality").GetComponent<Image>());
                ImageLoader.LoadSprite(ConfItem.Get(int.Parse(m_lstAwards[i][0])).icon, m_panel.m_awards[i].transform.Find("Bg/quality/Item").GetComponent<Image>());

                // item is declared inside the loop so each button's click reports its own item.
                // RemoveAllListeners runs first so that selecting points repeatedly doesn't stack
                // handlers.
                ConfItem item = ConfItem.Get(int.Parse(m_lstAwards[i][0]));
                m_panel.m_awards[i].GetComponent<Button>().onClick.RemoveAllListeners();
                m_panel.m_awards[i].GetComponent<Button>().onClick.AddListener(() => OnAwardClick(item));

                m_panel.m_awards[i].GetComponentInChildren<Text>().text = m_lstAwards[i][1];
            }
        }
        /// <summary>
        /// The claim button and the status image are both hidden first, so each state shows at most
        /// one of them. HideButton leaves both hidden, and HideAll also hides every reward slot.
        /// </summary>
        private void SetAwardBtn(AwardsBtnType state) {
            m_panel.m_cangetAward.SetActive(false);
            m_panel.m_awardbool.gameObject.SetActive(false);
            switch (state) {
                case AwardsBtnType.Available:
                    m_panel.m_cangetAward.SetActive(true);
                    break;
                case AwardsBtnType.HasGet:
                    ImageLoader.LoadSprite("ui_test_yilingqu", m_panel.m_awardbool);
                    m_panel.m_awardbool.gameObject.SetActive (true);
                    break;
                case AwardsBtnType.UnAvailable:
                    ImageLoader.LoadSprite("ui_test_weidacheng", m_panel.m_awardbool);
                    m_panel.m_awardbool.gameObject.SetActive(true);
                    break;
                case AwardsBtnType.HideButton:
                    break;
                case AwardsBtnType.HideAll:
                    for (int i=0;i<m_panel.m_awards.Length; i++) {
                        m_panel.m_awards[i].gameObject.SetActive(false);
                    }
                    break;
            }
        }
        /// <summary>
        /// Keeps only points whose sn is in ids and not above the player's Point, in config order
        /// rather than ids order. For example, ids {3,4,5} with Point 4 gives points 3 and 4. If
        /// none pass, no point is selected.
        /// </summary>
        private void ShowPoint( int[] ids) {
          
            m_panel.m_pointList.Clear();
            m_congPoints.Clear();
            for (int id = 0; id < ConfQuestPoint.array.Count; id++) {
                for (int i = 0; i < ids.Length; i++) {//选出当前的几个节点
                    if (ConfQuestPoint.array[id].sn == ids[i]&&ConfQuestPoint.array[id].sn<=m_pTaskModel.Point) {
                        m_congPoints.Add(ConfQuestPoint.array[id]);//最后装到一个新的表里面
                    }
                }
            }
            m_panel.m_pointList.UpdateData(m_congPoints);//给list塞数据            
            List<TaskPointBtn> m_pointitem = m_panel.m_pointList.GetAllChild<TaskPointBtn>();
            
            if (m_pointitem.Count <= 0 ) return;                    
            // For the current main chapter the last reached point is selected, otherwise the
            // first.
            if (m_pTaskModel.m_chapterid == PlayerTaskModel.Instance.TaskID) {
                SetChapterInfo(false, m_congPoints[m_congPoints.Count - 1].sn, null);                
            } else {
                SetChapterInfo(false, m_congPoints[0].sn, null);               
             }
            // With no main task, if ids belong to the last chapter, the last list child is
            // selected again, replacing the choice above.
            if(!m_taskModule.IsMainIdExist() &&m_taskModule.FigureOutTaskSn(ids[0])== ConfQuestChapter.Get(ConfQuestChapter.array.Count - 1).sn) {                
                SetChapterInfo(false, m_pointitem[m_pointitem.Count - 1].ID, null);
            }           
        }
        /// <summary>
        /// 显示时间轴上的东西
        /// </summary>
        private void ShowTask() {
            
            if(m_taskModule.IsMainIdExist()) {
                m_pTaskModel.m_chapterid = m_pTaskModel.TaskID;
                m_confQuest.Clear();
                for (int j = 0; j < ConfQuestChapter.array.Count; j++) {
                    if (ConfQuestChapter.array[j].sn <= m_pTaskModel.TaskID) {
                        m_confQuest.Add(ConfQuestChapter.array[j]);
                    }
                }
            }
            else if(m_taskModule.HastPromote()) {
                m_pTaskModel.m_chapterid = PlayerModel.Instance.humanInfo.tierId;
                m_confQuest.Clear();
                for (int j = 0; j < ConfQuestChapter.array.Count; j++) {
                    if (ConfQuestChapter.array[j].sn <= PlayerModel.Instance.humanInfo.tierId) {
                        m_confQuest.Add(ConfQuestChapter.array[j]);
                    }
                }
            } else {
                m_pTaskModel.m_chapterid = ConfQuestChapter.array.Count-1;
                m_confQuest.Clear();
                for (int j = 0; j < ConfQuestChapter.array.Count; j++) {
                        m_confQuest.Add(ConfQuestChapter.array[j]);
                }
            }
          
            m_confQuest.Add(null);
            m_confQuest.Add(null);
            m_panel.m_uiList.UpdateData(m_confQuest);
            m_pTaskModel.List=m_panel.m_uiList.GetAllChild<TaskItem>();
            // Highlights are cleared only on items with text. Then the main task chapter, the last
            // chapter when there is no main task, or the tier chapter after a promotion is
            // highlighted. A later match doesn't clear an earlier one.
            foreach (TaskItem m_listchild in m_pTaskModel.List) {
                if(!string.IsNullOrEmpty(m_listchild.m_text.text)) {
                    m_listchild.m_isSelect.SetActive(false);
                }
                if (!string.IsNullOrEmpty(m_listchild.m_text.text) && m_listchild.ID== m_pTaskModel.TaskID &&m_taskModule.IsMainIdExist()) {
                    m_listchild.m_isSelect.SetActive(true);
                }
                if(!m_taskModule.IsMainIdExist() && m_listchild.ID==ConfQuestChapter.Get(ConfQuestChapter.array.Count - 1).sn) {
                    m_listchild.m_isSelect.SetActive(true);                  
                }
                if (m_taskModule.HastPromote() && m_listchild.ID == PlayerModel.Instance.humanInfo.tierId && !string.IsNullOrEmpty(m_listchild.m_text.text)){
                    m_listchild.m_isSelect.SetActive(true);
                }
            }
            // Reward slots stay hidden until a point is selected. Chapter red counts are computed
            // only when there is claim data.
            SetAwardBtn(AwardsBtnType.HideAll);
            if (m_pTaskModel.TaskData.Count <= 0) return;
            ShowChapterRedPoint();
        }
        /// <summary>
        /// Without a main task, the TaskData entry at the index given by the point's chapter sn
        /// decides the state: a null entry, or a point missing from its canpoint, shows as claimed.
        /// With a main task, the default is claimed, and the player's current point shows as not
        /// reached. Otherwise the entry whose canchapter equals the selected chapter gives
        /// Available or claimed.
        /// </summary>
        private void SetAwardState(int pointId) {
            if(!m_taskModule.IsMainIdExist()) {
                if (m_pTaskModel.TaskData[TaskModule.Instance.FigureOutTaskSn(pointId)] == null) {
                    SetAwardBtn(AwardsBtnType.HasGet);
                    return;
                }
                if (m_pTaskModel.TaskData[TaskModule.Instance.FigureOutTaskSn(pointId)].canpoint.Contains(pointId)) {
                    SetAwardBtn(AwardsBtnType.Available);
                } else { SetAwardBtn(AwardsBtnType.HasGet); } //已领取
                return;
            }
                     
            SetAwardBtn(AwardsBtnType.HasGet);
            if (m_pTaskModel.Point == pointId) {
                SetAwardBtn(AwardsBtnType.UnAvailable);
                return;
            }      
            for (int i = 0; i < m_pTaskModel.TaskData.Count; i++) {                
                    if (m_pTaskModel.TaskData[i].canchapter == m_pTaskModel.m_chapterid) {
                        if (m_pTaskModel.TaskData[i].canpoint.Contains(pointId)) 
                            SetAwardBtn(AwardsBtnType.Available);                        
                        else
                            SetAwardBtn(AwardsBtnType.HasGet); 
                    }                
            }            
        }   
        //滑动滑动条的时候出现左右箭头
        public void OnScrollRectChange(Vector2 v2) {
            if (m_pTaskModel.TaskID <=3) {
                m_panel.m_foward[0].gameObject.SetActive(false);
                m_panel.m_foward[1].gameObject.SetActive(false);
                return;
            }
            if (m_panel.m_scrollRect.localPosition.y<1) {
                m_panel.m_foward[0].gameObject.SetActive(false);
                return;
            }
            if (m_panel.m_scrollRect.localPosition.y>= m_panel.m_scrollRect.sizeDelta.y-1) {
                m_panel.m_foward[1].gameObject.SetActive(false);
                return;
            }
            m_panel.m_foward[0].gameObject.SetActive(true);
            m_panel.m_foward[1].gameObject.SetActive(true);

        }
        //从左边移动出来
        private void SetPanelopen() {
            m_panel.GetComponent<RectTransform>().DOAnchorPosX(0, 0.7f);
        }
        //关闭panel和点击按钮的监听
        public void SetpanelClose() {
            // Moves back to m_movex, the local x recorded in the panel's OnInit. The panel is
            // closed through PanelManager only when the tween completes.
            var tweener = m_panel.transform.DOLocalMoveX(m_panel.m_movex, 0.7f);
            Messenger<bool>.Broadcast(1401, false);
            tweener.OnComplete(CloseBtnDown);
        }
        private void CloseBtnDown() {
            Singleton<PanelManager>.Instance.Close<GameTaskPanel>();
        }

        /// <summary>
        /// Only the point button whose ID equals m_pointid is highlighted; all others are cleared.
        /// </summary>
        private void SetSelect() {
            List<TaskPointBtn> m_pointitem = m_panel.m_pointList.GetAllChild<TaskPointBtn>();
            foreach (TaskPointBtn m_listchild in m_pointitem) {
                if (m_listchild.ID == m_pTaskModel.m_pointid) {
                    m_listchild.m_select.SetActive(true);
                }else m_listchild.m_select.SetActive(false);
            }
        }
        /// <summary>
        /// The shared selection is cleared so the next show starts from OnPanelShow's choice.
        /// </summary>
        public override void OnPanelHide() {
            m_pTaskModel.m_pointid = 0;
            m_pTaskModel.m_chapterid = 0; // 关了界面之后把点击效果去掉
            base.OnPanelHide();
            for (int i = 0; i < m_panel.m_awards.Length; i++) {
                m_panel.m_awards[i].GetComponent<Button>().onClick.RemoveListener(() => OnAwardClick(null));
            }
            Messenger<bool>.Broadcast(1403, true);
        }
        //领取该点上的奖励   
        private void OnAwardClick(ConfItem item) {           
            m_taskModule.ShowTip (item);
        }
        /// <summary>
        /// Finds the chapter holding the selected point through FigureOutTaskSn and clears that
        /// chapter item's red count; items with empty text are skipped.
        /// </summary>
        private void HideTaskRedpoint() {          
            foreach (TaskItem m_listchild in  m_pTaskModel.List) {
                if (m_listchild.ID == m_taskModule.FigureOutTaskSn(m_pTaskModel.m_pointid) && !string.IsNullOrEmpty(m_listchild.m_text.text)) {
                    m_listchild.ShowRedPoint(0);               
                }
            }
        }
        //关注领取奖励成功时候的广播
        private void SetAwardBtn() {
            for (int i = 0; i < m_pTaskModel.TaskData.Count; i++) {
                if (m_pTaskModel.TaskData[i].canchapter == m_taskModule.Returnaward.canchapter) {
                    if (m_taskModule.Returnaward.canpoint == null) {
                        ShowAwards();
                        SetAwardBtn(AwardsBtnType.HasGet);
                        HideTaskRedpoint();
                        m_pTaskModel.TaskData[i].canpoint.Clear();
                        return;
                    }
                    var list = m_pTaskModel.TaskData[i].canpoint.Except(m_taskModule.Returnaward.canpoint);
                    if (list.Count()==1 &&list.Contains(m_pTaskModel.m_pointid)) {                 
                        ShowAwards();
                        HideTaskRedpoint();
                        SetAwardBtn(AwardsBtnType.HasGet);                        
                        m_pTaskModel.TaskData[i].canpoint.Clear();
                        m_pTaskModel.TaskData[i].canpoint.AddRange(m_taskModule.Returnaward.canpoint);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Turns the m_lstAwards pairs into GainItemData for the gain-item tip panel, so it depends
        /// on SetAward having run for the selected point.
        /// </summary>
        private void ShowAwards() {
            GainItemData[] items = new GainItemData[m_lstAwards.Count];
            for (int i = 0; i < m_lstAwards.Count; i++) {
                var arr = m_lstAwards[i];
                GainItemData item = new GainItemData();
                item.itemSn = Convert.ToInt32(arr[0]);
                item.itemNum = Convert.ToInt32(arr[1]);
                items[i] = item;
            }
            Singleton<PanelManager>.Instance.Open<GainItemTipsPanel>(items);      
        }
        private void ShowPointRed() {
            List<TaskPointBtn> m_pointitem = m_panel.m_pointList.GetAllChild<TaskPointBtn>();
            foreach (TaskPointBtn m_listchild in m_pointitem) {              
                m_listchild.SetRedPoint();
            }
        }
        /// <summary>
        /// Each chapter item with text gets the count of claimable points from each TaskData entry
        /// whose canchapter equals its ID. A later matching entry overwrites an earlier count.
        /// </summary>
        private void ShowChapterRedPoint() {
            for (int i = 0; i < m_pTaskModel.List.Count; i++) {
                for (int j = 0; j < m_pTaskModel.TaskData.Count; j++) {
                    if (m_pTaskModel.List[i].ID == m_pTaskModel.TaskData[j].canchapter && !string.IsNullOrEmpty(m_pTaskModel.List[i].m_text.text)) {
                        m_pTaskModel.List[i].ShowRedPoint(m_pTaskModel.TaskData[j].canpoint.Count);
                    }
                }
            }
        }
        /// <summary>
        /// Logs each claimable chapter, followed by its claimable points.
        /// </summary>
        private void DebugSet() {
            for (int i = 0; i < m_pTaskModel.TaskData.Count; i++) {
                    GameLog.LandaVel.Debug("可领取章节" + m_pTaskModel.TaskData[i].canchapter);
                    for (int j = 0; j < m_pTaskModel.TaskData[i].canpoint.Count; j++) {
                        GameLog.LandaVel.Debug("可领取节点" + m_pTaskModel.TaskData[i].canpoint[j]);
                    }
            }
        }
    }
}

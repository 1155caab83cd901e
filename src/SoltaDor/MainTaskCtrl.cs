/*
 * Drives the quest panel for the current task id held in PlayerTaskModel.taskNow. OnPanelShow
 * chooses the main layout (GetTaskType 1) or the branch layout, fills in the title, description,
 * rewards and progress label, then derives m_type in SetPanelState, and SetBtnType turns that into
 * button and level-warning visibility. A second group of methods draws a segmented map progress
 * strip: SetPointMapImg sets up texture offsets and dividers and schedules Back, Back animates the
 * fill and fire effect, ShowLastThing adds the next divider, and CloseFire reveals the highlight.
 * StaticMap draws the same strip without animation. The fields m_x and speedtime carry state from
 * SetPointMapImg to Back and ShowLastThing, so those must run in that order.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniCore;
using System.Linq;

namespace SoltaDor
{
    /// <summary>
    /// Panel controller whose methods all read widgets through m_panel, so Init has to run before
    /// any of them.
    /// </summary>
    public class MainTaskCtrl : BaseCtrl
    {
        
        /// <summary>
        /// Set in Init by casting this.Panel; it stays null until then, and every other method
        /// dereferences it.
        /// </summary>
        private MainTaskPanel m_panel;

        private TaskModule m_ins;

        /// <summary>
        /// Written only by SetPanelState. LvAlarm reads it to choose between the branch and main
        /// alarm, so SetPanelState must run before SetBtnType.
        /// </summary>
        private MainTaskType m_type;

        /// <summary>
        /// Number of dividers placed by the last SetPointMapImg (point - 1). It keeps its previous
        /// value when point is 1 or less. Back places the fire at fenge * m_x and ShowLastThing
        /// adds a divider at fenge * (m_x + 1).
        /// </summary>
        private int m_x;

        /// <summary>
        /// Divider lines instantiated under m_fengeParent, rebuilt on every strip draw.
        /// </summary>
        private List<GameObject> m_fenge;

        /// <summary>
        /// Tween duration per segment, set in SetPointMapImg as m_longMapTime / maxpoint. For
        /// example, 6 s over 3 points gives 2 s. Back reuses it through this.speedtime.
        /// </summary>
        private float speedtime;

        public MainTaskCtrl()
        {
        }

        public override void Init()
        {
            // m_ins is cached before base.Init and m_panel is read after it returns.
            m_ins = TaskModule.Instance;
            base.Init();
            m_panel = this.Panel as MainTaskPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        /// <summary>
        /// Each case passes the goahead, end-battle and back-camp visibility plus the alarm flag.
        /// Only Branch shows the end-battle button, and every "cannot" state shows no button and
        /// enables the alarm. Values not listed leave the panel as it was.
        /// </summary>
        public void SetBtnType(MainTaskType type)
        {
            switch (type)
            {
                case MainTaskType.Normal:
                    SetPanel(0,true, false,false,false);
                    break;
                case MainTaskType.CantTask:
                    SetPanel(0, false,false,false,true);
                    break;
                case MainTaskType.InsufficientLv:
                    SetPanel(0, false, false, false, true);
                    break;
                case MainTaskType.BackCamp:
                    SetPanel(0, false, false, true, false);
                    break;
                //支线任务
                case MainTaskType.BranchCant:
                    SetPanel(0,false, false, false, true);
                    break;
                case MainTaskType.Branch:
                    SetPanel(610,false, true, false, false);
                    break;
            }
        }

        /// <summary>
        /// The flags a, b and c switch the three buttons, and e goes to LvAlarm, which may hide
        /// goahead again.
        /// </summary>
        private void SetPanel(int y, bool a,bool b,bool c,bool e)
        {
            m_panel.m_goahead.gameObject.SetActive(a);
            m_panel.m_endbattlebtn.gameObject.SetActive(b);
            m_panel.m_backcamp.gameObject.SetActive(c);
            LvAlarm(e);
        }

        /// <summary>
        /// true shows the main task background and picture and hides all three branch widgets;
        /// false does the reverse.
        /// </summary>
        private void SetPanel(bool istrue)
        {
            m_panel.m_branthAlarm.gameObject.SetActive(!istrue);
            m_panel.m_taskbg.SetActive(istrue);
            m_panel.m_taskpic.SetActive(istrue);
            m_panel.m_branthbg.SetActive(!istrue);
            m_panel.m_branthGoahead.gameObject.SetActive(!istrue);
        }

        //战斗预告提示
        public void LvAlarm(bool e)
        {
            // BranchCant swaps the branch goahead for the branch alarm text, built from message
            // 17003 and the quest levelLimit. Otherwise the main alarm follows e, and if the
            // player is below levelLimit, goahead is hidden and the text is filled. For example,
            // level 18 against limit 20 hides goahead even in the Normal case.
            if (m_type == MainTaskType.BranchCant)
            {
                m_panel.m_branthGoahead.gameObject.SetActive(false);
                m_panel.m_branthAlarm.gameObject.SetActive(true);
                m_panel.m_branthAlarm.text = string.Format(SysMsgManager.GetMsg(17003), ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit);
            }
            else
            {
                m_panel.m_branthAlarm.gameObject.SetActive(false);
                m_panel.m_alarm.gameObject.SetActive(e);
                if (PlayerModel.Instance.humanInfo.level >= ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit)
                    return;
                m_panel.m_goahead.gameObject.SetActive(false);
                m_panel.m_alarm.text = string.Format(SysMsgManager.GetMsg(17003), ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit);
            }
        }

        public override void OnPanelShow(object data)
        {
            // Inside a replica map with no next task and nothing in the list, the panel closes and
            // a return to the main town is broadcast. The method then keeps running.
            if (SceneModule.Instance.IsInRepMap)
            {
                if (!TaskModule.Instance.FindNextTaskInb() && !TaskModule.Instance.InTheList())
                {
                    CloseThePanel();
                    Messenger.Broadcast(MessengerEvent.GO_BACK_MAINTOWN);
                }
            }
            // A replica id that is not positive triggers GetRepId before any progress is counted.
            if (m_ins.ReturnRepId(PlayerTaskModel.Instance.taskNow) <= 0)
            {
                 TaskModule.Instance.GetRepId();
            }
            ConfQuest quest = ConfQuest.Get(PlayerTaskModel.Instance.taskNow);
            // A missing quest returns before base.OnPanelShow, so the widgets keep whatever they
            // showed before.
            if (quest == null)
                return;
            if (TaskModule.Instance.GetTaskType(PlayerTaskModel.Instance.taskNow) ==1)
            {
                SetPanel(true);
                if (PanelManager.Instance.IsPanelOpen<AreaMapPanel>())
                {
                    // GetMainId is called here only while AreaMapPanel is open.
                    m_ins.GetMainId();
                }
                m_panel.m_title.text = quest.name;
                // The two full-width spaces indent the description's first line.
                m_panel.m_info.text = "　　" + quest.desc;
                UpdataAward(PlayerTaskModel.Instance.taskNow);
                SetPanelState();
                SetBtnType(m_type);
                SetTaskPercent();
            }
            else
            {
                // In the branch layout, the state and buttons are set before the text, the rewards
                // and the branch progress label.
                SetPanel(false);
                SetPanelState();
                SetBtnType(m_type);
                m_panel.m_branthtitle.text = quest.name;
                m_panel.m_branthinfo.text = "　　" + quest.desc;
                UpdataBranthAwards(PlayerTaskModel.Instance.taskNow);
                SetBranthPercent();
            }
            GameLog.LinYe.Debug("目前任务ID" + PlayerTaskModel.Instance.taskNow);
            GameLog.LinYe.Debug("目前类型" + this.m_type);
            base.OnPanelShow(data);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            for (int i = 0; i < this.m_panel.m_awards.Length; i++)
            {
                this.m_panel.m_awards[i].GetComponent<Button>().onClick.RemoveListener(delegate ()
                {
                    this.OnAwardClick(null);
                });
            }
            // Only on the main town map does hiding broadcast the MainTask red-dot type as an int.
            if (SceneModule.Instance.IsInMainTownMap)
            {
                Messenger<int>.Broadcast(MessengerEvent.INTERGRATE_GUIDE_RED, (int)TaskRedType.MainTask);
            }
        }

        /// <summary>
        /// An ordered chain in which the first match wins. Quest type 2 gives Branch, or BranchCant
        /// below levelLimit. Position type 2 in a replica gives BackCamp. In town, the level
        /// decides CantTask or Normal. In a replica, finishType 2 at level gives BackCamp and a low
        /// level gives CantTask. Everything else is Normal. For example, level 15, limit 20, type 1
        /// in town gives CantTask.
        /// </summary>
        private void SetPanelState()
        {
            if (TaskModule.Instance.GetTaskType(PlayerTaskModel.Instance.taskNow) == 2)
            {
                m_type = MainTaskType.Branch;
                if (PlayerModel.Instance.humanInfo.level < ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit)
                {
                    m_type = MainTaskType.BranchCant;
                }
            }
            //支线
            else if (TaskModule.Instance.GetTaskPosType() == 2 && SceneModule.Instance.IsInRepMap)
            {
                m_type = MainTaskType.BackCamp;
            }//当类型是2 1级 返回小镇  2级右攻略
            else if (PlayerModel.Instance.humanInfo.level < ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit && SceneModule.Instance.IsInMainTownMap)
            {
                m_type = MainTaskType.CantTask;
            }//返回小镇 小于攻略等级
            else if (PlayerModel.Instance.humanInfo.level >= ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit && SceneModule.Instance.IsInMainTownMap)
            {
                m_type = MainTaskType.Normal;
            }//返回小镇 大于攻略等级
            else if (PlayerModel.Instance.humanInfo.level >= ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit && SceneModule.Instance.IsInRepMap && ConfQuest.Get(PlayerTaskModel.Instance.taskNow).finishType == 2)
            {
                m_type = MainTaskType.BackCamp;
            }
            else if (PlayerModel.Instance.humanInfo.level < ConfQuest.Get(PlayerTaskModel.Instance.taskNow).levelLimit && SceneModule.Instance.IsInRepMap)
            {
                m_type = MainTaskType.CantTask;
            }
            else
            {
                m_type = MainTaskType.Normal;
            }
        }

        /// <summary>
        /// All slots are hidden, then the first reward.Length slots are shown. The quest cannot
        /// list more rewards than m_awards has slots.
        /// </summary>
        private void UpdataAward(int id)
        {
            for (int i = 0; i < this.m_panel.m_awards.Length; i++)
            {
                this.m_panel.m_awards[i].gameObject.SetActive(false);
            }
            string[] strAward = ConfQuest.Get(id).reward;
            List<string[]> Award = new List<string[]>();
            for (int j = 0; j < strAward.Length; j++)
            {
                this.m_panel.m_awards[j].gameObject.SetActive(true);
            }
            for (int k = 0; k < strAward.Length; k++)
            {
                // Each entry has the form "itemId;count". For example, "1001;5" gives item 1001
                // with the label "5", and field 0 goes through int.Parse.
                string[] arry = strAward[k].Split(new char[]
                {
                    ';'
                });
                Award.Add(arry);
            }
            for (int m = 0; m < Award.Count; m++)
            {
                // The quality frame sprite name is the prefix plus the item quality, so quality 3
                // gives "icon_bg_quality003".
                ImageLoader.LoadSprite("icon_bg_quality00" + ConfItem.Get(int.Parse(Award[m][0])).quality, this.m_panel.m_awards[m].transform.Find("Bg/quality").GetComponent<Image>(), false);
                ImageLoader.LoadSprite(ConfItem.Get(int.Parse(Award[m][0])).icon, this.m_panel.m_awards[m].transform.Find("Bg/quality/Item").GetComponent<Image>(), false);
                this.m_panel.m_awards[m].GetComponentInChildren<Text>().text = Award[m][1];
                // item is declared inside the loop, so each click closure captures its own item.
                // RemoveAllListeners stops repeated shows from stacking handlers.
                ConfItem item = ConfItem.Get(int.Parse(Award[m][0]));
                this.m_panel.m_awards[m].GetComponent<Button>().onClick.RemoveAllListeners();
                this.m_panel.m_awards[m].GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    OnAwardClick(item);
                });
            }
        }

        //关卡地图奖励进度
        private void SetPointMapImg(int maxpoint,int point)
        {
            // m_point and m_maxpoint are stored on the panel because the scheduled Back reads them
            // later.
            m_panel.m_point = point;
            m_panel.m_maxpoint = maxpoint;
            m_panel.m_effectfire.SetActive(false);
            speedtime = 1f/ maxpoint* m_panel.m_longMapTime;
            m_fenge = new List<GameObject>();
            for (int i = 0; i < m_panel.m_fengeParent.transform.childCount; i++)
            {
                UnityEngine.Object.Destroy(this.m_panel.m_fengeParent.transform.GetChild(i).gameObject);
            }
            m_fenge.Clear();

            // k = max(point - 1, 1) and f = k / maxpoint. With point 3 of 5, k is 2, f is 0.4, and
            // the _MainTex3 offset becomes 0.1. Point 1 instead uses the fixed offset 0.5 and fill
            // 0.
            int k = Mathf.Max(point - 1, 1);
            float f = k * 1.0f / maxpoint;
            this.m_panel.m_oldmapImage.fillAmount = Mathf.Max(m_panel.m_point- 1,1)*1.0f / m_panel.m_maxpoint;
            if (point == 1)
            {
                this.m_panel.m_bgMeshRenderer.material.SetTextureOffset("_MainTex3", new Vector2(0.5f,0));
                this.m_panel.m_bgMeshRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.19f, 0));
                m_panel.m_oldmapImage.fillAmount = 0;
            }
            else
            {
                this.m_panel.m_bgMeshRenderer.material.SetTextureOffset("_MainTex3", new Vector2(0.5f - f, 0));
                this.m_panel.m_bgMeshRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.19f, 0));
            }
            // With one point, _MainTex tweens from 0.19 to -0.81. Otherwise it starts at 0.19 -
            // (point - 1) / maxpoint and ends at 0.19 - point / maxpoint. For point 3 of 5, that
            // is from -0.21 to -0.41.
            if (maxpoint == 1)
            {
                Tweener t = this.m_panel.m_bgMeshRenderer.material.DOOffset(new Vector2(0.19f - 1f, 0),"_MainTex",speedtime);
                t.SetEase(Ease.Linear);
            }
            else
            {
                Vector2 oldv = new Vector2(0.19f - (1f / maxpoint * Mathf.Max(point - 1, 0)), 0);
                this.m_panel.m_bgMeshRenderer.material.SetTextureOffset("_MainTex", oldv);
                Tweener t = this.m_panel.m_bgMeshRenderer.material.DOOffset(new Vector2(0.19f - (1f / maxpoint * point), 0), "_MainTex", speedtime);
                t.SetEase(Ease.Linear);
            }

            // Back fires after m_hidetime and depends on speedtime, m_point, m_maxpoint and m_x
            // being set here first.
            ApplicationMgr.Get().ScheduleCallback(this.m_panel.m_hidetime, true, delegate (object date)
            {
                Back();
            }, null);

            Vector2 sizedelita = this.m_panel.m_oldmapImage.GetComponent<RectTransform>().sizeDelta;
            RectTransform trans = this.m_panel.m_highlightpanel.GetComponent<RectTransform>();
            this.m_panel.m_highlightpanel.SetActive(false);
            // fenge is the segment width and startxd is the left edge of the current segment. With
            // width 500 and point 3 of 5, fenge is 100 and startxd is 200. The highlight is 88
            // wide, or 94 on the last point.
            float fenge = sizedelita.x / maxpoint;
            float startxd = -fenge + fenge * (point);
            if (maxpoint == point)
            {
                trans.sizeDelta = new Vector2(fenge - 6, trans.sizeDelta.y);
            }
            else
            {
                trans.sizeDelta = new Vector2(fenge - 12, trans.sizeDelta.y);
            }
            // Dividers are placed at fenge, 2 * fenge, and so on, up to point - 1 of them. m_x
            // ends equal to that count.
            int a = Mathf.Max(point - 1, 0);
            for (int j = 0; j < a; j++)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate(this.m_panel.m_fengeLine);
                gameObject.transform.SetParent(this.m_panel.m_fengeParent.transform);
                gameObject.transform.localPosition = new Vector3(fenge * (j + 1), 0);
                gameObject.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                gameObject.GetComponent<Image>().SetNativeSize();
                this.m_fenge.Add(gameObject);
                m_x = (j + 1);
            }


            // Edges within 30 snap to 0, which point 1 always does. Other edges shift by 5, so 200
            // becomes 205.
            if (startxd <= 30)
            {
                startxd = 0;
            }
            if (startxd == 0)
            {
                trans.localPosition = new Vector3(startxd, trans.localPosition.y);
            }
            else
            {
                trans.localPosition = new Vector3(startxd + 5, trans.localPosition.y);
            }
        }

        /// <summary>
        /// A full bag (BagOverplus below 1) shows tip 10 and blocks entry.
        /// </summary>
        public void GotoMainTask()
        {
            if(EquipModule.Instance.BagOverplus() < 1)
            {
                PopupManager.ShowTips(10);
                return;
            }

            if (m_ins.GetTaskType(PlayerTaskModel.Instance.taskNow) == 1)
            {
                m_ins.GetMainId();
                // The replica is entered only from the open area map in town. In any other case
                // the panel closes after broadcasting CLOSE_MAINTASK. Branch tasks enter directly
                // without closing.
                if (PanelManager.Instance.IsPanelOpen<AreaMapPanel>() && SceneModule.Instance.IsInMainTownMap)
                {
                    m_ins.OnEnterRep(PlayerTaskModel.Instance.taskNow);
                    // The panel closes and taskNow resets to PlayerModel.TaskiD only if IsInRepMap
                    // already reports true when OnEnterRep returns.
                    if (SceneModule.Instance.IsInRepMap)
                    {
                        ClosePanel();
                        PlayerTaskModel.Instance.taskNow = PlayerModel.Instance.TaskiD;
                    }
                }
                else
                {
                    Messenger.Broadcast(MessengerEvent.CLOSE_MAINTASK);
                    ClosePanel();
                }
            }
            else
            {
                m_ins.OnEnterRep(PlayerTaskModel.Instance.taskNow);
            }
        }

        public void BackCamp()
        {
            // The return is broadcast before the panel closes.
            Messenger.Broadcast(MessengerEvent.GO_BACK_MAINTOWN);
            ClosePanel();
        }

        private void OnAwardClick(ConfItem item)
        {
            // Forwards the captured reward item to TaskModule's tip display.
            TaskModule.Instance.ShowTip(item);
        }

        public void CloseThePanel()
        {
            // Public wrapper so OnPanelShow and outside callers can close the panel.
            ClosePanel();
        }

        //任务地图返回
        private void Back()
        {
            // The local Tweener named speedtime hides the field, so the duration is
            // this.speedtime. _MainTex3 tweens to 0.5 - point / maxpoint.
            Tweener speedtime = this.m_panel.m_bgMeshRenderer.material.DOOffset(new Vector2(0.5f-((1f / m_panel.m_maxpoint) * m_panel.m_point), 0), "_MainTex3", this.speedtime);
            speedtime.SetEase(Ease.Linear);
            Vector2 sizedelita = this.m_panel.m_oldmapImage.GetComponent<RectTransform>().sizeDelta;
            float fenge = sizedelita.x/ m_panel.m_maxpoint;
            float num;
            // With one point, the fill goes to 1 and fenge becomes 0, so the fire starts at x 0.
            // Otherwise the fill goes to max(point, 1) / maxpoint.
            if (m_panel.m_maxpoint == 1)
            {
                num = 1;
                Tweener start = this.m_panel.m_oldmapImage.DOFillAmount(num, this.speedtime);
                start.SetEase(Ease.Linear);
                fenge = 0;
            }
            else
            {
                num = Mathf.Max(m_panel.m_point, 1) *1.0f / m_panel.m_maxpoint;
                Tweener start = this.m_panel.m_oldmapImage.DOFillAmount(num, this.speedtime);
                start.SetEase(Ease.Linear);
            }
            m_panel.m_effectfire.SetActive(true);
            // With width 500, point 3 of 5 and m_x 2, the fire moves from 200 to 300 while the
            // fill rises to 0.6.
            m_panel.m_effectfire.transform.localPosition = new Vector3(fenge * m_x, 0);
            Tweener fire = this.m_panel.m_effectfire.transform.DOLocalMoveX(sizedelita.x * num, this.speedtime);
            fire.SetEase(Ease.Linear);

            // The completion handler is attached after the tween starts. ShowLastThing runs when
            // the _MainTex3 tween ends.
            speedtime.OnComplete(ShowLastThing);
        }

        private void ShowLastThing()
        {
            var animator = this.m_panel.m_effectfire.GetComponent<Animator>();
            // m_x is incremented only when there is a single point and dividers were counted.
            if (m_x != 0 && m_panel.m_maxpoint == 1)
            {
                m_x++;
            }
            Vector2 sizedelita = this.m_panel.m_oldmapImage.GetComponent<RectTransform>().sizeDelta;
            float fenge = sizedelita.x / m_panel.m_maxpoint;
            // Unless this is the last point, a divider is added at fenge * (m_x + 1). For m_x 2
            // and fenge 100, that is 300, where the fire stopped.
            if (m_panel.m_maxpoint != m_panel.m_point)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate(this.m_panel.m_fengeLine);
                gameObject.transform.SetParent(this.m_panel.m_fengeParent.transform);
                gameObject.transform.localPosition = new Vector3(fenge * (m_x + 1), 0);
                gameObject.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                gameObject.GetComponent<Image>().SetNativeSize();
                this.m_fenge.Add(gameObject);
            }
            // The fire animator gets the "end" trigger, and the effect is hidden 0.5 s later.
            animator.SetTrigger("end");
            ApplicationMgr.Get().ScheduleCallback(0.5f, true, delegate (object date)
            {
                CloseFire();
            }, null);
        }

        private void CloseFire()
        {
            // Unity's bool conversion is false for destroyed objects, so the delayed call skips
            // widgets already gone.
            if (this.m_panel.m_highlightpanel)
            {
                this.m_panel.m_highlightpanel.SetActive(true);
            }
            if (this.m_panel.m_effectfire) {
                this.m_panel.m_effectfire.SetActive(false);
            }
        }

        //静态地图
        private void StaticMap(int maxpoint, int point,bool HasLight = true)
        {
            // Same layout as SetPointMapImg with no tweens, fire or scheduled callback, and m_x is
            // left untouched.
            m_panel.m_maxpoint = maxpoint;
            m_panel.m_point = point;
            m_panel.m_effectfire.SetActive(false);
            m_fenge = new List<GameObject>();
            for (int i = 0; i < m_panel.m_fengeParent.transform.childCount; i++)
            {
                UnityEngine.Object.Destroy(m_panel.m_fengeParent.transform.GetChild(i).gameObject);
            }
            m_fenge.Clear();
            Vector2 sizedelita = m_panel.m_oldmapImage.GetComponent<RectTransform>().sizeDelta;
            RectTransform trans = m_panel.m_highlightpanel.GetComponent<RectTransform>();
            m_panel.m_highlightpanel.SetActive(false);
            float fenge = sizedelita.x / maxpoint;
            float startxd = -fenge + fenge * (point);
            if (maxpoint == point)
            {
                trans.sizeDelta = new Vector2(fenge-6, trans.sizeDelta.y);
            }
            else
            {
                trans.sizeDelta = new Vector2(fenge-12, trans.sizeDelta.y);
            }
            // point is reduced only after startxd is computed, so the highlight still sits on the
            // current segment. For example, point 4 of 4 draws three dividers.
            if (maxpoint == point)
            {
                point--;
            }

            for (int i = 0; i < point; i++)
            {
                GameObject gameObject = UnityEngine.Object.Instantiate(m_panel.m_fengeLine);
                gameObject.transform.SetParent(m_panel.m_fengeParent.transform);
                gameObject.transform.localPosition = new Vector3(fenge * (i + 1), 0);
                gameObject.transform.GetComponent<RectTransform>().localScale = Vector3.one;
                gameObject.GetComponent<Image>().SetNativeSize();
                m_fenge.Add(gameObject);
            }


            if (startxd <= 30)
            {
                startxd = 0;
            }
            if (startxd == 0)
            {
                trans.localPosition = new Vector3(startxd, trans.localPosition.y);
            }
            else
            {
                trans.localPosition = new Vector3(startxd + 5, trans.localPosition.y);
            }

            float num;
            // The fill is set at once to its final value: 1 for a single point, otherwise
            // max(point, 1) / maxpoint.
            if (m_panel.m_maxpoint == 1)
            {
                num = 1;
                this.m_panel.m_oldmapImage.fillAmount = num;
            }
            else
            {
                num = Mathf.Max(m_panel.m_point, 1) * 1.0f / m_panel.m_maxpoint;
                this.m_panel.m_oldmapImage.fillAmount = num;
            }
            // HasLight decides whether the highlight returns after being hidden above.
            m_panel.m_highlightpanel.SetActive(HasLight);
        }

        /// <summary>
        /// Mirrors UpdataAward for the branch reward slots, with the same slot-count rule and the
        /// same "itemId;count" entries.
        /// </summary>
        private void UpdataBranthAwards(int id) {
            for (int i = 0; i < this.m_panel.m_branthawards.Length; i++)
            {
                this.m_panel.m_branthawards[i].gameObject.SetActive(false);
            }
            string[] strAward = ConfQuest.Get(id).reward;
            List<string[]> Award = new List<string[]>();
            for (int j = 0; j < strAward.Length; j++)
            {
                this.m_panel.m_branthawards[j].gameObject.SetActive(true);
            }
            for (int k = 0; k < strAward.Length; k++)
            {
                string[] arry = strAward[k].Split(new char[]
                {
                    ';'
                });
                Award.Add(arry);
            }
            for (int m = 0; m < Award.Count; m++)
            {
                ImageLoader.LoadSprite("icon_bg_quality00" + ConfItem.Get(int.Parse(Award[m][0])).quality, this.m_panel.m_branthawards[m].transform.Find("Bg/quality").GetComponent<Image>(), false);
                ImageLoader.LoadSprite(ConfItem.Get(int.Parse(Award[m][0])).icon, this.m_panel.m_branthawards[m].transform.Find("Bg/quality/Item").GetComponent<Image>(), false);
                this.m_panel.m_branthawards[m].GetComponentInChildren<Text>().text = Award[m][1];
                ConfItem item = ConfItem.Get(int.Parse(Award[m][0]));
                this.m_panel.m_branthawards[m].GetComponent<Button>().onClick.RemoveAllListeners();
                this.m_panel.m_branthawards[m].GetComponent<Button>().onClick.AddListener(delegate()
                {
                    OnAwardClick(item);
                });
            }
        }

        /// <summary>
        /// max is the number of customId entries, at least 1, and num is clamped to at least 0. A
        /// count of -1 with no entries shows "0/1". num is not capped at max.
        /// </summary>
        private void SetTaskPercent() {
            int num = TaskModule.Instance.CalculateRepNum(m_ins.ReturnRepId(PlayerTaskModel.Instance.taskNow), PlayerTaskModel.Instance.taskNow);
            int max = ConfQuest.Get(PlayerTaskModel.Instance.taskNow).customId.Length;
            max = Mathf.Max(1,max);
            num = Mathf.Max(0, num);
            m_panel.m_taskPercent.text = num.ToString() + "/" + max;
        }

        /// <summary>
        /// Same computation as SetTaskPercent, written to the branch progress label.
        /// </summary>
        private void SetBranthPercent() {
            int num = TaskModule.Instance.CalculateRepNum(m_ins.ReturnRepId(PlayerTaskModel.Instance.taskNow), PlayerTaskModel.Instance.taskNow);
            int max = ConfQuest.Get(PlayerTaskModel.Instance.taskNow).customId.Length;
            max = Mathf.Max(1,max);
            num = Mathf.Max(0,num);
            m_panel.m_branthPercent.text = num.ToString() + "/" + max;
        }
    }
}

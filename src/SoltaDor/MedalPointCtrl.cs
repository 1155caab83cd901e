/*
 * Controls the medal point panel for one cloak section. It lays out up to 119 point tiles in a
 * staggered grid, keeps the cost labels and their colours in step with money and materials, and
 * passes open requests to MedalModule. OnPanelShow takes a section number. It uses the model's
 * current cloak data or a copy cached in MedalModel.Instance.cloaks, and if neither is available
 * it clears the grid and requests the points. Messenger events registered in Init and removed in
 * DeInit drive the reveal animation, failure feedback, the completion panel and grid rebuilds. A
 * non-empty MedalModel.Instance.OpenPoints blocks both closing the panel and opening more points.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	public class MedalPointCtrl: BaseCtrl
	{
		private MedalPointPanel m_panel;

        private msg.DCloakInfo cloak;

        /// <summary>
        /// The section shown by the panel, set from the OnPanelShow data. It is compared with
        /// MedalModel.Instance.CloakInfo.section to tell whether this is the current section.
        /// </summary>
        private int section;

        /// <summary>
        /// Tile spacing: columns are intX * 0.75 apart and rows are intY apart.
        /// </summary>
        private int intX = 133, intY = 106;

        public override void Init()
		{
			base.Init();
			m_panel = Panel as MedalPointPanel;
            Messenger.AddListener(UiEvent.EVENT_MONEY_CHANGED, OnMoneyChange);
            Messenger.AddListener(UiEvent.UI_MEDAL_BREAK, PlayBreakAmi);
            Messenger.AddListener(UiEvent.UI_MEDAL_SHOWOVER, ShowOver);
            Messenger.AddListener(UiEvent.UI_MEDAL_COSTCOLOR, SetCostColor);
            Messenger<int>.AddListener(UiEvent.UI_MEDAL_OPEN_FAIL, OpenFail);
            Messenger<msg.DCloakInfo>.AddListener(UiEvent.UI_MEDAL_SETPOINT, SetPoint);
            // SetPoint is bound twice. The plain Messenger uses the parameterless overload, and
            // Messenger<msg.DCloakInfo> uses the overload that rebuilds the grid.
            Messenger.AddListener(UiEvent.UI_MEDAL_NORMAL, SetPoint);
        }

		/// <summary>
		/// Must remove exactly the handlers Init added, using the same generic Messenger types.
		/// </summary>
		public override void DeInit()
		{
			base.DeInit();
            Messenger.RemoveListener(UiEvent.EVENT_MONEY_CHANGED, OnMoneyChange);
            Messenger.RemoveListener(UiEvent.UI_MEDAL_BREAK, PlayBreakAmi);
            Messenger.RemoveListener(UiEvent.UI_MEDAL_SHOWOVER, ShowOver);
            Messenger.RemoveListener(UiEvent.UI_MEDAL_COSTCOLOR, SetCostColor);
            Messenger<int>.RemoveListener(UiEvent.UI_MEDAL_OPEN_FAIL, OpenFail);
            Messenger<msg.DCloakInfo>.RemoveListener(UiEvent.UI_MEDAL_SETPOINT, SetPoint);
            Messenger.RemoveListener(UiEvent.UI_MEDAL_NORMAL, SetPoint);
        }

        private void SetPoint()
        {
            if (!m_panel.Visible)
            {
                return;
            }

            var now = section == MedalModel.Instance.CloakInfo.section; 
            var end = MedalModel.Instance.HasTheEnd();
            // The bottom bar is shown only on the current section and only while HasTheEnd is
            // false.
            m_panel.m_down.SetActive(end?false:now);
        }

        public override void OnPanelShow(object data)
        {
            // CanFresh stays true until OnPanelHide sets it back to false.
            MedalModel.Instance.CanFresh = true;
            base.OnPanelShow(data);
            // The data must be a boxed int; any other type makes this cast throw.
            section = (int)data;
            var now = section == MedalModel.Instance.CloakInfo.section;
            m_panel.m_completeObj.gameObject.SetActive(false);
            var end = MedalModel.Instance.HasTheEnd();
            m_panel.m_down.SetActive(end ? false : now);
            OnMoneyChange();

            cloak = new msg.DCloakInfo();

            // Cost icons, numbers and colours are set up only for the current section.
            if (now)
            {
                MedalModel.Instance.HasEnd(false);
                SetIcon();
                SetCostMat();
                SetCostColor();
            }
            
            if (now)
            {
                cloak = MedalModel.Instance.CloakInfo;
            }
            else
            {
                msg.DCloakInfo req;
                MedalModel.Instance.cloaks.TryGetValue(section, out req);

                // With no cached data, the old tiles are removed and a request is sent. The grid
                // stays empty here until SetPoint(DCloakInfo) is called through UI_MEDAL_SETPOINT.
                if (req == null)
                {
                    ClearAllPoint();
                    MedalModule.Instance.RequestCloakPoints(MedalModel.Instance.CloakInfo.sn, section);
                    return;
                }
                else
                {
                    cloak = req;
                }
            }
                       
            SetPoint(cloak);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            MedalModel.Instance.CanFresh = false;
        }

        private void SetCostColor()
        {
            // A label turns red when its HasMoneyEnough or HasMatsEnough check fails.
            m_panel.m_costcoin.color = MedalModel.Instance.HasMoneyEnough() ? ColorConst.text : Color.red;   
            m_panel.m_costmat.color = MedalModel.Instance.HasMatsEnough() ? ColorConst.text : Color.red;
        }

        public void OnClosePanel()
        {
            // Closing is refused while MedalModel.Instance.OpenPoints still has entries.
            if (MedalModel.Instance.OpenPoints.Count > 0)
            {
                return;
            }

            ClosePanel();
            if (MedalModel.Instance.hasClick)
            {
                Messenger.Broadcast(UiEvent.UI_MEDAL_REFRESHICON);
            }
        }

        private void OnMoneyChange()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            SetCostColor();
        }

        private void SetCostMat()
        {
            // Entry 0 holds the material cost and entry 1 the coin cost, so the list needs at
            // least two entries.
            var conf = MedalModel.Instance.CloakConf.confCloakSectionsub;
            m_panel.m_costcoin.text = conf[1].costItemNum.ToString();
            m_panel.m_costmat.text = conf[0].costItemNum.ToString();
        }

        private void SetIcon()
        {
            var conf = MedalModel.Instance.CloakConf.confCloakSectionsub;
            ImageLoader.LoadSprite(ConfItem.Get(conf[0].costItemSn).icon, m_panel.m_matImg);
            ImageLoader.LoadSprite(ConfItem.Get(conf[0].costItemSn).icon, m_panel.m_matCostImg);
            ImageLoader.LoadSprite(ConfItem.Get(conf[1].costItemSn).icon, m_panel.m_coinImg);
            ImageLoader.LoadSprite(ConfItem.Get(conf[1].costItemSn).icon, m_panel.m_coinCostImg);
        }

        private void ClearAllPoint()
        {
            for (int i = 0; i < m_panel.m_allobj.childCount; i++)
            {
                // Object.Destroy is deferred to the end of the frame, so childCount does not
                // shrink while this loop runs.
                Object.Destroy(m_panel.m_allobj.GetChild(i).gameObject);
            }
        }

        private void SetPoint(msg.DCloakInfo data)
        {
            var index = 0;
            for (int i = 0; i < m_panel.m_allobj.childCount; i++)
            {
                var child = m_panel.m_allobj.GetChild(i);
                Object.Destroy(child.gameObject);
            }

            // The grid has 7 rows of 17 columns, numbered row by row as index = i * 17 + j, which
            // runs from 0 to 118.
            for (int i = 0; i < 7; i++)
			{
                for (int j = 0; j < 17; j++)
                {
                    msg.DCloakPoint conf = MedalModel.Instance.IdGetConf(index, data);

                    // An empty slot gets no tile, and any existing child with this index as its
                    // name is destroyed.
                    if (conf == null)
                    {                        
                        var child = m_panel.m_allobj.Find(index.ToString());
                        if (child != null)
                        {
                            Object.Destroy(child.gameObject);
                        }
                        index ++;
                        continue;
                    }

                    var obj = Object.Instantiate(m_panel.m_instPoint);
                    obj.transform.SetParent(m_panel.m_allobj);
                    obj.transform.localScale = Vector3.one;
                    var x = 0f; var y = 0f;
                    // Odd columns sit half a row lower, giving a honeycomb layout. With intX 133
                    // and intY 106, i = 2 and j = 3 gives index 37 at x = 3 * 99.75 = 299.25 and y
                    // = -53 - 212 = -265.
                    x = j * (intX * 0.75f);
                    y = -(i * intY);

                    if(j % 2 == 1)
                    {
                        y = intY * -0.5f - i * intY;
                    }

                    obj.transform.localPosition = new Vector2(x, y);
                    // Tiles are named by their index so that PlayBreakAmi and OpenFail can find
                    // them with Find.
                    obj.name = index.ToString();
                    obj.GetComponent<MedalPointItem>().Init(conf);

                    index ++;
                }
            }
        }

        private void ShowOver()
        {
            var cloak = ConfCloakSection.Get(MedalModel.Instance.CloakInfo.sn, MedalModel.Instance.CloakInfo.section);
            PanelManager.Instance.Open<MedalGetPanel>(cloak);
        }

        private void HideOver()
        {
            m_panel.m_completeObj.gameObject.SetActive(false);
        }

        private void PlayBreakAmi()
		{
            SetCostColor();
            // Each opened point's pointDistr is the grid index used as its tile's name. Only the
            // final entry gets end = true, so only that tile calls ReplaceInfo.
            var conf = MedalModel.Instance.OpenPoints;
            for (int i = 0; i < conf.Count; i++)
            {
                var child = m_panel.m_allobj.Find(conf[i].pointDistr.ToString());
                var last = i == conf.Count-1;
                child.GetComponent<MedalPointItem>().UpAmi(i, last, PointTxt());
            }
        }
        
        /// <summary>
        /// Returns the first child of m_allNum that is not yet in MedalModel.Instance.index and
        /// marks it as used. Returns null when every label is taken.
        /// </summary>
        Transform PointTxt()
        {
            for (int i = 0; i < m_panel.m_allNum.childCount; i++)
            {
                var child = m_panel.m_allNum.GetChild(i);
                if (!MedalModel.Instance.index.Contains(child))
                {
                    MedalModel.Instance.index.Add(child);
                    return child;
                }
            }
            return null;
        }

        private void OpenFail(int index)
        {
            var child = m_panel.m_allobj.Find(index.ToString());
            child.GetComponent<MedalPointItem>().OpenFail();
        }

         public void OpenPoint()
        {
            // During a guide, the touch count is cleared before the busy and material checks.
            if (GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.ClearTouchCount();
            }
            if (MedalModel.Instance.OpenPoints.Count > 0)
            {
                return;
            }
            if (!MedalModel.Instance.HasMatEnough(true))
            {
                return;
            }

            if (GuideManager.Instance.isInGuide)
            {
                // Guide steps for group 4 are advanced in descending order, from 9 down to 2.
                GuideManager.Instance.PlayNext(4, 9);
                GuideManager.Instance.PlayNext(4, 8);
                GuideManager.Instance.PlayNext(4, 7);
                GuideManager.Instance.PlayNext(4, 6);
                GuideManager.Instance.PlayNext(4, 5);
                GuideManager.Instance.PlayNext(4, 4);
                GuideManager.Instance.PlayNext(4, 3);
                GuideManager.Instance.PlayNext(4, 2);
            }
                        
            // Reached only when no points are open and HasMatEnough(true) passes.
            MedalModule.Instance.OnPointClick();
        }
    }
}

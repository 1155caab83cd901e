/*
 * Shows equipment tips, either for a single item or side by side with the item worn in the same
 * part for comparison. OnPanelShow picks the layout, clones or removes a second EquipTips under
 * the background, and parks every tip's background off-screen. Update then measures the tip
 * backgrounds each frame. Once heights are available, it sets every background to half the tallest
 * height, and it stops adjusting after that until the height changes. ShowSuitTips swaps one tip
 * for the suit view.
 */
using System;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// Carries what a tips view needs: the item, an optional comparison item, a display type, and
    /// an optional intensify config.
    /// </summary>
    public class EquipShowData
    {
        public DItem item;
        public DItem selectedItem; //比较的item
        public int type;  // 0配饰   1 背包   2 队伍
        public ConfEquipIntensify cfgEquipIntensify;

        public EquipShowData(DItem it, int t , ConfEquipIntensify cfg = null,DItem selected = null)
        {
            this.item = it;
            this.type = t;
            this.cfgEquipIntensify = cfg;
            this.selectedItem = selected;
        }
    }
    public class EquipDetailCtrl : BaseCtrl
    {
        EquipDetailPanel m_panel;
        /// <summary>
        /// m_PreMaxHight is the tallest background height last applied. m_UpdateTimes counts Update
        /// passes that found the layout changed since the panel was shown.
        /// </summary>
        float m_PreMaxHight;
        int m_UpdateTimes;
        /// <summary>
        /// Second tips view that shows the opened item beside the worn one; it is null when only
        /// one tip is shown.
        /// </summary>
        EquipTips m_rightTips;

        public EquipDetailCtrl()
        {
            
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as EquipDetailPanel;
            m_panel.Layer = PanelLayer.Message;
        }
        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_rightTips = null;

            EquipShowData tmpData = data as EquipShowData;
            m_panel.suitTips.gameObject.SetActive(false);
            m_panel.equipTips.gameObject.SetActive(true);
            if (tmpData != null)
            {
                DItem item = tmpData.item;
                bool needEquipTip = false;
                // Types 1, 2 and 3 show the item alone. Any other type compares it against the
                // item worn in the same equipment part.
                if (tmpData.type == 2 || tmpData.type == 1 || tmpData.type == 3)
                {
                    m_panel.equipTips.Init(tmpData, this);
                    needEquipTip = true;
                }
                else
                {
                    //0配饰   1 背包 3 合成目标
                    ConfItem cfg = ConfItem.Get(item.itemSn);
                    if (cfg == null)
                    {
                        GameLog.ElviVo.Error("找不到对应的配饰:" + item.itemSn);
                        return;
                    }
                    var currentEquip = EquipModel.Instance.GetBodyEquip(cfg.equipPart);
                    if (currentEquip != null)
                    {
                        //传入比较装备显示悬浮窗
                        EquipShowData tmpD = new EquipShowData(currentEquip, 0, null, item);
                        // The main tip shows the worn item with the opened item as its comparison.
                        // A second tip at background child 2 shows the opened item. It is cloned
                        // from child 0 when background has at most two children; otherwise the
                        // existing child is reused.
                        m_panel.equipTips.Init(tmpD, this);
                        if (m_panel.background.childCount <= 2)
                        {
                            Transform child = m_panel.background.GetChild(0);
                            Transform childR = UnityEngine.Object.Instantiate(child).transform;
                            childR.name = child.name + 1;
                            m_rightTips = childR.GetComponent<EquipTips>();
                            childR.SetParent(m_panel.background, false);
                        }
                        else
                        {
                            m_rightTips = m_panel.background.GetChild(2).GetComponent<EquipTips>();
                        }
                        m_rightTips.gameObject.SetActive(true);
                        m_rightTips.Init(tmpData, this);
                    }
                    else
                    {
                        m_panel.equipTips.Init(tmpData, this);
                        needEquipTip = true;
                    }
                }

                // When one tip is enough, a previously added third child is destroyed.
                if (needEquipTip && m_panel.background.childCount > 2)
                {
                    UnityEngine.Object.Destroy(m_panel.background.GetChild(2).gameObject);
                }

                // Every tip background is parked at y = -10000, so Update can tell it has not been
                // positioned yet.
                for (int i = 0; i < m_panel.background.childCount; i++)
                {
                    Transform trans = m_panel.background.GetChild(i);
                    EquipTips tips = trans.GetComponent<EquipTips>();
                    if (tips == null)
                    {
                        continue;
                    }
                    GameObject imgBackground = tips.layBackground;

                    RectTransform recTransBackground = imgBackground.GetComponent<RectTransform>();
                    recTransBackground.localPosition = new Vector3(recTransBackground.localPosition.x, -10000f, recTransBackground.localPosition.z);
                }

                //设置标志位，防止图片的设置时间过长
                m_UpdateTimes = 0;
            }
        }

        /// <summary>
        /// With two tips shown, this hides whichever one does not display item: the main tip if
        /// item is the right tip's, otherwise the right tip. It then shows the suit tips for item.
        /// </summary>
        public void ShowSuitTips(DItem item)
        {
            if (m_rightTips != null)
            {
                if (item == m_rightTips.m_item)
                {
                    m_panel.equipTips.gameObject.SetActive(false);
                }
                else
                {
                    m_rightTips.gameObject.SetActive(false);
                }    
            }
            m_panel.suitTips.gameObject.SetActive(true);
            m_panel.suitTips.ShowInfo(item);
        }

        public override void Update()
        {
            base.Update();
            //1.先获取三个的Hight 最大的一个的Hight，调节每一个的位置
            float h = 0;

            // y ends as the local y of the last child that has EquipTips, so the check below looks
            // only at that tip.
            float y = 0;
            //第二个或者第三个Tips还没有初始化完成
            for (int i = 0; i < m_panel.background.childCount; i++)
            {
                Transform trans = m_panel.background.GetChild(i);
                EquipTips tips = trans.GetComponent<EquipTips>();
                if (tips == null)
                {
                    continue;
                }
                var background = trans.GetComponent<EquipTips>().layBackground;

                RectTransform rectTransform = background.GetComponent<RectTransform>();
                float hight = rectTransform.sizeDelta.y;
                y = rectTransform.localPosition.y;
                if (hight > h)
                {
                    h = hight;
                }
            }
            //位置已经修改则停止
            if (m_PreMaxHight == h && y != -10000f)
            {
                // The tallest height is unchanged and the last tip is no longer parked, so nothing
                // needs moving.
                return;
            }
            // The first changed pass after showing is skipped, so positions come from heights read
            // on a later frame.
            m_UpdateTimes++;
            if (m_UpdateTimes == 1)
            {
                return;
            }
            m_PreMaxHight = h;
            for (int i = 0; i < m_panel.background.childCount; i++)
            {
                Transform trans = m_panel.background.GetChild(i);
                EquipTips tips = trans.GetComponent<EquipTips>();
                if (tips == null)
                {
                    continue;
                }
                var background = trans.GetComponent<EquipTips>().layBackground;
                RectTransform rectTransform = background.GetComponent<RectTransform>();

                // Every background's y is set to half the tallest height; for example, heights 300
                // and 420 put each at y = 210.
                float depY = h / 2;
                if (rectTransform.localPosition.y != depY)
                {
                    rectTransform.localPosition = new Vector3(rectTransform.localPosition.x, depY, rectTransform.localPosition.z);
                }
            }
            
        }
    }
}

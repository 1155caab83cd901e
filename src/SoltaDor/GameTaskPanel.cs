/*
 * Unity view of the quest panel, tied to GameTaskCtrl and the named prefab by its attributes. It
 * holds the widgets the controller fills. OnInit records the starting x used by the close tween
 * and wires the scroll and close controls to the controller. OnDeInit removes the same handlers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor {
    [PanelCtrlType(typeof(GameTaskCtrl))]
    [PrefabName("GameTaskPoint")]
    public class GameTaskPanel : BasePanel {
        public Button m_takeAward;
        public Button m_closepanel;

        /// <summary>
        /// Read once in OnInit; it is the x position that SetpanelClose moves back to.
        /// </summary>
        [HideInInspector]
        public float m_movex;

        public Image m_redPoint;
        public Image m_awardbool;//是否已经领取了状态
        public Text m_taskText;
        public Text m_infotop;
        public GameObject[] m_awards;

        public GameObject m_cangetAward;//可领取状态

        public GameObject[] m_foward;//前往按钮
        public ScrollRect m_scroll;

        /// <summary>
        /// Assigned by GameTaskCtrl.Init from m_uiList's RectTransform.
        /// </summary>
        [HideInInspector]
        public RectTransform m_scrollRect;
        public UIList m_uiList;
        public UIList m_pointList;


        public Text m_juqingAward;
        public Text m_GetBtn;
        /// <summary>
        /// Treats m_ctrl as a GameTaskCtrl, and each listener is added only when its component is
        /// assigned.
        /// </summary>
        protected override void OnInit() {
            base.OnInit();
            var ctrl =m_ctrl as GameTaskCtrl;
            Layer = PanelLayer.AboveWindow;
            m_movex = GetComponent<RectTransform>().localPosition.x;
            if (m_scroll) m_scroll.onValueChanged.AddListener(ctrl.OnScrollRectChange);
            if (m_closepanel) m_closepanel.onClick.AddListener(ctrl.SetpanelClose);          
        }
        protected override void OnDeInit() {
            base.OnDeInit();
            var ctrl =m_ctrl as GameTaskCtrl;           
            if (m_scroll) m_scroll.onValueChanged.RemoveListener(ctrl.OnScrollRectChange);
            if (m_closepanel) m_closepanel.onClick.RemoveListener(ctrl.SetpanelClose);
        }

        public override void OnSetText()
        {
            // The two labels take their text from SysMsgManager entries 133 and 134.
            SysMsgManager.SetText(m_GetBtn, 133);
            SysMsgManager.SetText(m_juqingAward, 134);
        }
    }
}

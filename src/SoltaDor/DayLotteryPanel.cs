/*
 * Wires the daily-lottery panel's buttons, toggle and main press area to DayLotteryCtrl in OnInit
 * and removes the same handlers in OnDeInit. It also serves the controller with world positions
 * (SetPos), a delayed restart of the info object (SetInfoObj) and a delayed switch that allows
 * auto play (SetCanAuto).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// m_ctrl is cast to DayLotteryCtrl throughout the panel, matching the controller type named
    /// here.
    /// </summary>
    [PrefabName("DayLottery")]
    [PanelCtrlType(typeof(DayLotteryCtrl))]
    public class DayLotteryPanel : BasePanel
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public Button m_closeBtn;
        /// <summary>
        /// 抽卡按钮
        /// </summary>
        public Button m_getBtn;
        /// <summary>
        /// 领取按钮
        /// </summary>
        public Button m_getMat;

        public UIModel m_awardModel;

        public GameObject m_redpoint;

        public Transform m_recyclePos;

        public Toggle m_hasAotoGet;

        /// <summary>
        /// 左右奖品按钮
        /// </summary>
        public Transform[] m_btns;

        /// <summary>
        /// 奖品内容
        /// </summary>
        public Transform m_pointParent;

        /// <summary>
        /// 灵珠
        /// </summary>
        public Transform m_movePointParents;

        public GameObject m_lotteryItem;
        public Button m_headBtn;

        public UIEvents m_mainBtn;
        public CanvasGroup m_infoObj;

        [PanelTextAttr(18037)]
        public Text m_search;

        [PanelTextAttr(18036)]
        public Text m_aotoTxt;

        /// <summary>
        /// Filled by SetPos: m_0 is the recycle point, and m_2 to m_5 come from m_btns[1] to
        /// m_btns[4], so there is no m_1.
        /// </summary>
        [HideInInspector]
        public Vector3 m_0;

        [HideInInspector]
        public Vector3 m_2;
        [HideInInspector]
        public Vector3 m_3;
        [HideInInspector]
        public Vector3 m_4;
        [HideInInspector]
        public Vector3 m_5;


        protected override void OnInit()
        {
            base.OnInit();

            // The cast yields null if m_ctrl is some other type, and the AddListener calls below
            // would then register null actions.
            DayLotteryCtrl ctrl = m_ctrl as DayLotteryCtrl;

            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }           

            if(m_getMat)
            {
                m_getMat.onClick.AddListener(ctrl.GetMat);
            }

            // m_btns must have at least five entries, since indices 0 to 4 are read here, in
            // OnDeInit and, for 1 to 4, in SetPos. Each page button gets its own SetBtn handler.
            if (GetPageBtn(m_btns[0]))
            {
                GetPageBtn(m_btns[0]).onClick.AddListener(ctrl.SetBtn0);
            }
            if (GetPageBtn(m_btns[1]))
            {
                GetPageBtn(m_btns[1]).onClick.AddListener(ctrl.SetBtn1);
            }
            if (GetPageBtn(m_btns[2]))
            {
                GetPageBtn(m_btns[2]).onClick.AddListener(ctrl.SetBtn2);
            }
            if (GetPageBtn(m_btns[3]))
            {
                GetPageBtn(m_btns[3]).onClick.AddListener(ctrl.SetBtn3);
            }
            if(GetPageBtn(m_btns[4]))
            {
                GetPageBtn(m_btns[4]).onClick.AddListener(ctrl.SetBtn4);
            }

            if (m_hasAotoGet)
            {
                m_hasAotoGet.onValueChanged.AddListener(ctrl.SetToggle);
            }

            if (m_headBtn)
            {
                m_headBtn.onClick.AddListener(OpenDragonPanel);
            }
            if (m_mainBtn)
            {
                // OnDeInit removes these with new delegates over the same methods, which works
                // because C# delegate equality compares target and method.
                m_mainBtn.onDown += new UIEvents.DragDelegate(ctrl.OnMainDown);
                m_mainBtn.onUp += new UIEvents.DragDelegate(ctrl.OnMainUp);
            }
            // The scene name comes from GlobalParamConfig and is not set in OnDeInit.
            m_sceneName = GlobalParamConfig.DaylotteryScene;

        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            DayLotteryCtrl ctrl = m_ctrl as DayLotteryCtrl;

            // Mirrors OnInit listener by listener. A handler added there but not removed here
            // would stay attached to the button.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }

            if (m_getMat)
            {
                m_getMat.onClick.RemoveListener(ctrl.GetMat);
            }

            if (GetPageBtn(m_btns[0]))
            {
                GetPageBtn(m_btns[0]).onClick.RemoveListener(ctrl.SetBtn0);
            }
            if (GetPageBtn(m_btns[1]))
            {
                GetPageBtn(m_btns[1]).onClick.RemoveListener(ctrl.SetBtn1);
            }
            if (GetPageBtn(m_btns[2]))
            {
                GetPageBtn(m_btns[2]).onClick.RemoveListener(ctrl.SetBtn2);
            }
            if (GetPageBtn(m_btns[3]))
            {
                GetPageBtn(m_btns[3]).onClick.RemoveListener(ctrl.SetBtn3);
            }
            if (GetPageBtn(m_btns[4]))
            {
                GetPageBtn(m_btns[4]).onClick.RemoveListener(ctrl.SetBtn4);
            }

            if (m_hasAotoGet)
            {
                m_hasAotoGet.onValueChanged.RemoveListener(ctrl.SetToggle);
            }

            if (m_headBtn)
            {
                m_headBtn.onClick.RemoveListener(OpenDragonPanel);
            }
            if (m_mainBtn)
            {
                m_mainBtn.onDown -= new UIEvents.DragDelegate(ctrl.OnMainDown);
                m_mainBtn.onUp -= new UIEvents.DragDelegate(ctrl.OnMainUp);
            }
        }

        public void SetPos()
        {
            
            // Only x and y are copied; the two-argument Vector3 constructor leaves z at 0.
            m_0 = new Vector3(m_recyclePos.position.x, m_recyclePos.position.y);

            // Each button's "Info/Img" path is looked up twice, once for x and once for y.
            m_2 = new Vector3(m_btns[1].Find("Info/Img").position.x, m_btns[1].Find("Info/Img").position.y);
            m_3 = new Vector3(m_btns[2].Find("Info/Img").position.x, m_btns[2].Find("Info/Img").position.y);
            m_4 = new Vector3(m_btns[3].Find("Info/Img").position.x, m_btns[3].Find("Info/Img").position.y);
            m_5 = new Vector3(m_btns[4].Find("Info/Img").position.x, m_btns[4].Find("Info/Img").position.y);
        }

        private Button GetPageBtn(Transform obj)
        {
            if (obj.gameObject == null)
            {
                return null;
            }
            // Transform.Find with a plain name searches only the direct children for one named
            // Btn.
            return obj.Find("Btn").GetComponent<Button>();
        }

        private void OpenDragonPanel()
        {
            DayLotteryCtrl ctrl = m_ctrl as DayLotteryCtrl;

            // Opens HorsePanel, passing null as its argument.
            PanelManager.Instance.Open<HorsePanel>(null);
        }

        public void SetInfoObj()
        {
            //延时更新动画播放时间间隔
            StartCoroutine(SetInfo());
        }

        IEnumerator SetInfo()
        {
            // Waits for the end of the current frame, then deactivates and reactivates m_infoObj
            // so its components get OnDisable and OnEnable again, and sets it fully opaque.
            yield return new WaitForEndOfFrame();
            m_infoObj.gameObject.SetActive(false);
            m_infoObj.gameObject.SetActive(true);
            m_infoObj.alpha = 1.0f;
        }

        public void SetCanAuto()
        {
            // Invoke resolves SetAuto by its name string, so SetAuto runs after 0.4 s of scaled
            // time.
            Invoke("SetAuto", 0.4f);
        }

        private void SetAuto()
        {
            DayLotteryCtrl ctrl = m_ctrl as DayLotteryCtrl;

            LotteryModel.Instance.CanAuto = true;
            // realtimeSinceStartup ignores Time.timeScale, so ctrl.m_preTime holds real elapsed
            // time from the moment auto play was allowed.
            ctrl.m_preTime = Time.realtimeSinceStartup;
        }
    }
}

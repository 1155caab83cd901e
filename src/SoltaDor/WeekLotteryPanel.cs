/*
 * Holds the UI references for the weekly lottery screen and connects its buttons and toggle to
 * WeekLotteryCtrl, which handles the clicks. OnInit adds the listeners and OnDeInit removes the
 * same handlers, so the two lists must stay in step when a control is added. The panel also offers
 * two timing helpers for the controller. One re-enables an info object a frame later, and the
 * other blocks the rank refresh button for half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("WeekLottery")]
    [PanelCtrlType(typeof(WeekLotteryCtrl))]
    public class WeekLotteryPanel : BasePanel
    {
        public Button m_closeBtn;
        public Button m_boomRank;
        public Button m_GetMain;
        public Button m_closeRank;
        public Button m_freshRank;
        public UIList m_chests;
        public Text m_getCountTxt;
        public Text m_myRank;
        public Text m_Bboom;
        public Text m_mboom;
        public Button m_awardBgBtn;
        public Transform m_awardAmiBg;
        public Text m_backTime;
        public Text m_rankBackTime;
        public Toggle m_tenGet;
        public Text m_warnInfo;
        public Image m_mainImg;
        public Image m_costImg;
        public Text m_costCount;
        public Text m_costNum;
        
        public GameObject[] m_typePanel;
        public UIList m_awardList;
        public UIList m_rankList;

        public UIList m_ballList;
        public Text m_awardBoomTxt;

        public GameObject m_boxTipObj;
        public Image m_boxTip;
        public Text m_boxname;
        public Text m_quatilyTxt;
        public Text m_boxInfo;
        public Button m_getAward;
        public Text m_boxwarnTxt;
        public Button m_closeTipBtn;

        public Image m_rankImg;
        public Text m_rankTxt;
        public Text m_name;
        public Image m_headIcon;
        public GameObject m_myAllBox;
        public Image[] m_boxImg;
        public Text m_MyBboom;
        public Text m_MymBoom;

        public GameObject m_infoObj;
        public GameObject m_downNum;

        #region data
        /// <summary>
        /// Fields tagged PanelTextAttr carry a numeric text id, and the same id can sit on more
        /// than one field, as 18031 and 18032 do here.
        /// </summary>
        [PanelTextAttr(18015)]
        public Text m_hasAward;
        [PanelTextAttr(18032)]
        public Text m_rankTitle;
        [PanelTextAttr(18030)]
        public Text m_title;
        [PanelTextAttr(18035)]
        public Text m_myAward;
        [PanelTextAttr(18032)]
        public Text m_BoomRank;
        [PanelTextAttr(18031)]
        public Text m_myRankTxt;
        [PanelTextAttr(18038)]
        public Text m_tenTxt;

        [PanelTextAttr(18021)]
        public Text m_tipGarnd;
        [PanelTextAttr(18033)]
        public Text m_tipGetAward;
        [PanelTextAttr(18034)]
        public Text m_tipWarn;
        [PanelTextAttr(204)]
        public Text m_gametip;
        [PanelTextAttr(18031)]
        public Text m_myrankTxt; //我的
        #endregion
        /// <summary>
        /// Cached in OnInit and fetched again in OnDeInit, so RemoveListener gets delegates built
        /// from the same controller instance and method, which compare equal to the ones added.
        /// </summary>
        private WeekLotteryCtrl ctrl;
        protected override void OnInit()
        {
            base.OnInit();
            ctrl = m_ctrl as WeekLotteryCtrl;
            // Each control is optional. Unity's null check skips an unassigned or destroyed
            // component, so a prefab without one still initializes.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_boomRank)
            {
                m_boomRank.onClick.AddListener(ctrl.OpenRankPanel);
            }
            if (m_GetMain)
            {
                m_GetMain.onClick.AddListener(ctrl.OnMainBtn);
            }
            if (m_awardBgBtn)
            {
                m_awardBgBtn.onClick.AddListener(ctrl.ShowNextAwardBtn);
            }
            if (m_tenGet)
            {
                // The toggle passes its new on/off value to SetToggle, so that handler takes a
                // bool rather than nothing like the button handlers.
                m_tenGet.onValueChanged.AddListener(ctrl.SetToggle);
            }
            if (m_closeRank)
            {
                m_closeRank.onClick.AddListener(ctrl.OnRankClose);
            }
            if (m_freshRank)
            {
                m_freshRank.onClick.AddListener(ctrl.OnFreshBtn);
            }
            if (m_getAward)
            {
                m_getAward.onClick.AddListener(ctrl.GetBoxAward);
            }
            if (m_closeTipBtn)
            {
                m_closeTipBtn.onClick.AddListener(ctrl.CloseTip);

            }
            m_sceneName = GlobalParamConfig.GoblinScene;
        }
        protected override void OnDeInit()
        {
            base.OnDeInit();
            ctrl = m_ctrl as WeekLotteryCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
            if (m_boomRank)
            {
                m_boomRank.onClick.RemoveListener(ctrl.OpenRankPanel);
            }
            if (m_GetMain)
            {
                m_GetMain.onClick.RemoveListener(ctrl.OnMainBtn);
            }
            if (m_awardBgBtn)
            {
                m_awardBgBtn.onClick.RemoveListener(ctrl.ShowNextAwardBtn);
            }
            if (m_tenGet)
            {
                m_tenGet.onValueChanged.RemoveListener(ctrl.SetToggle);
            }
            if (m_closeRank)
            {
                m_closeRank.onClick.RemoveListener(ctrl.OnRankClose);
            }
            if (m_freshRank)
            {
                m_freshRank.onClick.RemoveListener(ctrl.OnFreshBtn);
            }
            if (m_getAward)
            {
                m_getAward.onClick.RemoveListener(ctrl.GetBoxAward);
            }
            if (m_closeTipBtn)
            {
                m_closeTipBtn.onClick.RemoveListener(ctrl.CloseTip);

            }
        }

        /// <summary>
        /// Goes through a coroutine so the toggle happens at the end of the frame rather than
        /// during the caller's call.
        /// </summary>
        public void SetInfoObj()
        {
            StartCoroutine(SetInfo());
        }

        IEnumerator SetInfo()
        {
            // Waits until the end of the current frame, then turns m_infoObj off and on so
            // components on it run their disable and enable handlers again after this frame's
            // layout and rendering.
            yield return new WaitForEndOfFrame();
            m_infoObj.SetActive(false);
            m_infoObj.SetActive(true);

        }
        /// <summary>
        /// 刷新时添加cd
        /// </summary>
        public void SetRefreshTrue()
        {
            // Disabling the Button component stops it from handling clicks. Invoke calls Refresh
            // by name after 0.5 seconds, so renaming Refresh would leave the button disabled.
            m_freshRank.enabled = false;
            Invoke("Refresh", 0.5f);
        }

        private void Refresh()
        {
            m_freshRank.enabled = true;
        }
    }
}

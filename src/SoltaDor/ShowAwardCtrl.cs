/*
 * Drives a pop-up that shows the current quest's name, up to ten rewards and a confirm button
 * whose look and action depend on the quest's finish type and the player's level. On show, the
 * controller scales the background from zero to full size over 0.2 seconds. It then fills the
 * rewards and title from PlayerTaskModel.taskNow, but sets the button state from
 * PlayerModel.TaskiD. ShowAwardPanel.OnInit wires the close, confirm and level-up-tip buttons to
 * the controller, and OnDeInit removes the same listeners. Confirm either closes the panel and
 * starts a task or goes to the main task, depending on finishType.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class ShowAwardCtrl : BaseCtrl
    {
        private ShowAwardPanel m_panel;
        private string[] m_awardStrings;

        public ShowAwardCtrl() : base()
        {
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as ShowAwardPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_panel.m_bg.localScale = Vector3.zero;
            m_panel.m_bg.DOScale(1, 0.2f);
            TaskModule.Instance.GetMainId();
            SetAward(PlayerTaskModel.Instance.taskNow);
            SetTitle(PlayerTaskModel.Instance.taskNow);
            SetTxtColor(PlayerModel.Instance.TaskiD);
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
        }

        private void SetHardInfo(int id)
        {
            ConfQuest confquest = ConfQuest.Get(id);
            if (confquest == null)
                return;
        }

        /// <summary>
        /// Sets button, limit and difficulty text for the quest. If the player's level is below
        /// levelLimit (e.g. level 8 against a limit of 10), confirm is hidden, the limit text shows
        /// 10, and the method returns before the delayed refresh and difficulty text. isfight is
        /// false for finishType 2. Otherwise it comes from the ConfRep of the quest's first
        /// customId.
        /// </summary>
        private void SetTxtColor(int taskid)
        {
            ConfQuest confquest = ConfQuest.Get(taskid);
            if (confquest == null)
                return;
            bool islevellow = PlayerModel.Instance.humanInfo.level < confquest.levelLimit;
            m_panel.m_comfirm.gameObject.SetActive(!islevellow);
            m_panel.m_limit.gameObject.SetActive(islevellow);

            // Looked up even when finishType is 2, so customId needs at least one entry for every
            // quest reaching here.
            ConfRep confRep = ConfRep.Get(confquest.customId[0]);
            bool isfight = true;
            if (confquest.finishType == 2)//话本任务
                isfight = false;
            else
                isfight = confRep.needFight;

            m_panel.m_comfirm.GetComponent<Image>().enabled = isfight;
            m_panel.m_hardInfo.gameObject.SetActive(isfight);
            // The same isfight flag picks the type icon, the button sprite and the button label,
            // so all three always agree.
            ImageLoader.LoadSprite(isfight ? "btn_Areamap_Mark01" : "btn_Areamap_Mark02", m_panel.m_typeImg);
            ImageLoader.LoadSprite(isfight ? "btn_public_btnSmall02" : "btn_public_btnSmall01", m_panel.m_mainBtnImg);
            m_panel.m_btnTxt.text = isfight ? SysMsgManager.GetMsg(11008) : SysMsgManager.GetMsg(135);
            if (islevellow)
            {
                m_panel.m_limit.text = string.Format(SysMsgManager.GetMsg(10612), confquest.levelLimit);
                return;
            }
            // Runs on ApplicationMgr's coroutine host rather than on this controller, so the wait
            // does not depend on this object.
            ApplicationMgr.Get().StartCoroutine(SetInfo());
            string hardstr = TaskModule.Instance.GetHardStr(taskid);
            m_panel.m_hardInfo.text = hardstr;
            m_panel.m_hardInfo.color = PlayerTaskModel.Instance.TxtColor;
        }

        /// <summary>
        /// After 0.1 seconds, deactivates and reactivates the confirm button's GameObject, which
        /// re-runs OnDisable/OnEnable on its components.
        /// </summary>
        IEnumerator SetInfo()
        {
            yield return new WaitForSeconds(0.1f);
            m_panel.m_comfirm.gameObject.SetActive(false);
            m_panel.m_comfirm.gameObject.SetActive(true);

        }

        /// <summary>
        /// Hides every slot first, so slots left from an earlier quest with more rewards do not
        /// stay visible. Each reward string is split on ';' and only the first ten are passed on.
        /// With 12 rewards, a debug line logs 12 and 10 slots are filled. m_awardStrings ends
        /// holding the last reward's parts.
        /// </summary>
        private void SetAward(int id)
        {
            for (int i = 0; i < m_panel.m_awards.Length; i++)
            {
                m_panel.m_awards[i].gameObject.SetActive(false);
            }
            string[] rewards = ConfQuest.Get(id).reward;
            if (rewards.Length > 10)
                GameLog.LandaVel.Debug(id + "任务表,奖励超过10个了!现在是" + rewards.Length);
            List<string[]> awards = new List<string[]>();
            for (int i = 0; i < rewards.Length; i++)
            {
                m_awardStrings = rewards[i].Split(';');
                // 10个占位格
                if (i < 10)
                {
                    awards.Add(m_awardStrings);
                }
            }

            TaskModule.Instance.SetAwards(m_panel.m_awards, awards, OnAwardClick);
        }

        private void SetTitle(int id)
        {
            m_panel.m_titleText.text = ConfQuest.Get(id).name;
        }

        private void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }

        /// <summary>
        /// Uses PlayerModel.TaskiD, not taskNow. A quest with finishType 1 goes to the main task
        /// and leaves this panel open. Any other type closes the panel before starting the task.
        /// </summary>
        public void OnClick()
        {
            ConfQuest confquest = ConfQuest.Get(PlayerModel.Instance.TaskiD);

            if (confquest.finishType != 1)
            {
                ClosePanel();
                TaskModule.Instance.StartTranTask();
            }
            else
            {
                TaskModule.Instance.GotoMainTask();
            }

        }
    }

    [PanelCtrlType(typeof(ShowAwardCtrl))]
    [PrefabName("ShowAward")]
    public class ShowAwardPanel : BasePanel
    {
        public Button m_closeBtn;
        public RectTransform m_bg;

        public GameObject[] m_awards;
        public Text m_titleText;
        public Button m_comfirm;
        public Text m_hardInfo;
        public Text m_limit;

        public Image m_mainBtnImg;
        public Image m_typeImg;
        public Text m_btnTxt;

        [PanelTextAttr(11000)]
        public Text m_new;

        public Button m_levelupTip;

        [PanelTextAttr(11010)]
        public Text m_lvupTxt;

        /// <summary>
        /// Puts the panel above windows and binds each button only if it is assigned in the prefab.
        /// OnDeInit removes exactly these listeners.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.AboveWindow;
            var ctrl = m_ctrl as ShowAwardCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_comfirm)
            {
                m_comfirm.onClick.AddListener(ctrl.OnClick);
            }
            if (m_levelupTip)
                m_levelupTip.onClick.AddListener(OpenLvUpTip);
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as ShowAwardCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(ctrl.ClosePanel);
            }
            if (m_comfirm)
            {
                m_comfirm.onClick.RemoveListener(ctrl.OnClick);
            }
            if (m_levelupTip)
                m_levelupTip.onClick.RemoveListener(OpenLvUpTip);

        }

        /// <summary>
        /// Opens the resource panel with the experience money type as its int argument.
        /// </summary>
        private void OpenLvUpTip()
        {
            Singleton<PanelManager>.Instance.Open<ResourceGetPanel>((int)msg.EMoney.Exp);
        }
    }
}

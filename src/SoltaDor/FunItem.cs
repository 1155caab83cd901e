/*
 * Drives one entry in a list of game functions: it shows the function's icon, a lock overlay and a
 * numbered badge, and opens the matching feature when the entry is clicked. UpdateData binds a
 * ConfFunction, sets the lock from PlayerModel.HasFun, loads the icon asynchronously and wires the
 * click handler. It also shrinks the entry to zero size if the guide manager lists the function as
 * newly unlocked. A click shows the description panel while the function is locked. Otherwise it
 * dispatches on the function's sn, moving the guide forward when a guide is running.
 */
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
    class FunItem : UIListItem
    {
        public UnityEngine.UI.Image m_imgFun;
        public UnityEngine.UI.Image m_imgNoticeBG;
        public UnityEngine.UI.Text m_labNotice;
        public UnityEngine.UI.Button m_btnFun;
        public GameObject m_goItem;
        public GameObject m_goLock;
        /// <summary>
        /// Optional reference; UpdateData checks it for null before setting the text.
        /// </summary>
        public UnityEngine.UI.Text m_willOpenTxt;
       

        /// <summary>
        /// Stays null until UpdateData runs, and OnBtnClick ignores clicks until then.
        /// </summary>
        public ConfFunction m_cfgFun;

        public override void Awake()
        {
            base.Awake();
        }

        public override void Init(object data)
        {
            // The badge starts hidden; only ShowRed turns it on.
            m_imgNoticeBG.gameObject.SetActive(false);
            m_labNotice.gameObject.SetActive(false);
        }

        /// <summary>
        /// The background and label are always toggled together. A count only shows when num is
        /// positive: ShowRed(true, 3) shows "3", while ShowRed(true) shows an empty badge.
        /// </summary>
        public void ShowRed(bool isShow, int num = 0)
        {
            m_imgNoticeBG.gameObject.SetActive(isShow);
            m_labNotice.gameObject.SetActive(isShow);
            if (num > 0)
            {
                m_labNotice.text = num.ToString();
            }
            else
            {
                m_labNotice.text = string.Empty;
            }
        }

        private void OnBtnClick()
        {
            if (m_cfgFun==null)
            {
                return;
            }
            // This is the same check that drives the lock overlay in UpdateData, so a locked entry
            // opens the description panel with its config instead of the feature.
            if (!PlayerModel.Instance.HasFun((EMod)m_cfgFun.sn,m_cfgFun.order))
            {
                Singleton<PanelManager>.Instance.Open<FunctionDescPanel>(m_cfgFun);
                return;
            }
            // An sn with no matching case does nothing.
            switch (m_cfgFun.sn)
            {
                case (int)EMod.ModEquip: //装备系统

                    Singleton<PanelManager>.Instance.Open<EquipMainPanel>();
                    //引导
                    if (Singleton<GuideManager>.Instance.isInGuide)
                    {
                        // The guide step advances only after the panel has been opened.
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenForceEquieFun, 0);
                    }
                    break;
                case (int)EMod.KTeam: //组队系统
                    // With a team, the team panel opens; without one, the player is asked about
                    // joining.
                    if (TeamModel.Instance.hasTeam)
                    {
                        Singleton<PanelManager>.Instance.Open<MyTeamPanel>(null);
                    }
                    else
                    {
                        TeamModule.Instance.DoYouJoinTeam();
                    }
                    break;
                case (int)EMod.KMedal: //勋章系统
                    Singleton<PanelManager>.Instance.Open<MedalMainPanel>();
                    //引导
                    if (Singleton<GuideManager>.Instance.isInGuide)
                    {
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenMedalFun, 0);
                    }
                    break;
                case (int)EMod.ModHorse:                     //骏马系统
                    Singleton<PanelManager>.Instance.Open<HorsePanel>();
                    //引导
                    if (Singleton<GuideManager>.Instance.isInGuide)
                    {
                        // Both guide steps are played, in this order.
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenCavalryTrain, 0);
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenCavalryLevelUp, 0);
                    }
                    break;
                case (int)EMod.ModWeapon: //兵器系统
                    Singleton<PanelManager>.Instance.Open<WeaponPanel>();
                    //引导
                    if (Singleton<GuideManager>.Instance.isInGuide)
                    {
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenWeaponDev, 0);
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.OpenWeaponNext, 0);
                    }
                    break;
                case (int)EMod.KSingleBarrier: //单人讨贼
                    // This is set before the enter request is queued; the request is not waited on
                    // here.
                    TeamModel.Instance.CurRepActSn = 2;
                    CSEnterSingleBattlefield cs = new CSEnterSingleBattlefield();
                    cs.isStart = true;
                    ConnectAPI.QueuePacket(cs);
                    break;
                case (int)EMod.ModHumanProp: //人物属性
                    Singleton<PanelManager>.Instance.Open<PlayerAttrPanel>();
                    //引导
                    if (Singleton<GuideManager>.Instance.isInGuide)
                    {
                        Singleton<GuideManager>.Instance.PlayNext((int)GuideEvent.GuideOpenPlayerAttBtn, 0);
                    }
                    break;
            }
        }

        public override void UpdateData(object data)
        {
            m_cfgFun = (ConfFunction)data;
            if (m_willOpenTxt != null)
                m_willOpenTxt.text = SysMsgManager.GetMsg(210);
            m_goLock.SetActive(!PlayerModel.Instance.HasFun((EMod)m_cfgFun.sn,m_cfgFun.order));
            ImageLoader.LoadSpriteAsync(m_cfgFun.icon, m_imgFun);
            // Removing before adding means repeated UpdateData calls on a reused item keep one
            // handler instead of stacking duplicates.
            m_btnFun.onClick.RemoveListener(new UnityEngine.Events.UnityAction(OnBtnClick));
            m_btnFun.onClick.AddListener(new UnityEngine.Events.UnityAction(OnBtnClick));

            //刷新引导

            List<DModInfo> unlockList = Singleton<GuideManager>.Instance.newUnlockMod;
            // Linear scan that stops at the first entry whose sn matches this function.
            for (int i=0;i < unlockList.Count;i++)
            {
                DModInfo itemInfo = unlockList[i];
                if (m_cfgFun.sn == itemInfo.sn)
                {
                    // Vector3 is a struct, so the copy is edited and assigned back. x and y go to
                    // zero while z is kept, so the entry is collapsed but stays active.
                    Vector3 scale = m_goItem.transform.localScale;
                    scale.x = 0f;
                    scale.y = 0f;
                    m_goItem.transform.localScale = scale;
                    break;
                }
            }
        }
    }
}

/*
 * Main town HUD view that holds the prefab references its MainTownCtrl fills and forwards input to
 * that controller. OnInit subscribes joystick events, button clicks and message 2213, and OnDeInit
 * removes the same delegates, so the two lists must stay paired. The NPC interaction button is
 * driven by DOTween animations with ids "start" and "end", plus one child per InteractionType.
 * LateUpdate forwards each frame to the controller.
 */
using DG.Tweening;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PanelCtrlType(typeof(MainTownCtrl))]
    [PrefabName("MainTown")]
    class MainTownPanel : BasePanel
    {
        public MoveJoystick m_moveJoystick;
        public Button m_btnTestBattle;
        public Button m_btnFunCtrl;
        public Button m_btnExit;
        /// <summary>
        /// 功能列表(主界面右侧)
        /// </summary>
        public UIList m_lstRightFunList;
        /// <summary>
        /// 功能列表(界面下方)
        /// </summary>
        public UIList m_lstBottomFunList;

        public Image m_imgFunHide;
        public Image m_imgFunShow;

        public Text m_labFightVal; // 战力值~

        public Text m_labRoleName; // 角色名
        public Text m_labRoleLevel; // 角色等级
        public Text m_labTransmigration;//转生次数     
        public Image m_imgHeadIcon;//头像
        public Slider m_proExp; // 经验
        public Text m_labExp;

        public Image m_imgTotalNoticeBG; // 公告背景.
        public Text m_labTotalNotice; // 公告内容.

        /// <summary>
        /// npc交互按钮
        /// </summary>
        public Button m_interactionBtn;
        public GameObject goAct;

        public DOTweenAnimation m_funclose;
        public DOTweenAnimation m_funopen;

        public GameObject m_redpoint;
        public GameObject m_leftTip;

        public  Button m_openDaily ;

        public UIList DailyListF;

        //功能开启特效
        public GameObject goFunEffect;
        //任务目标UI
        public GameObject goAffairTarget;

        public GameObject m_topInfo;

        public Text m_topTxt;

        public Button m_headIconBtn;

        //宝箱相关
        public Image m_AwardImg;
        public Image m_awardFillImg;
        public Text m_fillCount;
        public Button m_challboxBtn;
        public GameObject goHurtInfo;
        public Image imgIdx;
        public Text txtHurt;
        [PanelTextAttr(207)]
        public Text txtHurtName;

        [PanelTextAttr(31000)]
        public Text m_cando;
        [PanelTextAttr(31010)]
        public Text m_more ;
        /// <summary>
        /// 副本中的交互界面
        /// </summary>
        [Header("副本中交互")]
        public Button m_backMainTownBtn;
        [PanelTextAttr(29000)]
        public Text m_backMainTownLb;
        public Button m_gotoNextRepBtn;
        [PanelTextAttr(29001)]
        public Text m_gotoNextRepLb;

        /// <summary>
        /// Values index the interaction button's children in declaration order, from Talk at 0 to
        /// Chall at 9. Max is 10, and SetInteractionType never activates a child at index 10 or
        /// later.
        /// </summary>
        public enum InteractionType
        {
            Talk,
            Trade,
            Branth,
            Task,
            Transport,
            Rank,
            Promote,
            Team,
            Weapon,
            Chall,
            Max,
        }

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as MainTownCtrl;

            // Every widget is null-checked, so a prefab can leave any of them unassigned.
            if (m_moveJoystick != null)
            {
                m_moveJoystick.OnMoveStart += ctrl.OnMoveJoystickMoveStart;
                m_moveJoystick.OnMove += ctrl.OnMoveJoystickMove;
                m_moveJoystick.OnMoveEnd += ctrl.OnMoveJoystickMoveEnd;
            }

            if (m_btnTestBattle != null)
            {
                m_btnTestBattle.onClick.AddListener(ctrl.OnBattleTestClick);
            }

            if (m_btnFunCtrl != null)
            {
                m_btnFunCtrl.onClick.AddListener(ctrl.OnFunCtrlClick);
            }

            if (m_btnExit != null)
            {
                m_btnExit.onClick.AddListener(ctrl.OnExitClick);
            }
            if (m_openDaily!=null)
            {
                m_openDaily.onClick.AddListener(ctrl.OnOpenDaily ) ;
            }

            if (m_headIconBtn != null)
            {
                m_headIconBtn.onClick.AddListener(ctrl.OnOpenGameSet);
            }

            if (m_interactionBtn != null)
            {
                m_interactionBtn.onClick.AddListener(NpcInter);
                
                // Only the first DOTweenAnimation with id "end" gets this hook. Each time its
                // tween is created, its start value is reset to Vector3.one, so the hide animation
                // always begins from that value.
                var anis = m_interactionBtn.GetComponents<DOTweenAnimation>();

                foreach (var item in anis)
                {
                    if (item.id == "end")
                    {
                        item.hasOnTweenCreated = true;
                        item.onTweenCreated.AddListener(()=> {
                               ((item.tween as Tweener)).ChangeStartValue(Vector3.one);
                        });
                        break;
                    }
                }
            }

            if (m_backMainTownBtn != null)
            {
                m_backMainTownBtn.onClick.AddListener(ctrl.OnBackMainTownClick);
            }

            if (m_gotoNextRepBtn != null)
            {
                m_gotoNextRepBtn.onClick.AddListener(ctrl.OnGotoNextRepClick);
            }
            if (m_challboxBtn != null)
            {
                m_challboxBtn.onClick.AddListener(ctrl.OpenChallBox);
            }

            Messenger<bool>.AddListener(2213, SetEffectShow);
           
        }

        /// <summary>
        /// Delegates built from the same method on the same controller compare equal, so each
        /// RemoveListener or -= here undoes the matching subscription made in OnInit.
        /// </summary>
        protected override void OnDeInit()
        {
            base.OnDeInit();
            var ctrl = m_ctrl as MainTownCtrl;

            if (m_moveJoystick != null)
            {
                m_moveJoystick.OnMoveStart -= ctrl.OnMoveJoystickMoveStart;
                m_moveJoystick.OnMove -= ctrl.OnMoveJoystickMove;
                m_moveJoystick.OnMoveEnd -= ctrl.OnMoveJoystickMoveEnd;
            }

            if (m_btnTestBattle != null)
            {
                m_btnTestBattle.onClick.RemoveListener(ctrl.OnBattleTestClick);
            }

            if (m_btnFunCtrl != null)
            {
                m_btnFunCtrl.onClick.RemoveListener(ctrl.OnFunCtrlClick);
            }

            if (m_btnExit != null)
            {
                m_btnExit.onClick.RemoveListener(ctrl.OnExitClick);
            }
            if (m_openDaily != null)
            {
                m_openDaily.onClick.RemoveListener(ctrl.OnOpenDaily);
            }
            if (m_headIconBtn != null)
            {
                m_headIconBtn.onClick.RemoveListener(ctrl.OnOpenGameSet);
            }

            if (m_interactionBtn != null)
            {
                m_interactionBtn.onClick.RemoveListener(NpcInter);
            }
            if (m_backMainTownBtn != null)
            {
                m_backMainTownBtn.onClick.RemoveListener(ctrl.OnBackMainTownClick);
            }
            if (m_gotoNextRepBtn != null)
            {
                m_gotoNextRepBtn.onClick.RemoveListener(ctrl.OnGotoNextRepClick);
            }
            if (m_challboxBtn!= null)
            {
                m_challboxBtn.onClick.RemoveListener(ctrl.OpenChallBox);
            }
           
            Messenger<bool>.RemoveListener(2213, SetEffectShow);
        }

        /// <summary>
        /// 是否显示npc交互按钮
        /// </summary>
        public bool InteractionVisible
        {
            // Showing activates the button, pauses every tween on its GameObject and restarts
            // "start". Hiding only restarts "end"; this setter does not deactivate the GameObject.
            set
            {
                if (m_interactionBtn != null)
                {
                    if (value)
                    {
                        m_interactionBtn.gameObject.SetActive(true);
                        // Pausing first halts a still-running "end" tween before "start" plays.
                        DOTween.Pause(m_interactionBtn.gameObject);
                        DOTween.Restart(m_interactionBtn.gameObject, "start");
                    }
                    else
                    {
                        DOTween.Restart(m_interactionBtn.gameObject, "end");
                    }
                }
            }
        }

        /// <summary>
        /// 设置交互按钮类型
        /// </summary>
        /// <param name="type"></param>
        public void SetInteractionType(InteractionType type)
        {
            if (m_interactionBtn != null)
            {
                var count = m_interactionBtn.transform.childCount;
                // Types outside the child range fall back to Talk. With 5 children, Rank (5) is
                // not below 5, so child 0 is shown and children 1 to 4 are hidden.
                var idx = (int)(type < (InteractionType)count ? type : InteractionType.Talk);

                for (int i = 0; i < count; i++)
                {
                    // Children from index 10 on are never changed here.
                    if (i >= 10)
                        break;

                    m_interactionBtn.transform.GetChild(i).gameObject.SetActive(i == idx);
                }
            }
        }

        public bool BackMainTownVisible
        {
            set
            {
                if (m_backMainTownBtn != null)
                {
                    m_backMainTownBtn.gameObject.SetActive(value);
                }
            }
        }

        public bool GotoNextRepVisible
        {
            set
            {
                if (m_gotoNextRepBtn != null)
                {
                    m_gotoNextRepBtn.gameObject.SetActive(value);
                }
            }
        }

        /// <summary>
        /// Shows exactly one of the close and open animation objects, re-enables the function
        /// button and always turns the red point on. None of the four references is null-checked,
        /// so all must be assigned.
        /// </summary>
        public void ChangeFunImg(bool hasclose)
        {
            m_funclose.gameObject.SetActive(hasclose);
            m_funopen.gameObject.SetActive(!hasclose);
            m_btnFunCtrl.enabled = true;
            m_redpoint.SetActive(true);
        }

        /// <summary>
        /// Ignored while the panel is hidden. Otherwise NPC detection runs first, and the button
        /// takes the passed value only if an interaction NPC is found; with no NPC the button keeps
        /// its current state.
        /// </summary>
        private void SetEffectShow(bool set)
        {
            if (!Visible)
            {
                return;
            }
            var ctrl = m_ctrl as MainTownCtrl;
            ctrl.DetectNpcInteraction();
            if (ctrl.m_interactionNpc != null)
            {
                m_interactionBtn.gameObject.SetActive(set);
            }
        }

        /// <summary>
        /// Unity's LateUpdate message is passed on so the controller's per-frame work runs after
        /// Update.
        /// </summary>
        private void LateUpdate()
        {
            if (m_ctrl != null)
            {
                (m_ctrl as MainTownCtrl).LateUpdate();
            }
        }

        void NpcInter()
        {
            var ctrl = m_ctrl as MainTownCtrl;
            // A click on the interaction button always passes true.
            ctrl.OnInteractionClick(true);
        }
    }
}

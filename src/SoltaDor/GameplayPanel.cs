/*
 * Connects the gameplay HUD's widgets to a GameplayCtrl and provides write-only properties and one
 * method that update the drop count, the drop animation, the interaction button and the
 * battle/non-battle layout. OnInit reads the controller from m_ctrl and, only if it is a
 * GameplayCtrl, puts the panel on the desktop layer and subscribes controller methods to the
 * joystick, weapon selector, skill buttons, potion, exit, bag, interaction and drop-animation
 * events. It also prepares the drop and buff lists. OnDeInit removes the same handlers, so the two
 * methods must be changed together whenever a widget is added. Most skill buttons share one
 * OnSkillClick handler, while the shift skill, the potion and the plain buttons each get a
 * dedicated one.
 */
using UnityEngine;
using UnityEngine.UI;
using UniCore;
using DG.Tweening;

namespace SoltaDor
{
    [PanelCtrlType(typeof(GameplayCtrl))]
    [PrefabName("Gameplay")]
    public class GameplayPanel : BasePanel
    {
        public PlayerInfo playerInfo;
        public HitTargetInfo m_targetInfo;


        //武器选择
        [Header("武器选择")]
        public WeaponSelector weaponSelector;

        // 技能按钮
        [Header("技能按钮")]
        public EnergySkillButton ancientSkillButton;
        public AncientSkillButton ancientSkillButton1;
        public GodFinalSkillButton godFinalSkillButton;
        public GodSkillButton godSkillButton;
        public WeaponSkillButton weaponSkillButton;
        public EnergySkillButton shiftSkillButton; //怒气技能
        public PetSkillButton petSkillButton;      //伙伴技能
        public EnergySkillButton shapeshiftSkillButton; //合体技能
        public HoldSkillButton horseNormalSkillButton; //普攻技能
        public EnergySkillButton horseDuntSkillButton; //钝击技能 
        public HorseSpecialSkillButton horseSpecialSkillButton;//特殊技能 

        // 右上退出按钮
        [Space(5f)]
        public Button btnExit;

        // 移动轮盘
        public MoveJoystick m_moveJoystick;

        //交互动作
        public Button m_interactionBtn;

        //回复药瓶
        public HealthBottle healthBottle;

        [Space(5f)]
        public Slider m_godhoodDurationSlider;
        public Slider shapeshiftDurationSlider;

        //经验
        [Header("经验")]
        public Slider m_initExpSlider;
        public Slider m_curExpSlider;
        public Text m_curExpLb;
        public GameObject m_addExpGo;
        public Text m_addExpLb;
        public DOTweenAnimation m_addExpLbAnim;

        //掉落
        [Header("掉落")]
        public GameObject m_GoDropItems;
        public Button m_bagBtn;
        public Text m_coinNumLb;
        public Text m_dropNumLb;
        public UIList m_dropItemList;
        public DOTweenAnimation m_dropTween;
        public DOTweenAnimation m_coinTween;

        //战斗和非战斗时
        [Header("战斗/非战斗状态界面")]
        public GameObject m_battleUI;
        public GameObject m_notBattleUI;
        public GameObject m_lowhetlthEffect;

        //副本UI
        [Header("副本模式")]
        public RepModeUI m_repModeUI;

        // buff 列表
        [Header("BUFF LIST")]
        public UIList m_buffList;

        //坐骑
        [Header("坐骑")]
        public HorseButton m_horseButton;
        public Slider m_ancientEnergySlider;
        public Text m_ancientEnergyLb;

        [PanelTextAttr(207)]
        public Text m_damageTxt;

        /// <summary>
        /// Runs the base setup first. If m_ctrl is not a GameplayCtrl, it stops after setting the
        /// layer, and no widget gets any handler.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            // Set before the controller check, so the panel is placed on the desktop layer even
            // when the early return is taken.
            Layer = PanelLayer.Desktop;

            // The as cast yields null for any other controller type, which makes the method return
            // before any widget is wired.
            var ctrl = m_ctrl as GameplayCtrl;
            if (ctrl == null)
                return;

            // 初始化按钮
            if (m_moveJoystick != null)
            {
                // Both joystick events are added here as a pair and removed as a pair in OnDeInit.
                m_moveJoystick.OnMove += ctrl.OnMoveJoystickMove;
                m_moveJoystick.OnMoveEnd += ctrl.OnMoveJoystickMoveEnd;
            }
            //选择武器
            if (weaponSelector)
            {
                weaponSelector.OnWeaponSwitch += ctrl.OnWeaponSwitch;
            }
            // The bool test on a UnityEngine.Object is false both for null and for a destroyed
            // object, the same as the != null checks used for other fields.
            if (godSkillButton)
            {
                // This handler is shared by the god, ancient, final, weapon, pet, shapeshift and
                // horse buttons. Any difference between them has to come from what each button's
                // event passes to OnSkillClick.
                godSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }
            //怒气技能

            if (ancientSkillButton)
            {
                ancientSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }

            if (ancientSkillButton1)
            {
                ancientSkillButton1.OnSkillClick += ctrl.OnSkillClick;
            }

            if (godFinalSkillButton)
            {

                godFinalSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }

           
            if (weaponSkillButton)
            {
                weaponSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }

            //移位
            if (shiftSkillButton)
            {
                // The shift skill is the only skill button routed to its own handler instead of
                // the shared OnSkillClick.
                shiftSkillButton.OnSkillClick += ctrl.OnShiftSkillClick;
            }

            //OnHealthBottleClick

            if (healthBottle)
            {
                // HealthBottle raises OnClick only after its own usability and HP checks, so this
                // handler sees only accepted presses.
                healthBottle.OnClick += ctrl.OnHealthBottleClick;
            }

            if (btnExit)
            {
                // The UnityEvent listener is a method group on ctrl. RemoveListener in OnDeInit
                // matches it only if m_ctrl is still the same instance.
                btnExit.onClick.AddListener(ctrl.OnExitClick);
            }

            //伙伴
            if (petSkillButton)
            {
                petSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }

            //合体技能
            if (shapeshiftSkillButton)
            {
                shapeshiftSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }
            //马
            if (horseNormalSkillButton)
            {
                horseNormalSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }
            if (horseDuntSkillButton)
            {
                horseDuntSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }
            if (horseSpecialSkillButton)
            {
                horseSpecialSkillButton.OnSkillClick += ctrl.OnSkillClick;
            }

            if (m_bagBtn != null)
            {
                m_bagBtn.onClick.AddListener(ctrl.OnBagClick);
            }

            if (m_dropItemList != null)
            {
                // Sets the item template for the drop list with this panel as the argument, then
                // clears it so the list starts empty.
                m_dropItemList.InitTemplete<EquipListItem>(this);
                m_dropItemList.Clear();
            }

            if (m_dropTween != null)
            {
                // DOTweenAnimation fires its onComplete event only when hasOnComplete is true.
                // This flag makes OnAddDropAnimFinish run at the end of each drop animation.
                m_dropTween.hasOnComplete = true;
                m_dropTween.onComplete.AddListener(ctrl.OnAddDropAnimFinish);
            }

            if (m_interactionBtn != null)
            {
                m_interactionBtn.onClick.AddListener(ctrl.OnInteractionClick);
            }

            // Unlike the drop list, the buff list gets null as its argument. It is also cleared so
            // it starts empty.
            m_buffList.InitTemplete<UIBuffItem>(null);
            m_buffList.Clear();
        }

        /// <summary>
        /// Mirrors OnInit by removing each handler it added. The lists are not cleared here, and
        /// hasOnComplete on m_dropTween stays set.
        /// </summary>
        protected override void OnDeInit()
        {
            base.OnDeInit();

            // Handlers can only be detached through the same GameplayCtrl instance they were
            // attached with. If m_ctrl is no longer a GameplayCtrl, every subscription is left in
            // place.
            var ctrl = m_ctrl as GameplayCtrl;
            if (ctrl == null)
                return;

            if (m_moveJoystick != null)
            {
                m_moveJoystick.OnMove -= ctrl.OnMoveJoystickMove;
                m_moveJoystick.OnMoveEnd -= ctrl.OnMoveJoystickMoveEnd;
            }

            if (weaponSelector)
            {
                weaponSelector.OnWeaponSwitch -= ctrl.OnWeaponSwitch;
            }
            if (godSkillButton)
            {
                godSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }
            //怒气技能

            if (ancientSkillButton)
            {
                ancientSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

            if (ancientSkillButton1)
            {
                ancientSkillButton1.OnSkillClick -= ctrl.OnSkillClick;
            }

            if (godFinalSkillButton)
            {
                godFinalSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

          
            if (weaponSkillButton)
            {
                weaponSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

            //移位
            if (shiftSkillButton)
            {
                shiftSkillButton.OnSkillClick -= ctrl.OnShiftSkillClick;
            }

            //OnHealthBottleClick

            if (healthBottle)
            {
                healthBottle.OnClick -= ctrl.OnHealthBottleClick;
            }

            if (btnExit)
            {
                btnExit.onClick.RemoveListener(ctrl.OnExitClick);
            }

            if (m_bagBtn != null)
            {
                m_bagBtn.onClick.RemoveListener(ctrl.OnBagClick);
            }

            if (m_dropTween != null)
            {
                m_dropTween.onComplete.RemoveListener(ctrl.OnAddDropAnimFinish);
            }

            if (m_interactionBtn != null)
            {
                m_interactionBtn.onClick.RemoveListener(ctrl.OnInteractionClick);
            }


            //伙伴
            if (petSkillButton)
            {
                petSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

           
            //合体模式

            if (shapeshiftSkillButton)
            {
                shapeshiftSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

           
            //坐骑

            if (horseNormalSkillButton)
            {
                horseNormalSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

            if (horseDuntSkillButton)
            {
                horseDuntSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }

            if (horseSpecialSkillButton)
            {
                horseSpecialSkillButton.OnSkillClick -= ctrl.OnSkillClick;
            }            
        }

        /// <summary>
        /// Write-only: shows the value in the drop-count label, for example 5 becomes "5", and does
        /// nothing when the label is not assigned.
        /// </summary>
        public int DropNum
        {
            set
            {
                if (m_dropNumLb != null)
                {
                    m_dropNumLb.text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Replays the drop animation from its start. When it finishes, the listener added in
        /// OnInit calls ctrl.OnAddDropAnimFinish.
        /// </summary>
        public void RestartDropTween()
        {
            if (m_dropTween != null)
            {
                m_dropTween.DORestart();
            }
        }

        /// <summary>
        /// Shows or hides the whole interaction button GameObject rather than only its interactable
        /// flag.
        /// </summary>
        public bool InteractionVisible
        {
            set
            {
                if (m_interactionBtn != null)
                {
                    m_interactionBtn.gameObject.SetActive(value);
                }
            }
        }

        /// <summary>
        /// true shows the battle root and hides the non-battle root, and false does the reverse. A
        /// root that is not assigned is skipped.
        /// </summary>
        public bool IsBattleState
        {
            set
            {
                if (m_battleUI != null)
                {
                    m_battleUI.SetActive(value);
                }

                if (m_notBattleUI != null)
                {
                    m_notBattleUI.SetActive(!value);
                }
            }
        }
    }
}

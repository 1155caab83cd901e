/*
 * Declares the references for the character attribute panel. In OnInit it sends every button and
 * toggle event to the paired PlayerAttrCtrl, which does all the handling. Besides these
 * references, the panel only keeps the scene name it reads from GlobalParamConfig. PlayerAttrData
 * is a titled group of property values. PlayerAttrTipsItem is a list row that sorts such a group
 * by property type and shows it through a nested UIList of EquipProbData rows.
 */
using msg;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

namespace SoltaDor
{
    /// <summary>
    /// PanelCtrlType names the controller that OnInit casts m_ctrl to, so if one changes without
    /// the other, the cast returns null.
    /// </summary>
    [PanelCtrlType(typeof(PlayerAttrCtrl))]
    [PrefabName("PlayerAttr")]
    public class PlayerAttrPanel : BasePanel
    {
        /// <summary>
        /// Wired to the controller's OnCloseClick in OnInit. Like most references here, it may be
        /// left unassigned, because OnInit skips null ones.
        /// </summary>
        public Button m_closeBtn;           //关闭按钮
        /// <summary>
        /// btnDetail and btnCloseTips only forward to the controller's OnDetailClick and
        /// OnCloseTipsClick. The panel shows or hides nothing itself.
        /// </summary>
        public Button btnDetail;            //查看属性面板按钮
        public Button btnCloseTips;         //关闭属性面板按钮

        #region Player
        /// <summary>
        /// tglPlayer and tglSetup both report to the single handler OnTabChange. It receives only
        /// the new bool, not which toggle fired.
        /// </summary>
        public Toggle tglPlayer;            //角色面板
        public Toggle tglSetup;             //配置面板
        public GameObject goSetupRed;
        public GameObject goPlayer;
        public Text txtName;                //角色名
        public Text txtTitleName;           //角色称号
        public Text txtSworn;               //结拜
        public Text txtLeague;              //联盟
        public Text txtId;                  //角色编号

        public Text txtFightVal;            //战力
        public Text txtLevel;               //等级
        public Image proExp;                //经验值
        public Text txtExp;                 //经验百分比
        public Text txtRenown;              //威名
        public UIList lstAttrs;             //属性列表
        public GameObject goAttrTips;
        public UIList lstTipsAttrs;
        [Header("旋转角色")]
        public DragRotate m_rotate;
        #endregion

        #region Setup
        public GameObject goSetup;
        /// <summary>
        /// The three deploy toggles share OnSelectDeployChange, so, as with the tabs, the handler
        /// gets only the on/off value.
        /// </summary>
        public Toggle tglSetup1;            //配置1(出征)
        public Toggle tglSetup2;            //配置2(出征)
        public Toggle tglSetup3;            //配置3(出征)
        public GameObject goDeploy1Enabled; //配置1生效状态
        public GameObject goDeploy2Enabled;
        public GameObject goDeploy3Enabled;

        /// <summary>
        /// Each weapon has an icon plus a skill image and button. Only the skill buttons are wired,
        /// to OnWeaponSkill1Click and OnWeaponSkill2Click.
        /// </summary>
        public Image imgWeapon1;
        public Image imgWeaponSkill1;
        public Button btnWeaponSkill1;
        public Image imgWeapon2;
        public Image imgWeaponSkill2;
        public Button btnWeaponSkill2;

        /// <summary>
        /// First row of three slots. The buttons call OnHorse11Click to OnHorse13Click, and
        /// goHorse11 to goHorse13 mark whether each slot is unlocked.
        /// </summary>
        public Button btnHorse11;           //武将1
        public Button btnHorse12;           //武将2
        public Button btnHorse13;           //武将3
        public GameObject goHorse11;    //武将是否解锁
        public GameObject goHorse12;
        public GameObject goHorse13;

        /// <summary>
        /// Skill buttons for the first row, matched by suffix to btnHorse11..13 and routed to
        /// OnHorseSkill11Click..13Click.
        /// </summary>
        public Button btnHorseSkill11;           //武将1
        public Button btnHorseSkill12;           //武将2
        public Button btnHorseSkill13;           //武将3
        
        /// <summary>
        /// Skill buttons for the second row, routed to OnHorseSkill21Click..23Click despite sharing
        /// the first row's labels.
        /// </summary>
        public Button btnHorseSkill21;           //武将1
        public Button btnHorseSkill22;           //武将2
        public Button btnHorseSkill23;           //武将3
        
        public Image imgHorse1Red;
        public Image imgHorse2Red;
        public Image[] imgAssist1Red;
        public Image[] imgAssist2Red;
        public Image[] imgSkillsRed;
        
        public Image imgHorse11;   //武将头像
        public Image imgHorseAdd11;//副将是否开启
        public Image imgHorseSkill11;//武将技能
        public Text txtHorseLv11;  //武将等级
        public Image imgHorse12;
        public Image imgHorseAdd12;
        public Image imgHorseSkill12;
        public Text txtHorseLv12;
        public Image imgHorse13;
        public Image imgHorseAdd13;
        public Image imgHorseSkill13;
        public Text txtHorseLv13;

        /// <summary>
        /// Second row of three slots, wired to OnHorse21Click to OnHorse23Click, with goHorse21 to
        /// goHorse23 as their unlock markers.
        /// </summary>
        public Button btnHorse21;           //武将1
        public Button btnHorse22;           //武将2
        public Button btnHorse23;           //武将3
        public GameObject goHorse21;    //武将是否解锁
        public GameObject goHorse22;
        public GameObject goHorse23;

        public Image imgHorse21;           //武将头像
        public Image imgHorseAdd21;           //副将是否开启
        public Image imgHorseSkill21;           //武将技能
        public Text txtHorseLv21;           //武将等级
        public Image imgHorse22;
        public Image imgHorseAdd22;
        public Image imgHorseSkill22;
        public Text txtHorseLv22;
        public Image imgHorse23;
        public Image imgHorseAdd23;
        public Image imgHorseSkill23;
        public Text txtHorseLv23;

        /// <summary>
        /// Slot buttons that route to OnSkill1Click..OnSkill3Click. The btnSkills array below is
        /// wired separately, to the tips handlers.
        /// </summary>
        public Button btnSkill1;            //兵符技能1
        public Button btnSkill2;            //兵符技能2
        public Button btnSkill3;            //兵符技能3

        public Image imgSkill1;             //技能图片1
        public Image imgSkill2;             //技能图片2
        public Image imgSkill3;
        public Image imgAddSkill1;          //是否开启1
        public Image imgAddSkill2;
        public Image imgAddSkill3;
        public Image[] imgCloaks;
        /// <summary>
        /// Tip buttons for the three skill slots. Element 0, 1 and 2 go to OnSkill1TipsClick,
        /// OnSkill2TipsClick and OnSkill3TipsClick.
        /// </summary>
        public Button[] btnSkills;
        /// <summary>
        /// btnEnable and btnSave are wired to OnEnableClick and OnSaveClick. goEnabled is only held
        /// as a reference here.
        /// </summary>
        public Button btnEnable;            //设置为当前方案
        public Button btnSave;              //保存编辑
        public GameObject goEnabled;        //生效中    
        #endregion

        //多语言
        #region
        [PanelTextAttr(16086)]
        public Text txtWeapon1Type;                //神兵一
        /// <summary>
        /// Each PanelTextAttr pairs its Text with a numeric message id, which is used as it stands.
        /// </summary>
        [PanelTextAttr(16087)]
        public Text txtWeapon2Type;                //神兵二
        [PanelTextAttr(16088)]
        public Text txtSkillTitle;                //战法技能
        [PanelTextAttr(25010)]
        public Text txtSRole;                    //角色
        [PanelTextAttr(25011)]
        public Text txtSSetup;                    //配置
        [PanelTextAttr(25013)]
        public Text txtSName;                    //角色名
        [PanelTextAttr(25014)]
        public Text txtSTitleName;                //角色称号
        [PanelTextAttr(25015)]
        public Text txtSSworn;                    //结拜
        [PanelTextAttr(25016)]
        public Text txtSLeague;                    //联盟
        [PanelTextAttr(25017)]
        public Text txtSId;                        //角色编号
        [PanelTextAttr(25018)]
        public Text txtSFightVal;                //战力
        [PanelTextAttr(25019)]
        public Text txtSLevel;                    //等级
        [PanelTextAttr(25020)]
        public Text txtSExp;                    //经验值
        [PanelTextAttr(25021)]
        public Text txtSRenown;                    //威名
        [PanelTextAttr(25022)]
        public Text txtSAttrInfo;                //角色属性一览 
        [PanelTextAttr(25012)]
        public Text txtSBaseInfo;                //角色基础信息
        [PanelTextAttr(25023)]
        public Text txtSSetup1;                //出征方案1
        [PanelTextAttr(25024)]
        public Text txtSSetup2;                //出征方案2
        [PanelTextAttr(25025)]
        public Text txtSSetup3;                //出征方案3
        [PanelTextAttr(25026)]
        public Text txtSSave;                    //保存编辑
        [PanelTextAttr(25027)]
        public Text txtSEnable;                    //设置为当前方案
        [PanelTextAttr(25028)]
        public Text txtSEnabled;                //生效中
        [PanelTextAttr(25031)]
        public Text m_no1;
        [PanelTextAttr(25032)]
        public Text m_no2;
        [PanelTextAttr(25033)]
        public Text m_no3;
        #endregion

        /// <summary>
        /// Calls base.OnInit first, then adds listeners. AddListener is additive, so if this ran
        /// twice for one instance, each click would reach the controller twice.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            PlayerAttrCtrl _ctrl = m_ctrl as PlayerAttrCtrl;

            // Null checks let a prefab omit any single button or toggle without stopping the rest
            // of the wiring.
            if (null != m_closeBtn)
                m_closeBtn.onClick.AddListener(_ctrl.OnCloseClick);
            if (null != tglPlayer)
                tglPlayer.onValueChanged.AddListener(_ctrl.OnTabChange);
            if (null != tglSetup)
                tglSetup.onValueChanged.AddListener(_ctrl.OnTabChange);
            if (null != tglSetup1)
                tglSetup1.onValueChanged.AddListener(_ctrl.OnSelectDeployChange);
            if (null != tglSetup2)
                tglSetup2.onValueChanged.AddListener(_ctrl.OnSelectDeployChange);
            if (null != tglSetup3)
                tglSetup3.onValueChanged.AddListener(_ctrl.OnSelectDeployChange);
            if (null != btnDetail)
                btnDetail.onClick.AddListener(_ctrl.OnDetailClick);
            if (null != btnCloseTips)
                btnCloseTips.onClick.AddListener(_ctrl.OnCloseTipsClick);
            if (null != btnHorse11)
                btnHorse11.onClick.AddListener(_ctrl.OnHorse11Click);
            if (null != btnHorse12)
                btnHorse12.onClick.AddListener(_ctrl.OnHorse12Click);
            if (null != btnHorse13)
                btnHorse13.onClick.AddListener(_ctrl.OnHorse13Click);
            if (null != btnHorse21)
                btnHorse21.onClick.AddListener(_ctrl.OnHorse21Click);
            if (null != btnHorse22)
                btnHorse22.onClick.AddListener(_ctrl.OnHorse22Click);
            if (null != btnHorse23)
                btnHorse23.onClick.AddListener(_ctrl.OnHorse23Click);
            if (null != btnSkill1)
                btnSkill1.onClick.AddListener(_ctrl.OnSkill1Click);
            if (null != btnSkill2)
                btnSkill2.onClick.AddListener(_ctrl.OnSkill2Click);
            if (null != btnSkill3)
                btnSkill3.onClick.AddListener(_ctrl.OnSkill3Click);
            if (null != btnWeaponSkill1)
                btnWeaponSkill1.onClick.AddListener(_ctrl.OnWeaponSkill1Click);
            if (null != btnWeaponSkill2)
                btnWeaponSkill2.onClick.AddListener(_ctrl.OnWeaponSkill2Click);
            if (null != btnHorseSkill11)
                btnHorseSkill11.onClick.AddListener(_ctrl.OnHorseSkill11Click);
            if (null != btnHorseSkill12)
                btnHorseSkill12.onClick.AddListener(_ctrl.OnHorseSkill12Click);
            if (null != btnHorseSkill13)
                btnHorseSkill13.onClick.AddListener(_ctrl.OnHorseSkill13Click);
            if (null != btnHorseSkill21)
                btnHorseSkill21.onClick.AddListener(_ctrl.OnHorseSkill21Click);
            if (null != btnHorseSkill22)
                btnHorseSkill22.onClick.AddListener(_ctrl.OnHorseSkill22Click);
            if (null != btnHorseSkill23)
                btnHorseSkill23.onClick.AddListener(_ctrl.OnHorseSkill23Click);
            // Unlike the guarded fields, these three entries are indexed directly, so btnSkills
            // must hold at least three non-null buttons for OnInit to reach the lines below.
            btnSkills[0].onClick.AddListener(_ctrl.OnSkill1TipsClick);
            btnSkills[1].onClick.AddListener(_ctrl.OnSkill2TipsClick);
            btnSkills[2].onClick.AddListener(_ctrl.OnSkill3TipsClick);
            if (null != btnEnable)
                btnEnable.onClick.AddListener(_ctrl.OnEnableClick);
            if (null != btnSave)
                btnSave.onClick.AddListener(_ctrl.OnSaveClick);
            // m_sceneName is inherited from BasePanel. Its value comes from GlobalParamConfig
            // rather than from the prefab.
            m_sceneName = GlobalParamConfig.playerAttributeSceneName;
        }
    }

	/// <summary>
	/// 角色属性Item数据类
	/// </summary>
	public class PlayerAttrData
	{
        public string strName;
        /// <summary>
        /// PlayerAttrTipsItem.UpdateData sorts this list in place, so the owner's list order
        /// changes once it is shown.
        /// </summary>
        public List<DPropValue> props;
	}

	/// <summary>
	/// 角色属性ListItem
	/// </summary>
	public class PlayerAttrTipsItem : UIListItem
	{
        public Text txtName;
        public UIList lstAttrs;

        /// <summary>
        /// Copies each property into a new DPropValue wrapped as EquipProbData (second argument 0),
        /// fills the nested list, then hides the divider of the last row.
        /// </summary>
        public override void UpdateData(object data)
        {
            PlayerAttrData _data = data as PlayerAttrData;
            txtName.text = _data.strName;
            List<EquipProbData> _lst = new List<EquipProbData>();
            //按照属性类型排序
            _data.props.Sort((a, b) => ((int)a.type) - ((int)b.type));
            for (int j = 0; j < _data.props.Count; j++)
            {
                DPropValue prop = _data.props[j];
                // A fresh DPropValue per row keeps the rows from sharing the instances held in
                // props.
                DPropValue _temp = new DPropValue();
                _temp.type = prop.type;
                _temp.value = prop.value;
                _lst.Add(new EquipProbData(_temp, 0));
            }
            lstAttrs.UpdateData(_lst);
            // Runs after lstAttrs.UpdateData has built the rows. Hiding the last row's imgLine
            // leaves no divider after the final attribute.
            EquipProb _last = lstAttrs.GetChild<EquipProb>(_lst.Count - 1);
            _last.imgLine.gameObject.SetActive(false);
        }


    }
}

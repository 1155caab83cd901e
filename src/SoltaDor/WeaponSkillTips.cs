/*
 * Shows a tooltip for a weapon's normal skill and power skill at its current level, with
 * next-level descriptions when a next level exists. The controller takes the msg.DWeapon given to
 * OnPanelShow and walks the weapon basic, advance, advance-sub, skill and level-up tables in
 * order. It then fills the panel's icons, names and formatted descriptions. Most lookups are
 * null-checked and end the method early, leaving the later widgets as they were. The panel only
 * binds widgets and routes its close button to ClosePanel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 龙牌飞天技能技能未开启提示
/// </summary>
namespace SoltaDor
{
    /// <summary>
    /// 龙牌技能提示Ctrl
    /// </summary>
    public class WeaponSkillTipsCtrl : BaseCtrl
    {
        /// <summary>
        /// 界面
        /// </summary>
        private WeaponSkillTipsPanel m_panel;
        /// <summary>
        /// 数据
        /// </summary>
        private msg.DWeapon m_weapon = null;
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            m_panel = Panel as WeaponSkillTipsPanel;
            // The tooltip is placed on the AboveWindow layer so it sits over the panel that opened
            // it.
            m_panel.Layer = PanelLayer.AboveWindow;
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        public override void DeInit()
        {
            base.DeInit();
        }

        /// <summary>
        /// 面板显示 界面数据刷新
        /// </summary>
        /// <param name="data"></param>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // The payload is cast with as, so a missing or wrong-typed argument gives null and
            // only the type labels below are set.
            m_weapon = data as msg.DWeapon;


            // The two type labels are filled before any data check, so they show even when nothing
            // else can be displayed.
            m_panel.txtSkillType.text = "(" + SysMsgManager.GetMsg(18010) + ")";
            m_panel.txtPowerSkillType.text = "(" + SysMsgManager.GetMsg(18011) + ")";

            if (m_weapon == null)
            {
                return;
            }

            // The basic row is only used as an existence check. Its fields are not read here.
            ConfWeaponBasic confBase = ConfWeaponBasic.Get(m_weapon.sn);
            if (confBase == null)
            {
                return;
            }

            ConfWeaponAdvance nowWeaponAdvance = ConfWeaponAdvance.Get(m_weapon.type, m_weapon.advanceLv);
            if (nowWeaponAdvance == null)
            {
                return;
            }

            ConfWeaponAdvance.ConfWeaponAdvancesub confWeaponAdvancesub =
                WeaponsModel.Instance.GetAdvSub(nowWeaponAdvance, m_weapon.sn);
            if (confWeaponAdvancesub == null)
            {
                return;
            }

            ConfSkill confskill = ConfSkill.Get(confWeaponAdvancesub.skill);
            if (confskill == null)
            {
                GameLog.ElviVo.Error("找不到技能表 sn:{0}", confWeaponAdvancesub.skill);
                return;
            }
            //预置参数
            int level = WeaponsModel.Instance.GetWeaponLv(m_weapon);
            ConfWeaponLevelUp confWeaponLevelUp = ConfWeaponLevelUp.Get(m_weapon.sn, level);
            if (confWeaponLevelUp == null)
            {
                GameLog.ElviVo.Error("找不到兵器升级表 sn:{0},lv:{1}", m_weapon.sn, level);
                return;
            }

            ImageLoader.LoadSpriteAsync(confskill.icon, m_panel.imgSkillIcon, null,false);
            m_panel.txtSkillName.text = confskill.name;
            string text = string.Empty;
            {
                //修正值

                if (confWeaponLevelUp.atkFix > 0)
                {
                    // The fix value is shown only when positive. Otherwise the second format
                    // argument is an empty string.
                    text = "+" + confWeaponLevelUp.atkFix;
                }
            }
            // The skill description is a format string. {0} receives the probability as a
            // percentage and {1} the fix text. The probability is in ten-thousandths, so an
            // atkProb of 2500 gives 2500 × 100 / 10000 = 25, shown as "25%", with integer
            // truncation.
            m_panel.txtSkillDesc.text = string.Format(confskill.desc, (confWeaponLevelUp.atkProb * 100 / 10000) + "%", text);
            m_panel.txtSkill1.text = "(" + SysMsgManager.GetMsg(18010) + ")" + confskill.name;//"普通技能";


            ConfSkill powerSkill = ConfSkill.Get(confWeaponAdvancesub.skillPower);

            ImageLoader.LoadSpriteAsync(powerSkill.icon, m_panel.imgPowerSkillIcon, null,false);
            m_panel.txtPowerSkillName.text = powerSkill.name;

            text = string.Empty;
            {
                //修正值
                if (confWeaponLevelUp.atkPowerFix > 0)
                {
                    text = "+" + confWeaponLevelUp.atkPowerFix;
                }
            }
            // The power description follows the same pattern, using atkPowerInfo as the percentage
            // and atkPowerFix as the bonus.
            m_panel.txtPowerSkillDesc.text = string.Format(powerSkill.desc, (confWeaponLevelUp.atkPowerInfo * 100 / 10000) + "%", text);
            m_panel.txtSkill2.text = "(" + SysMsgManager.GetMsg(18011) + ")" + powerSkill.name;//"强力技能";

            // Asking for level + 1 tells whether a next level exists, and a null result means the
            // weapon is at its top level.
            ConfWeaponLevelUp nextLevelUp = ConfWeaponLevelUp.Get(m_weapon.sn, level + 1);

            // The next-skill block and the next-level label are hidden here whichever branch
            // follows.
            m_panel.goNextSkill.SetActive(false);

            //无下一级时 无下等级相关显示
            m_panel.goTxtNext.gameObject.SetActive(false);

            // The max label shows only when no next-level row exists.
            m_panel.goTxtMax.gameObject.SetActive(nextLevelUp == null);
            if (nextLevelUp != null)
            {
                text = string.Empty;
                {
                    //修正值
                    if (confWeaponLevelUp.atkFix > 0)
                    {
                        text = "+" + nextLevelUp.atkFix;
                    }
                }
                // The next-level descriptions reuse the current skills' templates, filled with the
                // next row's numbers.
                m_panel.txtSkillDesc1.text = string.Format(confskill.desc, (nextLevelUp.atkProb * 100 / 10000) + "%", text);
                text = string.Empty;
                {
                    if (confWeaponLevelUp.atkPowerFix > 0)
                    {
                        text = "+" + nextLevelUp.atkPowerFix;
                    }
                }
                m_panel.txtSkillDesc2.text = string.Format(powerSkill.desc, (nextLevelUp.atkPowerInfo * 100 / 10000) + "%", text);
            }
        }
    }
    /// <summary>
    /// Links this panel to the "WeaponSkillTips" prefab and to WeaponSkillTipsCtrl as its
    /// controller. The PanelTextAttr ids supply the fixed label texts.
    /// </summary>
    [PrefabName("WeaponSkillTips")]
    [PanelCtrlType(typeof(WeaponSkillTipsCtrl))]
    public class WeaponSkillTipsPanel : BasePanel
    {
        #region ExtraUIBind
        public Button m_closeBtn = null;
        public Text txtSkillType = null;
        public Text txtSkillName = null;
        public Text txtSkillDesc = null;
        public Image imgSkillIcon = null;
        public Text txtPowerSkillType = null;
        public Text txtPowerSkillName = null;
        public Text txtPowerSkillDesc = null;
        public Image imgPowerSkillIcon = null;
        public Text txtSkill1 = null;
        public Text txtSkill2 = null;
        public Text txtSkillDesc1 = null;
        public Text txtSkillDesc2 = null;
        [PanelTextAttr(16091)]
        public Text goTxtNext = null;
        [PanelTextAttr(16044)]
        public Text goTxtMax = null;
        public GameObject goNextSkill = null;

        #endregion
        protected override void OnInit()
        {
            base.OnInit();
            var thisCtrl = m_ctrl as WeaponSkillTipsCtrl;
            if (m_closeBtn != null)
            {
                // Closing goes straight to the controller's ClosePanel, with no extra handler.
                m_closeBtn.onClick.AddListener(thisCtrl.ClosePanel);
            }
        }
    }
}

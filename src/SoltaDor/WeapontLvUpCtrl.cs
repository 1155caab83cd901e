/*
 * Shows the result of a successful star-up or advance from the server's SCWeaponAdvLv reply: the
 * weapon's icon, name and star row, plus the two skill descriptions at the weapon's current level.
 * When the reply has a star, the row first shows one star fewer. A star effect then appears on the
 * new slot at 0.52 s, and at 0.8 s ShowRealStars redraws the full count and hides the effect.
 * OnCloseClick ignores clicks in the first 0.3 s after the panel is shown.
 */
using msg;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class WeapontLvUpCtrl : BaseCtrl
    {
        private WeapontLvUpPanel m_panel;
        private float m_showTime;
        private float m_ClickTime = 0.3f;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as WeapontLvUpPanel;
            m_panel.Layer = PanelLayer.AboveWindow;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            msg.SCWeaponAdvLv rsp = data as msg.SCWeaponAdvLv;
            ConfWeaponAdvance adv = ConfWeaponAdvance.Get(rsp.type, rsp.adv);
            ConfWeaponBasic weaponInfo = null;
            ConfWeaponAdvance.ConfWeaponAdvancesub weaponAdv = null;
            // Picks the entry of confWeaponAdvancesub for the player's weapon, or the last entry if
            // none matches; the weapon info and skills shown come from it.
            msg.DWeapon ownWeapon = WeaponsModel.Instance.GetWeapon(rsp.type);
            for (int i = 0; i < adv.confWeaponAdvancesub.Length; i++)
            {
                weaponAdv = adv.confWeaponAdvancesub[i];
                weaponInfo = ConfWeaponBasic.Get(weaponAdv.weaponBasicSn);
                if (ownWeapon != null && weaponAdv.weaponBasicSn == ownWeapon.sn)
                {
                    break;
                }
            }
            ImageLoader.LoadSprite(weaponInfo.icon, m_panel.imgIcon);
            // For example, with rsp.star 4 the row is drawn with 3 stars and starIcon is child 3,
            // the fourth slot, where the effect is placed; rsp.star 0 skips the animation.
            int star = rsp.star;
            if (star > 0)
            {
                star--;
            }
            m_panel.lstStars.UpdateData(CommonUtils.getLstStar(star, adv.starLimit, rsp.adv));
            var starIcon = m_panel.lstStars.GetChild<Transform>(star);
            m_panel.imgStarEffect.gameObject.SetActive(false);

            //显示变化后的
            if (rsp.star > 0)
            {
                // starIcon is captured here and read when the first callback fires.
                ApplicationMgr.Get().ScheduleCallback(0.52f, false, (object _userData) =>
                {
                    m_panel.imgStarEffect.transform.position = starIcon.position;
                    m_panel.imgStarEffect.gameObject.SetActive(true);
                }, null);
                ApplicationMgr.Get().ScheduleCallback(0.8f, false, ShowRealStars, rsp);
            }
            #region 武器的信息

            ImageLoader.LoadSprite("weapondef_" + weaponInfo.attributeType, m_panel.imgType);
            m_panel.txtWeaponName.text = weaponInfo.name;
            // Uses real time, so the close guard ignores Time.timeScale.
            m_showTime = Time.realtimeSinceStartup;
            msg.DWeapon weaponData = WeaponsModel.Instance.GetWeapon(rsp.type);
            m_panel.txtSkillType.text = "(" + SysMsgManager.GetMsg(18010) + ")";
            m_panel.txtPowerSkillType.text = "(" + SysMsgManager.GetMsg(18011) + ")";
            if (weaponAdv == null)
            {
                return;
            }
            // Skill numbers use the player's weapon of this type at its WeaponsModel level, while
            // the skill ids come from the advance entry picked above.
            ConfWeaponLevelUp levelUp = ConfWeaponLevelUp.Get(weaponData.sn,
                    WeaponsModel.Instance.GetWeaponLv(weaponData));
            if (levelUp == null)
            {
                return;
            }
            string sMsg = string.Empty;
            if (levelUp.atkFix > 0)
            {
                sMsg = "+" + levelUp.atkFix;
            }
            ConfSkill skillInfo = ConfSkill.Get(weaponAdv.skill);
            ImageLoader.LoadSpriteAsync(skillInfo.icon, m_panel.imgSkillIcon);
            m_panel.txtSkillName.text = skillInfo.name;
            // atkProb * 100 / 10000 gives the number shown before "%", so 2500 gives "25%". The
            // second placeholder gets "+atkFix" only when it is positive, otherwise an empty
            // string.
            m_panel.txtSkillDesc.text = string.Format(skillInfo.desc, (levelUp.atkProb * 100 / 10000) + "%", sMsg);
            sMsg = string.Empty;
            if (levelUp.atkPowerFix > 0)
            {
                sMsg = "+" + levelUp.atkPowerFix;
            }
            skillInfo = ConfSkill.Get(weaponAdv.skillPower);
            ImageLoader.LoadSpriteAsync(skillInfo.icon, m_panel.imgPowerSkillIcon);
            m_panel.txtPowerSkillName.text = skillInfo.name;
            m_panel.txtPowerSkillDesc.text = string.Format(skillInfo.desc, (levelUp.atkPowerInfo * 100 / 10000) + "%", sMsg);
            #endregion
        }

        private void ShowRealStars(object userData)
        {
            // Ends the animation by hiding the effect and redrawing the row with the reply's full
            // star count.
            m_panel.imgStarEffect.gameObject.SetActive(false);

            msg.SCWeaponAdvLv p = userData as msg.SCWeaponAdvLv;
            ConfWeaponAdvance adv = ConfWeaponAdvance.Get(p.type, p.adv);
            m_panel.lstStars.UpdateData(CommonUtils.getLstStar(p.star, adv.starLimit, p.adv));
        }

        public void OnCloseClick()
        {
            // For example, if the panel is shown at 10.0 s, a click at 10.2 s is ignored and one
            // at 10.4 s closes it.
            if (Time.realtimeSinceStartup - m_showTime < m_ClickTime)
            {//小于0.3秒时不允许点击
                return;
            }
            ClosePanel();
        }
    }
}

/*
 * Drives the weapon star-up window. OnPanelShow reads a msg.DWeapon and the weapon, advance, star,
 * level-up and item tables. It then fills either the next-star view (cost, attribute and skill
 * gains) or, once starLv equals the advance's starLimit, the advance view (unlocked weapons,
 * advance cost). OnMoneyChange and the advance path set m_CanUp, which OnUpStarClick reads to
 * either send a CSWeaponAdvLv request or show a shortage notice. The SCWeaponAdvLv reply lands in
 * OnSCWeaponAdvLv, which opens the result popup, and weapon-update events re-run OnPanelShow with
 * fresh data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class WeaponStarUpCtrl : BaseCtrl
    {
        private WeaponStarUpPanel m_panel;
        private msg.DWeapon m_dWeapon;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as WeaponStarUpPanel;
            m_panel.Layer = PanelLayer.SubWindow;
            // DeInit removes these three handlers with matching arguments, so keep both lists in
            // step.
            MsgHandler.Reg(msg.MsgDef.SCWeaponAdvLv, OnSCWeaponAdvLv);
            Messenger<int>.AddListener(2102, OnWeaponsUpdate);
            Messenger.AddListener(1502, OnMoneyChange);
        }

        /// <summary>
        /// Prices the next star (starLv + 1) against the balance of its cost currency and sets
        /// m_CanUp. While the window is hidden, or when there is no next-star row, it returns early
        /// and m_CanUp keeps its old value. For example, a cost of 500 with a balance of 300 gives
        /// the error colour and sets m_CanUp to false.
        /// </summary>
        private void OnMoneyChange()
        {
            if (!m_panel.Visible)
            {
                return;
            }
            ConfWeaponStar star = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
            if (star == null)
            {
                return;
            }
            long lMoney = CommonUtils.GetMoney((msg.EMoney)star.costItemSn);
            m_panel.txtCost.text = star.costItemNum.ToString();
            if (lMoney < star.costItemNum)
            {
                m_panel.txtCost.color = ColorConst.error;
                m_CanUp = false;
            }
            else
            {
                m_panel.txtCost.color = ColorConst.text;
                m_CanUp = true;
            }
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCWeaponAdvLv, OnSCWeaponAdvLv);
            Messenger<int>.RemoveListener(2102, OnWeaponsUpdate);
            Messenger.RemoveListener(1502, OnMoneyChange);
        }

        /// <summary>
        /// On success, if the new star count equals starLimit and the table has no next advance,
        /// this window closes, as no further advance exists. The result popup opens for every
        /// successful reply and takes the reply as its data.
        /// </summary>
        private void OnSCWeaponAdvLv(object data)
        {
            msg.SCWeaponAdvLv rsp = data as msg.SCWeaponAdvLv;
            if (rsp.result)
            {
                //这里检查一下是否升阶
                ConfWeaponAdvance adv = ConfWeaponAdvance.Get(rsp.type, rsp.adv);
                if (rsp.star == adv.starLimit)
                {
                    //这里检查一下是否升阶
                    ConfWeaponAdvance tAdv = ConfWeaponAdvance.Get(rsp.type, rsp.adv + 1);
                    if (tAdv == null)
                    {
                        ClosePanel();
                    }
                }
                PanelManager.Instance.Open<WeapontLvUpPanel>(rsp);
                //弹一下升级界面
            }
        }

        /// <summary>
        /// Only the weapon type being shown triggers a refresh, and the weapon is reloaded from
        /// WeaponsModel instead of reusing m_dWeapon.
        /// </summary>
        private void OnWeaponsUpdate(int type)
        {
            if (!m_panel.Visible)
            {
                return;
            }
            if (type == m_dWeapon.type)
            {
                OnPanelShow(WeaponsModel.Instance.GetWeapon(type));
            }
        }
        /// <summary>
        /// Set by OnMoneyChange on the star path and forced true on the advance path, where the
        /// advance cost is only coloured.
        /// </summary>
        private bool m_CanUp;
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_dWeapon = data as msg.DWeapon;
            ConfWeaponBasic weaponInfo = ConfWeaponBasic.Get(m_dWeapon.sn);
            if (weaponInfo == null)
            {
                return;
            }
            ImageLoader.LoadSprite(weaponInfo.icon, m_panel.imgIcon);
            m_panel.txtWeaponName.text = weaponInfo.name;
            ConfWeaponAdvance advCfg = ConfWeaponAdvance.Get(m_dWeapon.type, m_dWeapon.advanceLv);
            if (advCfg != null)
            {
                List<ImageListItemData> lstStar = CommonUtils.getLstStar(m_dWeapon.starLv, advCfg.starLimit, m_dWeapon.advanceLv);
                m_panel.lstStars.UpdateData(lstStar);
                // Takes the child at index starLv (for example, starLv 2 picks the third child)
                // and switches on its goItem.
                ImageListItem item = m_panel.lstStars.GetChild<ImageListItem>(m_dWeapon.starLv);
                if (item != null)
                {
                    item.goItem.SetActive(true);
                }
            }
            else
            {
                GameLog.JasonCai.Error("小林表数据填错啦，找不到 ConfWeaponAdvance:{0},{1}", m_dWeapon.sn, m_dWeapon.advanceLv);
                return;
            }

            // The first star row of the current advance supplies the cost item icon and the id
            // used by OpenTip.
            ConfWeaponStar star = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv, 1);
            if (star == null)
            {
                GameLog.JasonCai.Error("小林表数据填错啦，找不到 ConfWeaponStar:{0},{1},{2}", m_dWeapon.sn, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
                return;
            }
            costItenSn = star.costItemSn;
            ConfItem itemInfo = ConfItem.Get(star.costItemSn);
            ImageLoader.LoadSprite(itemInfo.icon, m_panel.imgCost);
            // Exactly one section is active: the advance section once starLv equals starLimit, the
            // star section otherwise.
            m_panel.goStarUp.SetActive(advCfg.starLimit != m_dWeapon.starLv);
            m_panel.goLvUp.SetActive(advCfg.starLimit == m_dWeapon.starLv);
            if (advCfg.starLimit != m_dWeapon.starLv)
            {
                OnMoneyChange();
                ConfWeaponStar cfg = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
                List<AttrAddData> lstData = new List<AttrAddData>();
                for (int i = 0; i < cfg.confWeaponStarsub1.Length; i++)
                {
                    ConfWeaponStar.ConfWeaponStarsub1 p = cfg.confWeaponStarsub1[i];
                    var strs = p.propType;
                    // Each gain is a zero base plus addVal, so the list shows only what the next
                    // star adds.
                    AttrAddData addData = new AttrAddData();
                    addData.prop = new msg.DPropValue();
                    addData.prop.type = UniCore.EnumUtils.Parse<msg.EProp>(strs);
                    addData.prop.value = 0;
                    addData.addVal = p.propValue;
                    lstData.Add(addData);
                }
                m_panel.lstAllAttr.UpdateData(lstData);
                ConfWeaponAdvance.ConfWeaponAdvancesub sRec = WeaponsModel.Instance.GetAdvSub(advCfg, m_dWeapon.sn);
                if (sRec != null)
                {
                    ConfSkill skillInfo = ConfSkill.Get(sRec.skill);
                    ImageLoader.LoadSpriteAsync(skillInfo.icon, m_panel.skillItem.imgType);
                    // Skill gains are the level-up row for the next star's weaponLevel minus the
                    // row one level below. For example, atkFix 120 and 100 show "+20". With no
                    // lower row the full value is shown, and a gain of zero or less hides the
                    // item.
                    ConfWeaponLevelUp levelUp = ConfWeaponLevelUp.Get(m_dWeapon.sn, cfg.weaponLevel);
                    int atkFix = levelUp.atkFix;
                    ConfWeaponLevelUp levelUpOrg = ConfWeaponLevelUp.Get(m_dWeapon.sn, cfg.weaponLevel - 1);
                    if (levelUpOrg != null)
                    {
                        atkFix -= levelUpOrg.atkFix;
                    }
                    m_panel.skillItem.txtVal.text = "+" + atkFix;
                    m_panel.skillItem.gameObject.SetActive(atkFix > 0);
                    skillInfo = ConfSkill.Get(sRec.skillPower);
                    ImageLoader.LoadSpriteAsync(skillInfo.icon, m_panel.powerSkillItem.imgType);
                    atkFix = levelUp.atkPowerFix;
                    if (levelUpOrg != null)
                    {
                        atkFix -= levelUpOrg.atkPowerFix;
                    }
                    m_panel.powerSkillItem.txtVal.text = "+" + atkFix;
                    m_panel.powerSkillItem.gameObject.SetActive(atkFix > 0);
                }
            }
            else
            {
                m_CanUp = true;
                m_panel.curWeaponItem.Init(m_dWeapon.sn);
                // Weapons listed by the next advance fill the unlock list; with no next advance
                // the list keeps its earlier contents.
                ConfWeaponAdvance nextAdvCfg = ConfWeaponAdvance.Get(m_dWeapon.type, m_dWeapon.advanceLv + 1);
                if (nextAdvCfg != null)
                {
                    List<int> lstweapon = new List<int>();

                    for (int i = 0; i < nextAdvCfg.confWeaponAdvancesub.Length; i++)
                    {
                        //解锁神器显示id
                        ConfWeaponAdvance.ConfWeaponAdvancesub p = nextAdvCfg.confWeaponAdvancesub[i];
                        lstweapon.Add(p.weaponBasicSn);
                    }
                    m_panel.lstUnlockWeapons.UpdateData(lstweapon);
                }

                // advCost[0] is split as "id;amount": "3;200" gives currency 3 and amount 200,
                // shown as balance/200. int.Parse throws on a malformed entry.
                var strs = advCfg.advCost[0];
                string[] arrCost = strs.Split(';');
                int id = int.Parse(arrCost[0]);
                int num = int.Parse(arrCost[1]);
                long lMoney = CommonUtils.GetMoney((msg.EMoney)id);
                m_panel.txtLvUpCost.text = lMoney + "/" + num;
                if (lMoney < num)
                {
                    m_panel.txtLvUpCost.color = ColorConst.error;
                }
                else
                {
                    m_panel.txtLvUpCost.color = ColorConst.text;
                }
                ConfItem lvUpItemInfo = ConfItem.Get(id);
                ImageLoader.LoadSpriteAsync(lvUpItemInfo.icon, m_panel.imgLvUpCost);
            }
        }

        public void OnUpStarClick()
        {
            // The guide step advances before any check, so it moves on even when no request is
            // sent.
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(13, 2);
            }
                
            if (m_CanUp)
            {
                msg.DCloakInfo user = MedalModel.Instance.CloakInfo;
                ConfCloakSection confSection = ConfCloakSection.Get(user.sn, user.section);
                if (confSection == null)
                {
                    GameLog.JasonCai.Error("找不到披风进阶表：{0},{1}", user.sn, user.section);
                    return;
                }
                // The cloak section caps weapon progress. With a cap of advance 3 star 5, weapons
                // at 3/5 or 4/1 are stopped with a tip, while 3/4 and 2/9 go on.
                if (m_dWeapon.advanceLv > confSection.weaponAdv || (m_dWeapon.advanceLv == confSection.weaponAdv && m_dWeapon.starLv >= confSection.weaponStar))
                {
                    MedalModel.Instance.ShowNextWeaponStarTips();
                    return;
                }
                bool isNextAdv = false;
                // A request needs either a next star in this advance or a first star in the next
                // advance. The request itself carries only the type, and its reply returns through
                // OnSCWeaponAdvLv.
                ConfWeaponStar advCfg = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
                if (isNextAdv = advCfg == null)
                {
                    advCfg = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv + 1, 1);
                }
                if (advCfg == null)
                {
                    PopupManager.ShowTips(16501);
                    return;
                }
                msg.CSWeaponAdvLv req = new msg.CSWeaponAdvLv();
                req.type = m_dWeapon.type;
                ConnectAPI.QueuePacket(req);
            }
            else
            {
                // m_CanUp being false means the star cost was short when last priced; the notice
                // uses the next star's cost item.
                ConfWeaponStar star = ConfWeaponStar.Get(m_dWeapon.type, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
                if (star == null)
                {
                    GameLog.JasonCai.Error("小林表数据填错啦，找不到 ConfWeaponStar:{0},{1},{2}", m_dWeapon.type, m_dWeapon.advanceLv, m_dWeapon.starLv + 1);
                    return;
                }
                CommonUtils.ShowMoneyNotEnough(star.costItemSn);
            }
        }

        /// <summary>
        /// Set by OnPanelShow, and zero until the window has been shown once.
        /// </summary>
        int costItenSn;
        public void OpenTip()
        {
            PanelManager.Instance.Open<ResourceGetPanel>(costItenSn);
        }
    }
}

/*
 * Drives the two-weapon screen. On show, it fills both weapon slots from WeaponsModel's list, then
 * shows the selected weapon's details: stats, stars, 3D model, two skills, the star-up or advance
 * cost and the sagecraft cost. The selection lives in m_curIdx. The slot buttons switch it between
 * 0 and 1, and every refresh and button handler uses it to index the list. Messenger listeners
 * added in Init and removed in DeInit re-run the same two refresh steps, but only while the panel
 * is visible.
 */
using msg;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class WeaponCtrl : BaseCtrl
    {
        /// <summary>
        /// Set in Init by casting Panel; every handler and refresh reads widgets through it.
        /// </summary>
        WeaponPanel m_panel;

        /// <summary>
        /// Reused by LoadShowEntity across weapon switches; released and nulled in OnPanelHide so
        /// the next show builds a new one.
        /// </summary>
        ShowEntity m_showEntity;//武器
        /// <summary>
        /// Looked up from the scene once and cached; if the lookup fails it stays null and is
        /// retried on the next model load.
        /// </summary>
        Transform m_positionInfoTrans;//摆放武器的挂点
        /// <summary>
        /// Fetched from WeaponsModel on every access, not cached, so each read sees the model's
        /// current list, including each loop iteration below.
        /// </summary>
        List<DWeapon> m_allWeapons
        {
            get
            {
                return WeaponsModel.Instance.AllWeapons();
            }
        }
        /// <summary>
        /// Reset to 0 here and on every show, so reopening the panel always selects the first slot.
        /// </summary>
        int m_curIdx;//武器下标，多少级的武器，取值为0,1
        public override void Init()
        {
            base.Init();
            m_panel = this.Panel as WeaponPanel;
            // The same method groups are removed in DeInit; both sides must stay in step or
            // handlers keep firing after teardown.
            Messenger<int>.AddListener(EMessengerType.OnWeaponsUpdate, OnWeaponsUpdate);
            Messenger.AddListener(EMessengerType.OnGoldChanged, OnMoneyChange);
            Messenger.AddListener(EMessengerType.OnDiamondChanged, OnMoneyChange);
            m_curIdx = 0;
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<int>.RemoveListener(EMessengerType.OnWeaponsUpdate, OnWeaponsUpdate);
            Messenger.RemoveListener(EMessengerType.OnGoldChanged, OnMoneyChange);
            Messenger.RemoveListener(EMessengerType.OnDiamondChanged, OnMoneyChange);
        }

        void OnMoneyChange()
        {
            // Refreshing a hidden panel is skipped; OnPanelShow rebuilds everything on the next
            // open.
            if (!m_panel.Visible)
            {
                return;
            }
            SetWeaponsData();
            SetWeaponInfo();
        }

        void OnWeaponsUpdate(int type)
        {
            if (!m_panel.Visible)
            {
                return;
            }
            // Only an update whose type matches the selected weapon's type redraws the panel.
            DWeapon temp = m_allWeapons[m_curIdx];
            if (temp.type != type)//没有升级到自己选中的武器
            {
                return;
            }
            SetWeaponsData();
            SetWeaponInfo();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_curIdx = 0;
            m_panel.txtSkillType.text = "(" + SysMsgManager.GetMsg(18010) + ")";
            m_panel.txtPowerSkillType.text = "(" + SysMsgManager.GetMsg(18011) + ")";
            // These starting scales match the 0.9 and 0.7 targets tweened by the slot click
            // handlers, with slot 1 enlarged because m_curIdx was just reset to 0.
            m_panel.btnWeapon1.transform.localScale = new UnityEngine.Vector3(0.9f, 0.9f, 1f);
            m_panel.btnWeapon2.transform.localScale = new UnityEngine.Vector3(0.7f, 0.7f, 1f);
            SetWeaponsData();
            SetWeaponInfo();
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            if (m_showEntity != null)
            {
                // DeInit runs before nulling, so LoadShowEntity creates a fresh entity on the next
                // show.
                m_showEntity.DeInit();
                m_showEntity = null;
            }
        }

        /// <summary>
        /// 武器科技树界面
        /// </summary>
        public void OnWeaponTreeClick()
        {
            Singleton<PanelManager>.Instance.Open<WeaponTreePanel>();
        }

        /// <summary>
        /// 设置武器数据
        /// 武器经验在上一步服务器已经进行处理
        /// </summary>
        void SetWeaponsData()
        {
            // Index 0 fills the first slot's widgets and every other index fills the second
            // slot's, so the screen expects exactly two weapons.
            for (int i = 0; i < m_allWeapons.Count; i++)
            {
                DWeapon dWeapon = m_allWeapons[i];
                ConfWeaponBasic confWeaponBasic = ConfWeaponBasic.Get(dWeapon.sn);
                Image imgIcon = null;
                Image imgType = null;
                Image weaponRed = null;
                Text txtName = null;
                Image imgQuality = null;
                if (i == 0)//冷武器
                {
                    imgIcon = m_panel.imgWeapon1Icon;
                    txtName = m_panel.txtWeapon1Name;
                    imgType = m_panel.imgWeapon1Type;
                    weaponRed = m_panel.imgWeapon1Red;
                    imgQuality = m_panel.imgWeapon1Quality;
                }
                else
                {
                    imgIcon = m_panel.imgWeapon2Icon;
                    txtName = m_panel.txtWeapon2Name;
                    imgType = m_panel.imgWeapon2Type;
                    weaponRed = m_panel.imgWeapon2Red;
                    imgQuality = m_panel.imgWeapon2Quality;
                }
                // Sprite names are built from config values; for example, quality 3 gives
                // "ui_weapon_icon_grace003".
                ImageLoader.LoadSpriteAsync("ui_weapon_icon_grace00" + confWeaponBasic.quality, imgQuality);
                ImageLoader.LoadSpriteAsync(confWeaponBasic.icon, imgIcon);
                ImageLoader.LoadSpriteAsync("weapondef_" + confWeaponBasic.attributeType, imgType);
                txtName.text = confWeaponBasic.name;
                //小红点
                weaponRed.gameObject.SetActive(WeaponsModel.Instance.IsWeaponRed(dWeapon.type));
            }
        }

        /// <summary>
        /// 设置武器选中后的详情
        /// </summary>
        void SetWeaponInfo()
        {
            // Requires the list to hold at least m_curIdx + 1 entries, or the indexer throws.
            DWeapon weapon = m_allWeapons[m_curIdx];//取第几把武器， 旧值
            m_panel.goWeapon1Selected.SetActive(m_curIdx == 0);
            m_panel.goWeapon2Selected.SetActive(m_curIdx == 1);
            m_panel.lstAttrs.UpdateData(weapon.allProp);
            ConfWeaponBasic confWeaponBasic = ConfWeaponBasic.Get(weapon.sn);
            LoadShowEntity(confWeaponBasic.assetSn);
            m_panel.txtDesc.text = confWeaponBasic.desc;//加载武器描述

            ConfWeaponAdvance confWeaponAdvance = ConfWeaponAdvance.Get(weapon.type, weapon.advanceLv);

            // Both red dots are set before the config checks below, so they update even when a
            // later lookup fails.
            m_panel.imgWeaponStarUpRed.gameObject.SetActive(WeaponsModel.Instance.IsWeaponCanUpStar(weapon.type));
            m_panel.imgWeaponSageRed.gameObject.SetActive(WeaponsModel.Instance.IsWeaponCanSagecraft(weapon.type));

            // Returning here leaves stats, model and description updated, but stars, skills and
            // costs still show the previously drawn values.
            if (confWeaponAdvance == null)
            {
                GameLog.JasonCai.Error("小明表数据填错啦，找不到 ConfWeaponAdvance:{0},{1}", weapon.sn, weapon.advanceLv);
                return;
            }
            else
            {
                // Stars come from the current star level, this advance level's star cap and the
                // advance level itself.
                List<ImageListItemData> lstStar = CommonUtils.getLstStar(weapon.starLv, confWeaponAdvance.starLimit, weapon.advanceLv);
                m_panel.lstStars.UpdateData(lstStar);
            }

            // Each early return below likewise leaves the remaining widgets showing their previous
            // contents.
            ConfWeaponAdvance.ConfWeaponAdvancesub sub = WeaponsModel.Instance.GetAdvSub(confWeaponAdvance, weapon.sn);
            if (sub == null)
            {
                return;
            }
            ConfWeaponSagecraft confWeaponSagecraft = ConfWeaponSagecraft.Get(weapon.type, weapon.sagecraftLv);
            if (confWeaponSagecraft == null)
            {
                return;
            }
            // The level-up row is keyed by sn and by the level that WeaponsModel computes for this
            // weapon.
            ConfWeaponLevelUp confWeaponLevelUp = ConfWeaponLevelUp.Get(weapon.sn, WeaponsModel.Instance.GetWeaponLv(weapon));
            if(confWeaponLevelUp == null)
            {
                return;
            }
            // The message id is offset by the sagecraft level; for example, level 2 reads message
            // 16402, followed by "Lv.2".
            m_panel.txtSagecraftLv.text = SysMsgManager.GetMsg(weapon.sagecraftLv + 16400) + "Lv." + weapon.sagecraftLv;
            ConfSkill confSkill = ConfSkill.Get(sub.skill);//绑定技能的文本，图标
            ImageLoader.LoadSpriteAsync(confSkill.icon, m_panel.imgSkillIcon);

            // The bonus text is filled only for a positive fix; otherwise it stays empty, so the
            // second format argument shows nothing.
            string strVal = string.Empty;
            if (confWeaponLevelUp.atkFix > 0)
            {
                strVal = "+" + confWeaponLevelUp.atkFix;
            }
            m_panel.txtSkillName.text = confSkill.name;
            // The skill description is a format string taking the chance as {0} and the bonus as
            // {1}; for example, atkProb 2500 gives 2500 * 100 / 10000 = 25, shown as "25%".
            m_panel.txtSkillDesc.text = string.Format(confSkill.desc, confWeaponLevelUp.atkProb * 100 / 10000 + "%", strVal);

            ConfSkill confPowerSkill = ConfSkill.Get(sub.skillPower);
            ImageLoader.LoadSpriteAsync(confPowerSkill.icon, m_panel.imgPowerSkillIcon);
            m_panel.txtPowerSkillName.text = confPowerSkill.name;
            // Cleared again so the normal skill's bonus text does not carry into the power skill's
            // description.
            strVal = string.Empty;
            if (confWeaponLevelUp.atkPowerFix > 0)
            {
                strVal = "+" + confWeaponLevelUp.atkPowerFix;
            }
            m_panel.txtPowerSkillDesc.text = string.Format(confPowerSkill.desc, confWeaponLevelUp.atkPowerInfo * 100 / 10000 + "%", strVal);

            //升星消耗
            if (weapon.starLv >= confWeaponAdvance.starLimit)//如果到达标准星，就要升阶
            {
                // At or above the star cap, the button switches to the advance action and its cost
                // comes from the first advCost entry only.
                m_panel.txtStarUp.text = SysMsgManager.GetMsg(16068);
                if (confWeaponAdvance.advCost.Length > 0)
                {
                    // The entry is "id;count". For example, "5;200" gives costId 5 and costValue
                    // 200. int.Parse throws on a non-numeric part, and a string without ';' throws
                    // when index 1 is read.
                    string costInfo = confWeaponAdvance.advCost[0];
                    string[] tempStrs = costInfo.Split(';');
                    int costId = int.Parse(tempStrs[0]);
                    int costValue = int.Parse(tempStrs[1]);
                    m_panel.starUpCost.moneyType = (EMoney)costId;
                    m_panel.starUpCost.Reset();
                    long moneyValue = CommonUtils.GetMoney((EMoney)costId);
                    // Shown as owned/required, for example "150/200".
                    m_panel.txtStarUpCost.text = moneyValue + "/" + costValue;

                    // The comparison is strict: owning exactly the required amount shows the
                    // normal colour.
                    if (CommonUtils.GetMoney((EMoney)costId) < costValue)
                    {
                        m_panel.txtStarUpCost.color = ColorConst.error;
                    }
                    else
                    {
                        m_panel.txtStarUpCost.color = ColorConst.text;
                    }
                    ConfItem confItem = ConfItem.Get(costId);
                    ImageLoader.LoadSpriteAsync(confItem.icon, m_panel.imgStarUpCost);
                }
                else
                {
                    GameLog.JasonCai.Error("小明武器进阶表没填消耗道具数据!!!");
                }
            }
            else //武器升档消耗
            {
                // Looks up the row for the next star. If it is missing, the method returns with
                // the star-up and sagecraft cost widgets left unchanged.
                ConfWeaponStar confWeaponStar = ConfWeaponStar.Get(weapon.type, weapon.advanceLv,weapon.starLv+1);
                if (confWeaponStar == null)
                {
                    return;
                }
                m_panel.txtStarUp.text = SysMsgManager.GetMsg(16067);
                m_panel.starUpCost.moneyType = (EMoney)confWeaponStar.costItemSn;
                m_panel.starUpCost.Reset();
                long moneyVal = CommonUtils.GetMoney((EMoney)confWeaponStar.costItemSn);
                m_panel.txtStarUpCost.text = moneyVal + "/" + confWeaponStar.costItemNum;
                if (CommonUtils.GetMoney((EMoney)confWeaponStar.costItemSn) < confWeaponStar.costItemNum)
                {
                    m_panel.txtStarUpCost.color = ColorConst.error;
                }
                else
                {
                    m_panel.txtStarUpCost.color = ColorConst.text;
                }
                ConfItem confItem = ConfItem.Get(confWeaponStar.costItemSn);
                ImageLoader.LoadSpriteAsync(confItem.icon, m_panel.imgStarUpCost);
            }
            //赛克锐图
            m_panel.sagecraftCost.moneyType = (EMoney)confWeaponSagecraft.costItemSn;
            // Unlike the star-up cost, only the required count is shown, not owned/required; the
            // colour still reflects whether enough is owned.
            m_panel.sagecraftCost.Reset();
            m_panel.txtSagecraftCost.text = confWeaponSagecraft.costItemNum.ToString();
            if (CommonUtils.GetMoney((EMoney)confWeaponSagecraft.costItemSn) < confWeaponSagecraft.costItemNum)
            {
                m_panel.txtSagecraftCost.color = ColorConst.error;
            }
            else
            {
                m_panel.txtSagecraftCost.color = ColorConst.text;
            }
            ConfItem confItem1 = ConfItem.Get(confWeaponSagecraft.costItemSn);
            ImageLoader.LoadSpriteAsync(confItem1.icon, m_panel.imgSagecraftCost);
        }

        public void OnSagecraftClick()
        {
            // The guide step advances before the unlock check, so it fires even when the feature
            // is locked.
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(18, 2);
            }
            if (PlayerModel.Instance.HasFun(EMod.ModWeaponSagecraft))
            {
                Singleton<PanelManager>.Instance.Open<WeaponSagecraftPanel>(m_allWeapons[m_curIdx]);
            }
            else
            {
                PlayerModel.Instance.ShowFunDesc(EMod.ModWeaponSagecraft);
            }
        }

        public void OnStarUpClick()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(13, 1);
            }
            if (PlayerModel.Instance.HasFun(EMod.ModWeaponStar))
            {
                DWeapon dWeapon = m_allWeapons[m_curIdx];
                ConfWeaponAdvance confWeaponAdvance = ConfWeaponAdvance.Get(dWeapon.type, dWeapon.advanceLv);
                // Exactly at the star cap, a missing next advance row means the weapon cannot
                // advance further, so a tip is shown instead of opening the star-up panel.
                if (dWeapon.starLv == confWeaponAdvance.starLimit)//如果到达标准星，就要升阶
                {
                    ConfWeaponAdvance confWeaponAdvance2 = ConfWeaponAdvance.Get(dWeapon.type, dWeapon.advanceLv + 1);
                    if (confWeaponAdvance2 == null)
                    {
                        PopupManager.ShowTips(16501);
                        return;
                    }
                }

                Singleton<PanelManager>.Instance.Open<WeaponStarUpPanel>(dWeapon);
            }
            else
            {
                PlayerModel.Instance.ShowFunDesc(EMod.ModWeaponStar);
            }
        }

        public void OnWeapon2Click()
        {
            if (Singleton<GuideManager>.Instance.isInGuide)
            {
                Singleton<GuideManager>.Instance.PlayNext(18, 1);
            }
            // The guide step above still fires on a repeated click of the already-selected slot.
            if (m_curIdx == 1)
            {
                return;
            }
            m_curIdx = 1;
            SetWeaponInfo();
            // The 0.3-second tweens swap which slot is enlarged, mirroring the scales set in
            // OnPanelShow.
            m_panel.btnWeapon2.transform.DOScale(0.9f, 0.3f);
            m_panel.btnWeapon1.transform.DOScale(0.7f, 0.3f);
        }

        public void OnWeapon1Click()
        {
            if (m_curIdx == 0)
            {
                return;
            }
            m_curIdx = 0;
            SetWeaponInfo();
            m_panel.btnWeapon1.transform.DOScale(0.9f, 0.3f);
            m_panel.btnWeapon2.transform.DOScale(0.7f, 0.3f);
        }

        /// <summary>
        /// 载入显示实体
        /// </summary>
        private void LoadShowEntity(int modelSn)
        {
            //获取脚本挂点  
            if (m_positionInfoTrans == null)
            {
                // Resolved from the panel's scene by name; the model is placed under this anchor,
                // which is null if the component is absent.
                PlayerPositionInfo info = SceneModule.Instance.GetSceneComponent<PlayerPositionInfo>(m_panel.SceneName);//需要再.prefab加PlayerPositionInfo
                if (info != null)
                {
                    m_positionInfoTrans = info.transform;
                }
            }
            // The first load creates the entity; later loads reset its rotation and re-Init it
            // with the new model.
            if (m_showEntity == null)
            {
                m_showEntity = new ShowEntity();
            }
            else
            {
                m_showEntity.ResetRotation();
            }
            // Once the model object is loaded, it is handed to the drag-rotate component so the
            // player can spin it.
            m_showEntity.Init(modelSn, m_positionInfoTrans, (GameObject go) =>
            {
                m_panel.m_rotate.model = go;
            });
        }

        public override void OnUISceneShow(bool visible)
        {
            base.OnUISceneShow(visible);
            if (m_showEntity != null)
            {
                // Keeps the 3D model's visibility in step with the UI scene's.
                m_showEntity.Visible = visible;
            }
        }
    }
}

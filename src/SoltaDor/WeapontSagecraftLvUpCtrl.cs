/*
 * Controller for the popup shown after a weapon sagecraft level-up. It expects an
 * SCWeaponSagecraftAddLv as show data. It shows the weapon icon, a level name and number, and one
 * entry for each property whose configured value rose from the previous level to the new one. The
 * current weapon's advance sub must exist, or the panel is left unfilled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using msg;
using UniCore;

namespace SoltaDor
{
    public class WeapontSagecraftLvUpCtrl : BaseCtrl
    {
        WeapontSagecraftLvUpPanel m_panel;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as WeapontSagecraftLvUpPanel;
            // SecWindow puts this popup on the secondary window layer.
            m_panel.Layer = PanelLayer.SecWindow;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // A missing or wrongly typed data object leaves msg null, and the next line throws.
            SCWeaponSagecraftAddLv msg = data as SCWeaponSagecraftAddLv;
            var w = WeaponsModel.Instance.GetWeapon(msg.type);

            var cfgWeapon = ConfWeaponBasic.Get(w.sn);
            ImageLoader.LoadSpriteAsync(cfgWeapon.icon, m_panel.imgIcon);

            var confWeaponAdvance = ConfWeaponAdvance.Get(w.type, w.advanceLv);
            var confAdvanceSubSn = WeaponsModel.Instance.GetAdvSub(confWeaponAdvance, w.sn);
            if (confAdvanceSubSn == null)
            {
                // The icon is already loaded at this point, but the texts and list stay as they
                // were from the last show.
                return;
            }
            ConfWeaponSagecraft confCS1 = ConfWeaponSagecraft.Get(msg.type, msg.level);
            ConfWeaponSagecraft confCS0 = null;
            // Level 1 has no previous level, so each property's gain equals its full configured
            // value.
            if (msg.level > 1)
            {
                confCS0 = ConfWeaponSagecraft.Get(msg.type, msg.level - 1);
            }

            // The name message id is offset by level, so level 3 reads message 16403.
            m_panel.txtName.text = SysMsgManager.GetMsg(16400 + msg.level);
            m_panel.txtLv.text = "Lv." + msg.level;

            List<AttrAddData> lstAttrAddData = new List<AttrAddData>();
            for (int i = 0; i < confCS1.confWeaponSagecraftsub.Length; i++)
            {
                var cfgSagecraftsub = confCS1.confWeaponSagecraftsub[i];
                string strType = cfgSagecraftsub.propType;
                var aad = new AttrAddData();
                aad.prop = new DPropValue();
                aad.prop.type = UniCore.EnumUtils.Parse<EProp>(strType);
                aad.prop.value = 0;
                aad.addVal = cfgSagecraftsub.propValue;
                if (confCS0 != null)
                {
                    for (int j = 0; j < confCS0.confWeaponSagecraftsub.Length; j++)
                    {
                        var cfgSagecraftsub0 = confCS0.confWeaponSagecraftsub[j];
                        // Properties are matched by type string. If the previous level lacks this
                        // type, the full new value is kept.
                        if (cfgSagecraftsub0.propType == strType)
                        {
                            aad.addVal = cfgSagecraftsub.propValue - cfgSagecraftsub0.propValue;
                            break;
                        }
                    }
                }

                // Only increases are listed. For example, 120 against a previous 100 gives +20,
                // while an unchanged value gives 0 and is dropped.
                if (aad.addVal > 0)
                {
                    lstAttrAddData.Add(aad);
                }
            }

            m_panel.lstAllAttr.UpdateData(lstAttrAddData);
        }
    }
}

/*
 * List item for one weapon sn in the tree. UpdateData loads the icon, quality frame and type
 * sprites and the name. It marks the item selected when the player's weapon of the same attribute
 * type has this sn, and tints the item blue for weapons that IsLaterWeapons reports or white
 * otherwise. A click builds a DWeapon preview at the first advance level whose subs contain this
 * sn, and opens WeaponSkillTipsPanel with it.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;
using UniCore;

namespace SoltaDor
{
    public class WeaponTreeItem : UIListItem
    {
        public Image imgIcon;
        public Image imgType;
        public Image imgQuality;
        public Text txtName;
        public GameObject goLine;
        public GameObject goSelected;
        public Button btnItem;
        public Image imgLine;
        ConfWeaponBasic m_cfgWeapon;

        public override void UpdateData(object data)
        {
            // The list must supply a boxed int weapon sn. Any other type throws on the cast.
            int weaponSn = (int)data;
            m_cfgWeapon = ConfWeaponBasic.Get(weaponSn);
            ImageLoader.LoadSpriteAsync(m_cfgWeapon.icon, imgIcon);
            // Sprite names are built from config values, so quality 3 loads
            // "ui_weapon_icon_grace003".
            ImageLoader.LoadSpriteAsync("ui_weapon_icon_grace00" + m_cfgWeapon.quality, imgQuality);
            ImageLoader.LoadSpriteAsync("weapondef_" + m_cfgWeapon.attributeType, imgType);
            txtName.text = m_cfgWeapon.name;
            var weapon = WeaponsModel.Instance.GetWeapon(m_cfgWeapon.attributeType);
            if (weapon == null)
            {
                GameLog.JasonCai.Error("DevD武器表配错护甲类型!!!:WeaponSn:" + m_cfgWeapon.sn + "attrType:" + m_cfgWeapon.attributeType);
                // Returning here skips binding the click listener, so this item does not respond
                // to clicks.
                return;
            }
            goSelected.SetActive(weapon.sn == weaponSn);

            // Items are reused across UpdateData calls, and removing first keeps exactly one
            // OnItemClick bound.
            btnItem.onClick.RemoveListener(OnItemClick);
            btnItem.onClick.AddListener(OnItemClick);
            if (WeaponsModel.Instance.IsLaterWeapons(m_cfgWeapon.attributeType, weaponSn))
            {
                var textColor = imgIcon.color = imgQuality.color = imgType.color = imgLine.color = Color.blue;
            }
            else
            {
                // The line colour is RGB (253, 228, 123) scaled into the 0 to 1 range.
                imgLine.color = new Color(253f / 255f, 228f / 255f, 123f / 255f);
                var textColor = imgIcon.color = imgQuality.color = imgType.color = Color.white;
            }
        }

        void OnItemClick()
        {
            DWeapon w = new DWeapon();
            w.type = m_cfgWeapon.attributeType;
            w.sn = m_cfgWeapon.sn;
            w.quality = m_cfgWeapon.quality;
            w.type = m_cfgWeapon.attributeType;
            var weapon = WeaponsModel.Instance.GetWeapon(w.type);
            int advLv = 1;
            // Postfix increment makes the first lookup use level 1, then 2, and so on. If no level
            // holds this sn, advanceLv keeps its default and starLv is not set.
            var confWeaponAdvance = ConfWeaponAdvance.Get(w.type, advLv++);
            while (confWeaponAdvance != null)
            {
                var sub = WeaponsModel.Instance.GetAdvSub(confWeaponAdvance, w.sn);
                if (sub != null)
                {
                    w.advanceLv = confWeaponAdvance.advLv;
                    w.starLv = 1;
                    break;
                }

                confWeaponAdvance = ConfWeaponAdvance.Get(w.type, advLv++);
            }
            // The sagecraft level comes from the player's current weapon of this type, not from
            // the previewed sn.
            w.sagecraftLv = weapon.sagecraftLv;
            PanelManager.Instance.Open<WeaponSkillTipsPanel>(w);
        }
    }
}

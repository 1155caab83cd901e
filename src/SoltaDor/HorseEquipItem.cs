/*
 * Renders one slot of a horse equipment list and routes its clicks. UpdateData takes a
 * HorseEquipItemData and draws it either as a slot on a horse (locked, empty or filled) or as a
 * selectable item row. ShowByItem draws a bare package item without any HorseEquipItemData. The
 * stored show type decides what OnItemClick does: package items open an item tip or equipment tip
 * panel, and horse slots open the equipment tips, an unlock hint or the equipment picker.
 * HasBetterEquip compares the slot's current item quality with the equipment the model holds, and
 * its result drives the up, add and goRed markers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Which fields are read depends on ShowType: HorseEquip reads item, horse and point, Selected
    /// reads dItem, and hasBetter is filled in on click just before the tips panel opens.
    /// </summary>
    public class HorseEquipItemData
    {
        public DHorseEquip item;
        public DItem dItem;
        public DHorse horse;
        public bool hasBetter;
        /// <summary>
        /// Slot index: it is compared with horse.unlockPosMax to decide whether the slot is locked,
        /// and matched against an item's horseEquipPart in HasBetterEquip.
        /// </summary>
        public int point;
        public HorseEquipShowType ShowType;
    }

    public class HorseEquipItem : UIListItem
    {
        public Image imgIcon;
        public Image imglock;
        public Image imgAdd;
        public Image imgUp;
        public Image imgQuality;
        public Text txtCanEquip;
        public Text txtName;
        public Text txtNum;
        public Button btnItem;
        public Toggle tglSelected;
        public GameObject goRed;
        /// <summary>
        /// Set only by ShowByItem; UpdateData never touches it, so Packages-mode clicks use the
        /// item last passed to ShowByItem.
        /// </summary>
        private DItem m_dItem = null;
        public HorseEquipItemData m_Data;
        /// <summary>
        /// Written by both UpdateData and ShowByItem, so whichever ran last decides how clicks are
        /// handled.
        /// </summary>
        private HorseEquipShowType m_ShowType;


        public override void UpdateData(object data)
        {            
            m_Data = (HorseEquipItemData)data;
            m_ShowType = m_Data.ShowType;
            if (goRed != null)
            {
                // Hidden up front so the Selected path, which never sets it, leaves it off.
                goRed.SetActive(false);                
            }
            if (m_ShowType == HorseEquipShowType.HorseEquip)
            {
                imgAdd.gameObject.SetActive(false);
                imgUp.gameObject.SetActive(false);
                // A slot is locked when point exceeds unlockPosMax. With unlockPosMax 3, points 1
                // to 3 show the icon, while point 4 shows the lock and the plain background.
                imglock.gameObject.SetActive(m_Data.point > m_Data.horse.unlockPosMax);
                if (m_Data.point > m_Data.horse.unlockPosMax)
                {
                    ImageLoader.LoadSprite("icon_dragon_bg", imgQuality);
                }
                imgIcon.gameObject.SetActive(m_Data.point <= m_Data.horse.unlockPosMax);
                if (goRed != null)
                {
                    // Lit only when no higher-quality equipment fits this slot and the model
                    // reports the current item can be upgraded.
                    goRed.SetActive(!HasBetterEquip() && HorseModel.Instance.IsHorseEquipCanUp(m_Data.horse.horseSn,m_Data.item));
                }
                txtCanEquip.text = string.Empty;
                if (m_Data.item != null)
                {
                    imgIcon.color = Color.white;
                }
                else
                {
                    // Empty slots get a tinted icon; the sprite loaded further down comes from the
                    // item configured for the slot.
                    imgIcon.color = Color.blue;
                }
                if (m_Data.item != null)
                {
                    var confItem = ConfItem.Get(m_Data.item.itemSn);
                    if (confItem != null)
                    {
                        // The frame sprite name is built by appending the quality number, so
                        // quality 3 gives icon_dragon_bg003.
                        ImageLoader.LoadSprite("icon_dragon_bg00" + confItem.quality, imgQuality);
                        ImageLoader.LoadSprite(confItem.icon, imgIcon);
                    }
                    imgUp.gameObject.SetActive(HasBetterEquip());
                    // A positive enhance level shows as, for example, +5; level 0 leaves the text
                    // empty.
                    if(m_Data.item.level > 0)
                    {
                        txtCanEquip.text = "+" + m_Data.item.level;
                    }
                }
                else
                {
                    // Empty locked slots keep only the lock and the plain background set above.
                    if (m_Data.point <= m_Data.horse.unlockPosMax)
                    {
                        // An unlocked empty slot shows the icon of the item configured for this
                        // horse and point.
                        var confHorseEquip = ConfHorseEquip.Get(m_Data.horse.horseSn, m_Data.point);
                        var cfgItem = ConfItem.Get(confHorseEquip.itemSn);
                        if (cfgItem != null)
                        {
                            ImageLoader.LoadSprite(cfgItem.icon, imgIcon);
                        }
                        ImageLoader.LoadSprite("icon_dragon_bg", imgQuality);

                        // On an empty slot the add marker appears only when some owned equipment
                        // fits it.
                        imgAdd.gameObject.SetActive(HasBetterEquip());
                    }
                }
            }
            else if (m_ShowType == HorseEquipShowType.Selected)
            {
                var cfgItem = ConfItem.Get(m_Data.dItem.itemSn);
                ImageLoader.LoadSprite("icon_dragon_bg00" + cfgItem.quality, imgQuality);
                ImageLoader.LoadSprite(cfgItem.icon, imgIcon);
                
                txtName.text = cfgItem.name;
                txtNum.text = m_Data.dItem.num.ToString();
                
                // The toggle is reset on every redraw, so an earlier selection is not carried
                // over.
                tglSelected.isOn = false;
            }
        }

        /// <summary>
        /// Returns true as soon as any equipment from GetAllEquips matches the horse's element,
        /// targets this slot's point, stays within equipQualityLimit and has a higher quality than
        /// the current item. An empty slot counts as quality 0, so any fitting item qualifies. With
        /// current quality 2 and limit 4, a quality 5 candidate is skipped, while a quality 3
        /// candidate returns true.
        /// </summary>
        private bool HasBetterEquip()
        {
            var quality = 0;
            if (m_Data.item != null)
            {
               var confItem = ConfItem.Get(m_Data.item.itemSn);
               if (confItem != null)
               {
                   quality = confItem.quality;
               }
            }

            var equips = HorseModel.Instance.GetAllEquips();

            var cfgHorse = ConfHorse.Get(m_Data.horse.horseSn);
            for (int i = 0; i < equips.Count; i++)
            {
                var item = equips[i];
                var cfg = ConfItem.Get(item.itemSn);
                // Items above the horse's quality limit are ignored even when they would otherwise
                // count as better.
                if (cfg.quality > cfgHorse.equipQualityLimit)
                    continue;
                if (cfg.element == cfgHorse.elementType && cfg.horseEquipPart == m_Data.point && cfg.quality > quality)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One listener is added here; OnItemClick then branches on the show type at click time.
        /// </summary>
        public override void RegisterEvent()
        {
            base.RegisterEvent();

            if (btnItem != null)
            {
                btnItem.onClick.AddListener(OnItemClick);
            }
        }

        /// <summary>
        /// Switches to Packages mode without using m_Data. A null item hides the icon and frame and
        /// leaves the count empty.
        /// </summary>
        public void ShowByItem(DItem dItem)
        {
            m_ShowType = HorseEquipShowType.Packages;
            m_dItem = dItem;
            txtNum.text = string.Empty;

            imgIcon.gameObject.SetActive(m_dItem != null);
            imgQuality.gameObject.SetActive(m_dItem != null);

            if (m_dItem != null)
            {
                var confItem = ConfItem.Get(m_dItem.itemSn);
                ImageLoader.LoadSprite("icon_dragon_bg00" + confItem.quality, imgQuality);
                ImageLoader.LoadSprite(confItem.icon, imgIcon);
                txtNum.text = m_dItem.num.ToString();
                
            }
        }

        /// <summary>
        /// Only Packages and HorseEquip are handled; a click in Selected mode does nothing here.
        /// </summary>
        private void OnItemClick()
        {
            if (m_ShowType == HorseEquipShowType.Packages)
            {
                if (m_dItem == null)
                    return;
                var cfgItem = ConfItem.Get(m_dItem.itemSn);
                
                if (cfgItem == null)
                    return;
                // Items with horseEquipPart 0 do not go into a slot. They get the generic tip
                // panel, which is fed a string list in fixed order: name, description, a system
                // message, required level text, quality and icon name.
                if (cfgItem.horseEquipPart == 0)
                {
                    List<string> readyShowMsg = new List<string>();
                    readyShowMsg.Add(cfgItem.name);
                    readyShowMsg.Add(cfgItem.desc);
                    readyShowMsg.Add(SysMsgManager.GetMsg(10544));
                    var confLevelUp = ConfLevelUp.Get(cfgItem.lvNeed);
                    // Fallback level text, used when no level-up config exists for lvNeed.
                    string levelMsg = "0" + SysMsgManager.GetMsg(22);
                    if (confLevelUp != null)
                    {
                        levelMsg = string.Empty;
                        // A positive turn is prefixed together with its message, so turn 2 and
                        // level 30 give "2", then message 21, then "30".
                        if (confLevelUp.turn > 0)
                        {
                            levelMsg = confLevelUp.turn + SysMsgManager.GetMsg(21);
                        }
                        levelMsg += confLevelUp.level;
                    }
                    readyShowMsg.Add(levelMsg);
                    string quality = cfgItem.quality.ToString();
                    readyShowMsg.Add(quality);
                    var icon = cfgItem.icon;
                    readyShowMsg.Add(icon);
                    Singleton<PanelManager>.Instance.Open<ItemTipPanel>(readyShowMsg);
                }
                else
                {
                    // Slot equipment opens the equipment tips with a new data object that carries
                    // only dItem.
                    HorseEquipItemData data = new HorseEquipItemData();
                    data.dItem = m_dItem;
                    Singleton<PanelManager>.Instance.Open<HorseEquipTipsPanel>(data);
                }
            }
            else if (m_ShowType == HorseEquipShowType.HorseEquip)
            {
                // While a guide runs, each of these guide steps is advanced in this order before
                // the slot action.
                if (Singleton<GuideManager>.Instance.isInGuide)
                {
                    Singleton<GuideManager>.Instance.PlayNext(11, 8);
                    Singleton<GuideManager>.Instance.PlayNext(11, 5);
                    Singleton<GuideManager>.Instance.PlayNext(11, 2);
                    Singleton<GuideManager>.Instance.PlayNext(10, 6);
                    Singleton<GuideManager>.Instance.PlayNext(10, 4);
                    Singleton<GuideManager>.Instance.PlayNext(10, 2);
                }
                if (m_Data.item != null)
                {
                    // Recomputed at click time so the tips panel sees the current equipment list.
                    m_Data.hasBetter = HasBetterEquip();
                    Singleton<PanelManager>.Instance.Open<HorseEquipTipsPanel>(m_Data);
                    return;
                }

                if (m_Data.point > m_Data.horse.unlockPosMax)
                {
                      // For a locked slot, the first two openValue entries choose the transform
                      // name and section name shown in the unlock tip.
                      var confHorseEquip = ConfHorseEquip.Get(m_Data.horse.horseSn, m_Data.point);
                      var confTrans = ConfCloakTransform.Get(confHorseEquip.openValue[0]);
                      var unlockSection = ConfCloakSection.Get(confHorseEquip.openValue[0], confHorseEquip.openValue[1]);
                      PopupManager.ShowTips(18042, new object[] { confTrans.name, unlockSection.name });                  
                    return;
                }
                else
                {
                    // An unlocked empty slot opens the picker, then resets the model's selection
                    // for this horse and point.
                    Singleton<PanelManager>.Instance.Open<SelectHorseEquipsPanel>(m_Data);
                    HorseModel.Instance.RsetSelectHorseEquip(m_Data.horse.horseSn,m_Data.point);
                }
            }            
        }
    }
}

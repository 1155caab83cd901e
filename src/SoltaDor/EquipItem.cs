/*
 * Drives one equipment slot in the UI. Init fills the slot from an item config and optional
 * runtime equipment data: quality frame, icon, lock, enhancement level, suit badge and, when a
 * DItem is passed, a tips badge. Init hides every optional element first and then turns on only
 * what the inputs call for, so one slot can be refilled for a new item. Init also stores the click
 * callback; the button wired in Awake later invokes it with the same data object Init received.
 */
namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;
    using System;
    using msg;

    public class EquipItem : MonoBehaviour
    {
        public Image imgQuality; // 品质
        public Image imgIcon; // 图片
        public Image imgTips; // 提示
        public Image imgNum;
        public Image imgLock;
        public Image imgSuit;
        public Text labSuitLv;
        public Text labNum;

        public Button btnItem; // 道具

        public Text labLevel; // 装备强化等级
        public Text labTips;
        public Text staticTxt;

        /// <summary>
        /// Set by Init and invoked from OnItemClick with the stored data object. When null, a click
        /// only advances the guide.
        /// </summary>
        private Action<System.Object> m_onItemClickCallBack;

        private ConfItem m_cfgItem;
        private DItem data_item;
        private System.Object m_data;

        /// <summary>
        /// Stays -1 unless Init receives an EquipShowData, which copies its type here; ShowTips
        /// compares it against EquipBagShow.Strength.
        /// </summary>
        private int m_ShowType = -1;
        public ConfItem cfgItem
        {
            get { return m_cfgItem; }
            set { m_cfgItem = value; }
        }

        public DItem item
        {
            get { return data_item; }
            set { data_item = value; }
        }

        public System.Object data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        void Awake()
        {

            // The listener is added once per component, so later Init calls only swap the callback
            // and never stack extra listeners.
            if (btnItem != null)
            {
                btnItem.onClick.AddListener(this.OnItemClick);
            }

        }

        /// <summary>
        /// The lock, level and suit badges are read from dt, while the tips badge is read from
        /// ditem; the two can refer to different items. With only conf given, the slot shows just
        /// the icon and quality frame.
        /// </summary>
        public void Init(ConfItem conf = null, Action<System.Object> callBack = null, System.Object dt = null, DItem ditem = null)
        {
            // Reset the state left by the previous item before applying the new inputs.
            m_ShowType = -1;
            if (imgLock != null)
            {
                imgLock.gameObject.SetActive(false);
            }
            if (labLevel != null)
            {
                labLevel.gameObject.SetActive(false);
            }
            if (imgSuit != null)
            {
                imgSuit.gameObject.SetActive(false);
            }
            m_cfgItem = conf;
            this.item = ditem;
            this.data = dt;
            if (this.data != null)
            {
                DItem dEquip = null;
                // An EquipShowData supplies both the equipment and a display mode; a bare DItem
                // supplies only the equipment, so m_ShowType stays -1.
                if (this.data is EquipShowData)
                {
                    dEquip = (this.data as EquipShowData).item;
                    m_ShowType = (this.data as EquipShowData).type;
                }
                if (this.data is DItem)
                {
                    dEquip = this.data as DItem;
                }
                if (dEquip != null)
                {
                    if (imgLock != null)
                        imgLock.gameObject.SetActive(dEquip.dEquip.isLock);
                    if (labLevel != null)
                    {
                        // For intensifyLv 5 the label reads "+5"; at 0 the text is still set but
                        // the label stays hidden.
                        labLevel.gameObject.SetActive(dEquip.dEquip.intensifyLv > 0);
                        labLevel.text = "+" + dEquip.dEquip.intensifyLv;
                    }
                    if (imgSuit != null)
                    {
                        // The badge is visible for any nonzero suitSn, but the sprite and suit
                        // level are loaded only for positive values.
                        imgSuit.gameObject.SetActive(dEquip.dEquip.suitSn != 0);
                        if (dEquip.dEquip.suitSn > 0)
                        {
                            ImageLoader.LoadSprite("btn_equip_suit_" + dEquip.dEquip.suitSn, imgSuit);
                            labSuitLv.text = dEquip.dEquip.suitLv.ToString();
                        }
                    }
                }
            }
            m_onItemClickCallBack = callBack;
            if (this.imgTips != null)
            {
                imgTips.gameObject.SetActive(false);
            }
            if (this.imgNum != null)
            {
                imgNum.gameObject.SetActive(false);
            }

            // With no config, the icon and quality frame are hidden and Init returns here, so the
            // tips badge stays off even if ditem was given.
            if (conf == null)
            {
                if (this.imgIcon != null)
                {
                    imgIcon.gameObject.SetActive(false);
                }
                if (this.imgQuality != null)
                {
                    imgQuality.gameObject.SetActive(false);
                }            
                return;
            }
            if (this.imgQuality != null)
            {
                imgQuality.gameObject.SetActive(true);
                // The sprite name is built from the quality number, e.g. quality 3 gives
                // "icon_bg_quality003".
                ImageLoader.LoadSprite("icon_bg_quality00" + conf.quality, imgQuality);
            }
            if (this.imgIcon != null)
            {
                imgIcon.gameObject.SetActive(true);
                ImageLoader.LoadSprite(conf.icon, imgIcon);
            }

            // Tips are only shown for a runtime item, since GetEquipTips works on the item
            // property set from ditem.
            if (ditem != null)
            {
                ShowTips();
            }
        }
        public void ShowTips()
        {
            // Init hides imgTips first, so this check passes after every Init; a second call
            // without a new Init leaves the existing badge untouched.
            if (imgTips.gameObject.activeSelf == false)
            {
                string strTips = EquipModel.Instance.GetEquipTips(item);
                if (!strTips.Equals(string.Empty))
                {
                    // In Strength mode, only the strengthen tip is shown, relabelled as the
                    // recommend text; every other tip is dropped.
                    if (m_ShowType == (int)EquipBagShow.Strength)
                    {
                        if (strTips == EquipConst.EquipTipsStrengthen)
                        {
                            strTips = EquipConst.EquipTipsRecommend;
                            labTips.text = strTips;
                            imgTips.gameObject.SetActive(true);
                            ImageLoader.LoadSprite("icon_bg_equip03", imgTips);
                        }
                    }
                    else
                    {
                        imgTips.gameObject.SetActive(true);
                        string strImage = "icon_bg_equip03";
                        // Background choice: the equipage and trans tips use icon_bg_equip, the
                        // strengthen tip uses icon_bg_equip01, and any other non-empty tip keeps
                        // icon_bg_equip03.
                        if (strTips == EquipConst.EquipTipsEquipage || strTips == EquipConst.EquipTipsTrans)
                        {
                            strImage = "icon_bg_equip";
                        }
                        else if (strTips == EquipConst.EquipTipsStrengthen)
                        {
                            strImage = "icon_bg_equip01";
                        }
 
                        labTips.text = strTips;
                        ImageLoader.LoadSprite(strImage, imgTips);
                    }
                }
            }
        }
        public void OnItemClick()
        {
            if (m_onItemClickCallBack != null)
            {
                m_onItemClickCallBack(data);
            }
            // The callback runs first, then the guide is advanced with these fixed PlayNext
            // arguments, in this order, whenever a guide is active.
            if(GuideManager.Instance.isInGuide)
            {
                GuideManager.Instance.PlayNext(6, 9);
                GuideManager.Instance.PlayNext(6, 5);
                GuideManager.Instance.PlayNext(6, 3);
                GuideManager.Instance.PlayNext(6, 1);
            }
        }
    }
}

/*
 * Fills one equipment tip from an EquipShowData and turns its buttons into requests or panel
 * changes. Init must run before any click, because every handler uses m_item and m_ctrl set there;
 * Awake wires the buttons once, so a tip given a new Init keeps the same listeners. Which buttons
 * show follows from whether the piece is worn and which screen opened the tip (data.type). Wear,
 * decompose and lock queue a packet and close the detail panel without waiting for a reply;
 * strengthen, transfer and wash close it and open another panel with an item pair.
 */
using System.Collections.Generic;
using msg;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// One item tip of EquipDetailPanel: the item's name, level, quality and props, and the buttons
    /// that fit where the item is. A worn piece offers strengthen and its set; a bag piece offers
    /// wear, decompose, lock, and transfer or refine against the worn piece of its part; a
    /// strengthen candidate offers select. EquipDetailCtrl clones this tip for comparisons.
    /// </summary>
    public class EquipTips : MonoBehaviour
    {
        /// <summary>
        /// Background whose height sizes the tip; EquipDetailCtrl places the tips by it.
        /// </summary>
        public GameObject layBackground;

        public EquipItem equipItem;
        public Text labName;
        public Text labLevel;
        public Text labQuality;
        public Text labBasicProp;
        public Text labPlusProp;
        public GameObject goEquiped;
        public GameObject goLock;

        public Button btnEquip;
        public Button btnIntensify;
        public Button btnResolve;
        public Button btnTrans;
        public Button btnWash;
        public Button btnLock;
        public Button btnSuit;
        public Button btnSelect;

        /// <summary>
        /// Kept out of Unity serialization, so it is not copied when the tip is cloned; Init sets
        /// it.
        /// </summary>
        [System.NonSerialized]
        public DItem m_item;

        private EquipShowData m_data;
        private EquipDetailCtrl m_ctrl;

        private void Awake()
        {
            AddClick(btnEquip, OnEquipClick);
            AddClick(btnIntensify, OnIntensifyClick);
            AddClick(btnResolve, OnResolveClick);
            AddClick(btnTrans, OnTransClick);
            AddClick(btnWash, OnWashClick);
            AddClick(btnLock, OnLockClick);
            AddClick(btnSuit, OnSuitClick);
            AddClick(btnSelect, OnSelectClick);
        }

        private static void AddClick(Button btn, UnityEngine.Events.UnityAction call)
        {
            if (btn != null)
            {
                btn.onClick.AddListener(call);
            }
        }

        public void Init(EquipShowData data, EquipDetailCtrl ctrl)
        {
            m_data = data;
            m_ctrl = ctrl;
            m_item = data.item;
            ConfItem cfg = ConfItem.Get(m_item.itemSn);
            if (cfg == null)
            {
                // An unknown item leaves the old texts and buttons, although m_item and m_ctrl
                // already refer to the new data.
                return;
            }
            if (equipItem != null)
            {
                equipItem.Init(cfg, null, null, m_item);
            }
            labName.text = cfg.name;
            if (m_item.dEquip.intensifyLv > 0)
            {
                // E.g. strengthen level 3 appends "  +3"; level 0 adds nothing.
                labName.text += "  +" + m_item.dEquip.intensifyLv;
            }
            labName.color = QualityConst.GetColor(cfg.quality);
            labLevel.text = cfg.lvNeed.ToString();
            labQuality.text = cfg.quality.ToString();
            labQuality.color = QualityConst.GetColor(cfg.quality);
            labBasicProp.text = PropText(m_item.dEquip.basicProp);
            labPlusProp.text = PropText(m_item.dEquip.plusPropList);

            bool worn = EquipModel.Instance.GetBodyEquip(m_item.itemId) != null;
            // A bag piece is one that is not worn and was opened from the bag; canCompare also
            // needs a worn piece in the same part, and gates transfer and wash.
            bool bag = !worn && data.type == (int)eEquipDetailFrom.Bag;
            DItem body = EquipModel.Instance.GetBodyEquip(cfg.equipPart);
            bool canCompare = bag && body != null;
            if (goEquiped != null)
            {
                goEquiped.SetActive(worn);
            }
            if (goLock != null)
            {
                goLock.SetActive(m_item.dEquip.isLock);
            }
            SetActive(btnEquip, bag);
            // A locked piece cannot be decomposed, so its button hides.
            SetActive(btnResolve, bag && !m_item.dEquip.isLock);
            SetActive(btnLock, bag);
            SetActive(btnTrans, canCompare);
            // Wash needs at least one bonus prop on the bag piece.
            SetActive(btnWash, canCompare && m_item.dEquip.plusPropList.Count > 0);
            // Strengthen is hidden when the tip comes from the strengthen view itself.
            SetActive(btnIntensify, worn && data.type != (int)eEquipDetailFrom.StrongView);
            SetActive(btnSuit, worn && m_item.dEquip.suitSn > 0);
            SetActive(btnSelect, data.type == (int)eEquipDetailFrom.SelectEquip);
        }

        private static void SetActive(Button btn, bool active)
        {
            if (btn != null)
            {
                btn.gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// One "name +value" line per prop.
        /// </summary>
        private static string PropText(List<DPropValue> props)
        {
            string text = string.Empty;
            // An empty list gives an empty string; lines are joined with no trailing newline.
            for (int i = 0; i < props.Count; i++)
            {
                if (i > 0)
                {
                    text += "\n";
                }
                // The type's ToString is the key passed to GetPropName.
                text += CommonUtils.GetPropName(props[i].type.ToString()) + " +" + props[i].value;
            }
            return text;
        }

        /// <summary>
        /// Looked up at click time, since the worn piece may have changed after Init.
        /// </summary>
        private DItem BodyEquipOfPart()
        {
            ConfItem cfg = ConfItem.Get(m_item.itemSn);
            return cfg != null ? EquipModel.Instance.GetBodyEquip(cfg.equipPart) : null;
        }

        private void OnEquipClick()
        {
            CSEquipPutOn req = new CSEquipPutOn();
            req.itemId = m_item.itemId;
            ConnectAPI.QueuePacket(req);
            m_ctrl.ClosePanel();
        }

        private void OnIntensifyClick()
        {
            m_ctrl.ClosePanel();
            // The target piece comes first; the pair's second entry is left null.
            Singleton<PanelManager>.Instance.Open<EquipStrengthenPanel>(new DItem[] { m_item, null });
        }

        private void OnResolveClick()
        {
            CSEquipDecompose req = new CSEquipDecompose();
            req.itemId = m_item.itemId;
            ConnectAPI.QueuePacket(req);
            m_ctrl.ClosePanel();
        }

        /// <summary>
        /// Left is the worn piece of the part, right this bag piece.
        /// </summary>
        private void OnTransClick()
        {
            DItem body = BodyEquipOfPart();
            if (body == null)
            {
                return;
            }
            m_ctrl.ClosePanel();
            Singleton<PanelManager>.Instance.Open<EquipTransProbPanel>(new DItem[] { body, m_item });
        }

        /// <summary>
        /// The worn piece receives one bonus prop of this bag piece, which is used up.
        /// </summary>
        private void OnWashClick()
        {
            DItem body = BodyEquipOfPart();
            if (body == null)
            {
                return;
            }
            m_ctrl.ClosePanel();
            Singleton<PanelManager>.Instance.Open<EquipChangeProbPanel>(new DItem[] { body, m_item });
        }

        private void OnLockClick()
        {
            CSEquipLock req = new CSEquipLock();
            req.itemId = m_item.itemId;
            // Sends the opposite of the current lock state, so one button both locks and unlocks.
            req.isLock = !m_item.dEquip.isLock;
            ConnectAPI.QueuePacket(req);
            m_ctrl.ClosePanel();
        }

        private void OnSuitClick()
        {
            m_ctrl.ShowSuitTips(m_item);
        }

        /// <summary>
        /// Puts this candidate into the strengthen screen (SelectEquipCtrl and EquipStrengthenCtrl
        /// listen).
        /// </summary>
        private void OnSelectClick()
        {
            Messenger<DItem>.Broadcast((int)MainMenuMsgDef.EquipAddItemToStrg, m_item);
            m_ctrl.ClosePanel();
        }
    }
}

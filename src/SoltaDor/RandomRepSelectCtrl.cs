/*
 * Fills a row of random-instance slots each time the panel shows. ConfFunction entries are walked
 * with Get(3, num) for num = 1, 2, … Entry num fills slot num − 1 with the instance name, a lock
 * overlay, a level label and a click handler. A click either shows the unlock text or enters the
 * instance's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor {
    [PanelCtrlType(typeof(RandomRepSelectCtrl))]
    [PrefabName("RandomRepSelect")]
    public class RandomRepSelectPanel : BasePanel {
        public Button m_closeBtn;

        public Button[] btnItems;

        public Image[] imgItems;

        public Text[] txtItems;

        public Text[] txtItemLvs;

        public Image[] imgItemLocks;

        protected override void OnInit() {
            base.OnInit();
            RandomRepSelectCtrl randomRepSelectCtrl = this.m_ctrl as RandomRepSelectCtrl;
            if (this.m_closeBtn != null) {
                this.m_closeBtn.onClick.AddListener(randomRepSelectCtrl.ClosePanel);
            }
        }
    }

    public class RandomRepSelectCtrl : BaseCtrl {
        private RandomRepSelectPanel m_panel;

        public override void Init() {
            base.Init();
            m_panel = (this.Panel as RandomRepSelectPanel);
        }

        public override void DeInit() {
            base.DeInit();
        }

        public override void OnPanelShow(object data) {
            base.OnPanelShow(data);
            int num = 1;
            // The walk stops at the first missing entry, or once num exceeds the number of lock
            // images. With 5 entries and 4 slots, for example, only slots 0–3 are filled.
            for (ConfFunction confFunction = ConfFunction.Get(3, num); confFunction != null; confFunction = ConfFunction.Get(3, num)) {
                if (num > this.m_panel.imgItemLocks.Length) {
                    break;
                }
                int idx = num - 1;
                ConfRandomRep cfgRandomRep = ConfRandomRep.Get(confFunction.value);
                // The lock overlay shows while the player lacks function num of the
                // random-instance module.
                this.m_panel.imgItemLocks[idx].gameObject.SetActive(!PlayerModel.Instance.HasFun(EMod.ModRandRep, num));
                this.m_panel.txtItems[idx].text = cfgRandomRep.name;
                // The level label takes the last sub-entry with openType 1. When there is none,
                // the label keeps its earlier text.
                for (int i = 0; i < confFunction.confFunctionsub.Length; i++) {
                    ConfFunction.ConfFunctionsub confFunctionsub = confFunction.confFunctionsub[i];
                    if (confFunctionsub.openType == 1) {
                        this.m_panel.txtItemLvs[idx].text = "Lv." + confFunctionsub.openValue;
                    }
                }
                Button btn = this.m_panel.btnItems[idx];
                // Clearing listeners first stops handlers from stacking when the panel is shown
                // again. idx and cfgRandomRep are per-iteration locals, so each button captures
                // its own slot.
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(delegate {
                    // The unlock state is checked again at click time, so a slot unlocked after
                    // the panel opened can be entered.
                    if (!PlayerModel.Instance.HasFun(EMod.ModRandRep, idx + 1)) {
                        PopupManager.ShowTips(PlayerModel.Instance.GetUnlockDesc(EMod.ModRandRep, idx + 1));
                    } else {
                        PublicSceneModule.Instance.GotoScene(cfgRandomRep.scenceSn, true);
                    }
                });
                num++;
            }
        }
    }
}

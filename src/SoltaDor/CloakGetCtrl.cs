/*
 * Shows the cloak the player currently holds. OnPanelShow reads its config and skill, then fills
 * the name, the main art, the skill icon and one row per property bonus, and caches the skill for
 * ShowSkillTips. Closing the panel leads into follow-up UI: it may open the horse reward panel,
 * closes the medal point panel if it is open, clears MedalModel's CanFresh flag and broadcasts two
 * messages.
 */
using msg;
using UnityEngine;
using UnityEngine.UI;


namespace SoltaDor
{
    public class CloakGetCtrl : BaseCtrl
    {
        CloakGetPanel m_panel;


        ConfSkill CfgSkill;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as CloakGetPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        /// <summary>
        /// The data argument is not read here; the cloak always comes from MedalModel's current sn.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            var sn = MedalModel.Instance.CloakInfo.sn;
            var cfg = ConfCloakTransform.Get(sn);


            CfgSkill = ConfSkill.Get(cfg.skillSn);

            m_panel.m_cloakName.text = cfg.name;

            ImageLoader.LoadSprite(cfg.cloak, m_panel.m_mianImg);

            ImageLoader.LoadSprite(CfgSkill.icon, m_panel.m_skillImg);
            // Slot i under m_infos pairs with entry i of confCloakTransformsub1, and a null entry
            // hides the slot. Each slot expects three children in order: icon, name text and value
            // text. A propValue of 50 shows as "+50".
            for (int i = 0; i < m_panel.m_infos.childCount; i++)
            {
                var go = m_panel.m_infos.GetChild(i);
                if (cfg.confCloakTransformsub1[i] == null)
                {
                    go.gameObject.SetActive(false);
                    continue;
                }

                go.gameObject.SetActive(true);
                var icon = go.GetChild(0).GetComponent<Image>();
                var t1 = go.GetChild(1).GetComponent<Text>();
                var t2 = go.GetChild(2).GetComponent<Text>();
                ImageLoader.LoadSprite(CommonUtils.GetPropIcon(cfg.confCloakTransformsub1[i].propType), icon);
                t1.text = CommonUtils.GetPropName(cfg.confCloakTransformsub1[i].propType);
                t2.text = "+" + cfg.confCloakTransformsub1[i].propValue;
            }


        }
        public override void OnPanelHide()
        {
            base.OnPanelHide();

            if (HorseModel.Instance.UnLockHorseSn > 0)
            {
                Singleton<PanelManager>.Instance.Open<HorseGetPanel>(null);
                
            }
            if (Singleton<PanelManager>.Instance.IsPanelOpen<MedalPointPanel>())
            {
                Singleton<PanelManager>.Instance.Close<MedalPointPanel>();
            }

            MedalModel.Instance.CanFresh = false;


            Messenger.Broadcast(2403);
            Messenger.Broadcast(2401);
        }

        public void ShowSkillTips()
        {
            var data = new CommonDescData();
            data.maxWidth = 500;
            data.title = CfgSkill.name;
            data.desc = CfgSkill.desc;

            Singleton<PanelManager>.Instance.Open<CommonDescPanel>(data);
        }
    }


}

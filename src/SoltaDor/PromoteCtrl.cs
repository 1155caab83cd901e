/*
 * Fills the promotion panel from the tier config for the player's current tierId and sends promote
 * button clicks to TierModule.
 */
using msg;

namespace SoltaDor
{
    public class PromoteCtrl : BaseCtrl
    {

        PromotePanel m_panel;
        ConfTierConfig m_cfgTier;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as PromotePanel;

        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_cfgTier = ConfTierConfig.Get(PlayerModel.Instance.humanInfo.tierId);
            m_panel.txtLvDesc.text = CommonUtils.ConvLvDesc(m_cfgTier.lvSn);
            // The level requirement turns green once the player's level reaches lvSn, for example
            // level 30 against an lvSn of 30, and uses the error colour below that.
            if (PlayerModel.Instance.humanInfo.level >= m_cfgTier.lvSn)
            {
                m_panel.txtLvDesc.color = QualityConst.green;
            }
            else {
                m_panel.txtLvDesc.color = ColorConst.error;
            }
            m_panel.txtQuestDesc.text = m_cfgTier.questDesc;
        }
        public void OnPromoteClick() {
            TierModule.Instance.Promote();
        }
    }

}

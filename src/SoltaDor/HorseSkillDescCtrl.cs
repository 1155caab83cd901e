/*
 * Fills the horse skill popup from a HorseSkillShowData. The horse's config gives the active and
 * passive skill ids. The horse's current skill level then selects the ConfHorseSkill rows that
 * supply the descriptions. When showNext is set and the level is below MaxHorseSkillLv, the
 * next-level texts are shown from the level+1 rows; otherwise they are hidden.
 */
using msg;

namespace SoltaDor
{
    public class HorseSkillDescCtrl : BaseCtrl
    {
        private HorseSkillDescPanel m_panel;

        private DHorse m_horse;
        
        private bool m_showNext;

        public override void Init()
        {
            base.Init();
            m_panel = this.Panel as HorseSkillDescPanel;
            m_panel.Layer = PanelLayer.AboveWindow;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            // The data must be a HorseSkillShowData that carries a horse, since its fields are
            // read directly.
            HorseSkillShowData showData = data as HorseSkillShowData;
            m_horse = showData.horse;
            m_showNext = showData.showNext;

            ConfHorse confHorse = ConfHorse.Get(m_horse.horseSn);
            ConfSkill confsSkill = ConfSkill.Get(confHorse.horseSkill);
            int lv = HorseModel.Instance.GetHorseSkillLv(m_horse.horseSn);

            m_panel.txtLv.text = "Lv." + lv;
            ImageLoader.LoadSpriteAsync(confsSkill.icon, m_panel.imgIcon);
            m_panel.txtName.text = confsSkill.name;

            // Rows are keyed by skill id and level. A missing active row leaves txtSkillDesc as it
            // was, while a missing passive row gets placeholder text.
            var confHorseSkill = ConfHorseSkill.Get(confHorse.horseSkill, lv);
            if(confHorseSkill != null)
                m_panel.txtSkillDesc.text = confHorseSkill.desc;
            var confHorseSkillP = ConfHorseSkill.Get(confHorse.passiveSkill, lv);
            if (confHorseSkillP != null)
                m_panel.txtPassiveSkillDesc.text = confHorseSkillP.desc;
            else
                m_panel.txtPassiveSkillDesc.text = "小李被动技能没填";

            // With showNext true and a max of 5, level 3 shows all five next-level texts and level
            // 5 hides them.
            m_panel.txtNext.gameObject.SetActive(m_showNext && lv < HorseModel.Instance.MaxHorseSkillLv);
            m_panel.txtNextSkill.gameObject.SetActive(m_showNext && lv < HorseModel.Instance.MaxHorseSkillLv);
            m_panel.txtNextPassiveSkill.gameObject.SetActive(m_showNext && lv < HorseModel.Instance.MaxHorseSkillLv);
            m_panel.txtNextSkillDesc.gameObject.SetActive(m_showNext && lv < HorseModel.Instance.MaxHorseSkillLv);
            m_panel.txtNextPassiveSkillDesc.gameObject.SetActive(m_showNext && lv < HorseModel.Instance.MaxHorseSkillLv);

            // The next-level descriptions are filled whenever the level is below max, even when
            // showNext hides them.
            if (lv < HorseModel.Instance.MaxHorseSkillLv)
            {
                var confHorseSkill2 = ConfHorseSkill.Get(confHorse.horseSkill, lv + 1);
                if (confHorseSkill2 != null)
                    m_panel.txtNextSkillDesc.text = confHorseSkill2.desc;
                else
                    m_panel.txtNextSkillDesc.text = "小李技能等级没填";
                var confHorseSkillP2 = ConfHorseSkill.Get(confHorse.passiveSkill, lv + 1);
                if (confHorseSkillP2 != null)
                    m_panel.txtNextPassiveSkillDesc.text = confHorseSkillP2.desc;
                else
                    m_panel.txtNextPassiveSkillDesc.text = "小李技能等级没填";
            }
        }
    }
}

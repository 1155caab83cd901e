//--------------------------------------------------------------------------------
// 游戏中技能按钮-神力
//--------------------------------------------------------------------------------
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class GodSkillButton : SkillButton
    {
        public Image m_energyImg;
        public GameObject[] m_godSkillNumGo;
        public GameObject[] m_godSkillNumEffect;

        //打断技能的剩余次数显示
        public Text m_godInterruptSkillNumLb;

        private int m_power;
        private bool m_isPowerEnough = true;

        /// <summary>
        /// The power check applies only to skills of type GodSkill, while other types depend only
        /// on the base conditions. m_isPowerEnough starts true, so before the first SetPower call
        /// power does not block the button.
        /// </summary>
        public override bool IsButtonUsable
        {
            get
            {
                bool isUsable = base.IsButtonUsable;

                if (isUsable && m_skill.CfgSkill.type == (int)SkillType.GodSkill)
                {
                    isUsable &= m_isPowerEnough;
                }

                return isUsable;
            }
        }

        /// <summary>
        /// Hides every consumption effect each time the button is enabled, because SetPower only
        /// ever switches effects on.
        /// </summary>
        void OnEnable()
        {
            for (int i = 0; i < m_godSkillNumEffect.Length; i++)
            {
                m_godSkillNumEffect[i].SetActive(false);
            }
        }

        /// <summary>
        /// Clamps power to [0, godSkillPowerMax], fills the energy image with progress toward the
        /// next charge, and shows one indicator per full charge. For example, with cost 100, max
        /// 300 and power 250, the fill is 0.5 and there are 2 charges, so indicators 0 and 1 show.
        /// If indicator 2 was showing before, its effect is switched on.
        /// </summary>
        public void SetPower(int power)
        {
            int max = GlobalParamConfig.godSkillPowerMax;
            int cost = GlobalParamConfig.godSkillPowerCost;

            m_power = Mathf.Clamp(power, 0, max);
            m_isPowerEnough = (m_power >= cost);

            if (m_energyImg)
            {
                // A cost of zero or less would divide by zero. In that case the image is shown
                // full, and the charge count of 99 lights every indicator.
                m_energyImg.fillAmount = cost <= 0 ? 1f : m_power % cost / (float)cost;
            }

            int num = (cost <= 0 ? 99 : m_power / cost);

            for (int i = 0; i < m_godSkillNumGo.Length; i++)
            {
                bool isLastActive = m_godSkillNumGo[i].activeSelf;
                bool isNeedActive = (i < num);
                m_godSkillNumGo[i].SetActive(isNeedActive);

                // The effect array may be shorter than the indicator array. Indicators beyond its
                // length turn off without any effect.
                if (i < m_godSkillNumEffect.Length)
                {
                    if (isLastActive && !isNeedActive)
                    {
                        m_godSkillNumEffect[i].SetActive(true);
                    }
                }
            }

            ResetButtonStatus();
        }

        /// <summary>
        /// The remaining-uses label is shown only for GodInterruptSkill, and for that type it is
        /// filled in at once.
        /// </summary>
        public override void SetSkill(UnitSkill skill)
        {
            base.SetSkill(skill);

            if (m_skill != null && null != m_godInterruptSkillNumLb)
            {
                bool isShow = (m_skill.CfgSkill.type == (int) SkillType.GodInterruptSkill);

                m_godInterruptSkillNumLb.gameObject.SetActive(isShow);

                if (isShow)
                {
                    SetGodInterruptSkillLimitNum();
                }
            }
        }

        public override void OnSkillUsed()
        {
            base.OnSkillUsed();

            if (m_skill.CfgSkill.type == (int)SkillType.GodInterruptSkill)
            {
                SetGodInterruptSkillLimitNum();
            }
        }

        /// <summary>
        /// For GodInterruptSkill, the cooldown label is hidden again after the base refresh, so
        /// only the remaining-uses label shows.
        /// </summary>
        protected override void ResetButtonStatus()
        {
            base.ResetButtonStatus();

            if (m_skill != null && m_skill.CfgSkill.type == (int)SkillType.GodInterruptSkill && m_cdLb != null)
            {
                m_cdLb.gameObject.SetActive(false);
            }
        }

        private void SetGodInterruptSkillLimitNum()
        {
            if (m_godInterruptSkillNumLb != null)
            {
                var player = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID) as PlayerObject;

                m_godInterruptSkillNumLb.text = StringUtils.ToChineseNum(player.GodInterruptSkillLimitNum, false);
            }
        }
    }
}

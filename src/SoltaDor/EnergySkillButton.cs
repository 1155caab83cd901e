/*
 * Shows a skill button whose number of uses comes from stored energy. InitEnergy sets the cost and
 * maximum, then SetEnergy clamps the value, splits it into whole uses and a partial fill, and
 * makes the button unusable through IsButtonUsable when energy is below one use's cost. InitEnergy
 * has to run before SetEnergy, because SetEnergy divides by the cost and clamps to the maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace SoltaDor
{
    public class EnergySkillButton : SkillButton
    {
        public Image m_energyImg;
        public Text m_useNumLb;
        public DOTweenAnimation m_addUseNumAnim1;
        public DOTweenAnimation m_addUseNumAnim2;

        protected int m_maxEnergy;
        protected int m_costEnergy;
        protected int m_oldUseNum;//当前能量槽溢出次数

        protected bool m_isEnergyEnough = true;

        public override bool IsButtonUsable
        {
            get
            {
                return base.IsButtonUsable && m_isEnergyEnough;
            }
        }
        public void InitEnergy(int curEnergy, int costEnergy, int maxEnergy)
        {
            m_costEnergy = costEnergy;
            m_maxEnergy = maxEnergy;
            SetEnergy(curEnergy, false);
        }
        public void SetEnergy(int value,bool playAddUseNumAnim = true)
        {
            value = Mathf.Clamp(value, 0, m_maxEnergy);
            m_isEnergyEnough = value >= m_costEnergy;

            // Example: energy 250 with cost 100 gives 2.5, so the label shows 2 and the bar is
            // half filled.
            float curUseNum = (float)value / m_costEnergy;//使用次数
            m_useNumLb.text = ((int)curUseNum).ToString();
            m_energyImg.fillAmount = curUseNum - (int)curUseNum;


            // The "+" animation plays only when the whole use count goes up, for example from 1 to
            // 2. InitEnergy passes false, so the first value never animates.
            if ((int)curUseNum > m_oldUseNum)
            {
                //右上角+.
                if (playAddUseNumAnim && gameObject.activeInHierarchy)
                {
                    if (m_addUseNumAnim1 != null)
                    {
                        m_addUseNumAnim1.gameObject.SetActive(true);
                        m_addUseNumAnim1.DORestart(false);
                    }
                    if (m_addUseNumAnim2 != null)
                    {
                        m_addUseNumAnim2.DORestart(false);
                    }
                }
            }
                
            // It is stored after the comparison so the next call compares against this value.
            m_oldUseNum = (int)curUseNum;
            ResetButtonStatus();
        }
    }
}

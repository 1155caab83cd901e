#if UNITY_WIN && LOADLUA && !DISABLE_HOTFIX

using UnityEngine;
using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// 射出血球
    /// </summary>
    public class SkillLogicShootBloodBall : BaseSkillLogic
    {
        private enum ParamType
        {
            BloodBallSn = 0,
        }

        private int m_bloodBallSn;              //血球索引

        public SkillLogicShootBloodBall()
        {
        }

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_bloodBallSn = GetIntParam((int)ParamType.BloodBallSn);
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            UnitObject pCaster = m_skill.Caster;
            if (pCaster == null)
            {
                return;
            }

            List<BloodBall> ballList = pCaster.BloodBallList;
            for (int i = 0; i < ballList.Count; i++)
            {
                BloodBall ball = ballList[i];
                if (ball.IsSame(m_bloodBallSn))
                {
                    ball.Shoot();
                    break;
                }
            }
        }
    }
}
#endif

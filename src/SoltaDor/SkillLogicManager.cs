#if UNITY_WIN && LOADLUA && !DISABLE_HOTFIX

namespace SoltaDor
{
    public class SkillLogicManager : Singleton<SkillLogicManager>
    {
        public SkillLogicManager()
        {
        }

        public BaseSkillLogic CreateLogic(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgEffect)
        {
            BaseSkillLogic pSkillLogic = CreateLogic(cfgEffect.logicSn);
            if (pSkillLogic != null)
            {
                pSkillLogic.Init(skill, skillHit, cfgEffect);
            }
            return pSkillLogic;
        }

        private BaseSkillLogic CreateLogic(int logicSn)
        {
            BaseSkillLogic pSkillLogic = null;
            SkillLogicType type = (SkillLogicType)logicSn;
            switch (type)
            {
                case SkillLogicType.Hurt:
                    pSkillLogic = new SkillLogicHurt();
                    break;
                case SkillLogicType.Dot:
                    pSkillLogic = new SkillLogicDot();
                    break;
                case SkillLogicType.Bullet:
                    pSkillLogic = new SkillLogicBullet();
                    break;
                case SkillLogicType.Buff:
                    pSkillLogic = new SkillLogicBuff();
                    break;
                case SkillLogicType.CreateMonster:
                    pSkillLogic = new SkillLogicCreateMonster();
                    break;
                case SkillLogicType.CreateBloodBall:
                    pSkillLogic = new SkillLogicCreateBloodBall();
                    break;
                case SkillLogicType.ShootBloodBall:
                    pSkillLogic = new SkillLogicShootBloodBall();
                    break;
                case SkillLogicType.TriggerSkillHit:
                    pSkillLogic = new SkillLogicTriggerSkillHit();
                    break;
                case SkillLogicType.ExtraHurt:
                    pSkillLogic = new SkillLogicExtraHurt();
                    break;
                case SkillLogicType.ConsumeBuff:
                    pSkillLogic = new SkillLogicConsumeBuff();
                    break;
                case SkillLogicType.AddEnergy:
                    pSkillLogic = new SkillLogicAddEnergy();
                    break;
                case SkillLogicType.Heal:
                    pSkillLogic = new SkillLogicHeal();
                    break;
            }
            return pSkillLogic;
        }
    }
}
#endif

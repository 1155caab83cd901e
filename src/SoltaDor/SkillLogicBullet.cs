/*
 * Fires bullets from the param's creator object. Init looks up the bullet config by the skill's sn
 * and parameter 0, and reads a spread angle in degrees (parameter 1) and a count (parameter 2).
 * Execute fans that many bullet directions across the angle. CreateBullet builds each bullet from
 * the skill, config, creator, target and target position, gives it the creator's team and puts it
 * on stage.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class SkillLogicBullet : BaseSkillLogic
    {
        private ConfSkillBullet         m_cfgBullet;

        private int                     m_angle;

        private int                     m_count;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);
            m_cfgBullet = ConfSkillBullet.Get(skill.CfgSkill.sn, GetIntParam(0));
            m_angle = GetIntParam(1);
            m_count = GetIntParam(2);
            // A zero angle or a zero count collapses to a single bullet along the facing.
            if (m_angle == 0 || m_count == 0)
            {
                m_count = 1;
            }
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            if (m_cfgBullet == null)
            {
                return;
            }

            // Bullets of config type 2 are not fired when the param has no target unit.
            if (m_cfgBullet.type == 2 && param.tarUnitObj == null)
            {
                return;
            }

            MnVector3 dir = param.createObj.transform.Forward;
            // Flattens the facing so that vertical tilt does not enter the bullet directions.
            dir.y = 0;

            if (m_count == 1)
            {
                CreateBullet(param, dir);
                return;
            }

            /// 如果360度，需要重新计算直接
            MnDouble begin;
            MnDouble interval;
            // A full circle spaces the bullets evenly without doubling at 360 degrees: 360 with 4
            // bullets gives 0, 90, 180 and 270. A narrower arc is centred on the facing with both
            // ends covered: 90 with 3 bullets gives -45, 0 and 45.
            if (m_angle >= 360)
            {
                begin = 0;
                interval = (MnDouble)(360.0 / m_count * Global.DegreeToRad);
            }
            else
            {
                begin = (MnDouble)(-m_angle * 0.5 * Global.DegreeToRad);
                interval = (MnDouble)((double)m_angle / (m_count - 1) * Global.DegreeToRad);
            }

            for (int i = 0; i < m_count; i ++ )
            {
                MnDouble angle = begin + i * interval;
                MnVector3 tempDir = MathHelper.RotateDir(dir, angle);
                CreateBullet(param, tempDir);
            }
        }

        private void CreateBullet(SkillParam param, MnVector3 dir)
        {
            BulletObject bulletObject = new BulletObject();
            bulletObject.Init(m_skill,m_cfgBullet, param.createObj, param.tarUnitObj, dir, 
                param.tarPos);

            bulletObject.TeamBundleId = param.createObj.TeamBundleId;
            bulletObject.EnterStage();
        }
    }
}

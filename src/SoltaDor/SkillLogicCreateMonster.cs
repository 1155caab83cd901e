/*
 * Summons monsters around the param's creator object. Init reads a ';'-separated list of monster
 * sns, a parallel ';'-separated list of counts, and an angle, a distance and a life time. Execute
 * picks one monster config at random, decides how many to spawn, and fans their directions over
 * the angle. CreateMonster places each monster at most the given distance along its direction. It
 * gives the monster the creator's level (if the creator is a monster), team and facing, and
 * registers it as the creator's henchman when the creator is a unit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    public class SkillLogicCreateMonster : BaseSkillLogic
    {
        private List<ConfMonster>       m_cfgMonsterList = new List<ConfMonster>();

        private List<int>               m_countList = new List<int>();

        private int                     m_angle;

        private int                     m_distance;

        private int                     m_lifeTime;

        public override void Init(UnitSkill skill, UnitSkillHit skillHit, ConfSkillEffect cfgSkillEffect)
        {
            base.Init(skill, skillHit, cfgSkillEffect);

            string monsterSnStr = GetStringParam(0);
            m_angle = GetIntParam(1);
            m_distance = GetIntParam(2);
            string countStr = GetStringParam(3);
            m_lifeTime = GetIntParam(4);

            {
                // Parameter 0 must hold at least one number. Sns without a config row are dropped,
                // so the monster list can be shorter than the count list, and their positions then
                // no longer match.
                string[] temp = monsterSnStr.Split(';');
                foreach (string sn in temp)
                {
                    ConfMonster cfgMonster = ConfMonster.Get(int.Parse(sn));
                    if (cfgMonster != null)
                    {
                        m_cfgMonsterList.Add(cfgMonster);
                    }
                }

                temp = countStr.Split(';');
                foreach(string count in temp)
                {
                    m_countList.Add(Convert.ToInt32(count));
                }
            }
        }

        public override void Execute(List<UnitObject> targetList, SkillParam param)
        {
            if (m_cfgMonsterList.Count == 0)
            {
                return;
            }
            // The same random index picks the count below; it is clamped to the last count when
            // the count list is shorter.
            int randomNum = Singleton<StageRandom>.Instance.NextInt() % m_cfgMonsterList.Count;
            ConfMonster cfgMonster = m_cfgMonsterList[randomNum];
            MnVector3 dir = param.createObj.transform.Forward;
            dir.y = 0;
            // A negative angle reverses the base direction, while its absolute size still sets the
            // spread.
            if (m_angle < 0)
            {
                dir *= -1;
            }

            int count = 1;
            // With angle zero the count list is ignored and exactly one monster spawns.
            if (m_angle != 0)
            {
                if (randomNum >= m_countList.Count)
                {
                    randomNum = (m_countList.Count - 1);
                }
                count = m_countList[randomNum];
            }
         
            if (count == 1)
            {
                CreateMonster(cfgMonster, param, dir);
                return;
            }
            int absAngle = Math.Abs(m_angle);
            MnDouble begin;
            MnDouble interval;
            // The spread math matches the evenly spaced fan. For example, angle -120 with count 3
            // reverses the facing and then offsets by -60, 0 and 60 degrees.
            if (absAngle >= 360)
            {
                begin = 0;
                interval = (MnDouble)(360.0 / count * Global.DegreeToRad);
            }
            else
            {
                begin = (MnDouble)(-absAngle * 0.5 * Global.DegreeToRad);
                interval = (MnDouble)(absAngle * 1.0 / (count - 1) * Global.DegreeToRad);
            }
            for (int i = 0; i < count; i++)
            {
                MnDouble angle = begin + i * interval;
                MnVector3 tempDir = MathHelper.RotateDir(dir, angle);
                CreateMonster(cfgMonster, param, tempDir);
            }
        }

        private void CreateMonster(ConfMonster cfgMonster, SkillParam param, MnVector3 dir)
        {
            WorldObject master = param.createObj;

            MnVector3 expectPos = master.transform.Position;
            MnVector3 reachedPosition = StageHelper.GetCanReachedPosition(expectPos, dir, m_distance);

            MonsterObject monster = new MonsterObject();

            // Summons from a non-monster creator start at level 1.
            int level = 1;
            if (master is MonsterObject)
            {
                level = (master as MonsterObject).GetLevel();
            }
            monster.Init(new object[] { cfgMonster, level, null });
            monster.TeamBundleId = master.TeamBundleId;

            // The monster moves to the reachable point only when this check passes; otherwise it
            // spawns at the creator's position.
            if (StageHelper.UnitCanMoveToTarget(monster, reachedPosition, true, null))
            {
                expectPos = reachedPosition;
            }

            monster.transform.Position = StageHelper.CorrectPositionHeight(expectPos);
            // Faces the creator's facing, not the direction it was spawned along.
            monster.transform.SetForward(master.transform.Forward);
            monster.LifeTime = this.m_lifeTime;

            monster.EnterStage();
            // The collision check runs after the monster has entered the stage.
            monster.GetUnitMove().CheckCollision();

            if (master is UnitObject)
            {
                (master as UnitObject).AddHenchman(monster);
            }
        }
    }
}

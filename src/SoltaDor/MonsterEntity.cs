/*
 * Gives a monster world object its visual form: reads the monster config, loads the character
 * model, and once the model is ready sets up hit pauses, any current spasticity, buff acts or a
 * born act, and the HP bar. While the monster is inactive, a born act plays, and Update polls
 * until the monster becomes active, then stops that act. Death, revive and spasticity use
 * config-driven acts, and hit animations cycle through numbered variants.
 */
using System.Collections.Generic;
using UniCore.Act;
using UnityEngine;

namespace SoltaDor
{
    public class MonsterEntity : UnitEntity
    {
        private ConfMonster m_cfgMonster;
        /// <summary>
        /// Born act chosen by PlayInactiveAct; Update uses it to stop the same act later.
        /// </summary>
        private string m_bornActName;
        /// <summary>
        /// Set when a born act starts, telling Update to poll for activation.
        /// </summary>
        private bool m_needCheckActive;

        public MonsterEntity()
        {
        }

        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
            m_cfgMonster = (worldObj as MonsterObject).CfgMonster;
            m_name = m_cfgMonster.name;
            SetModelSn(m_cfgMonster.modelSn);
            if (m_cfgModel != null)
            {
                LoadAsset(m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Monster);
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();
            if (m_animation != null)
            {
                // Pause time i is registered under "hit", "hit1", "hit2" and so on, converted to
                // seconds. For example, [200, 150] registers "hit" at 0.2 and "hit1" at 0.15.
                for (int i = 0; i < m_cfgMonster.hitAnimPauseTime.Length; i++)
                {
                    string animName = "hit";
                    if (i > 0)
                    {
                        animName += i.ToString();
                    }
                    m_animation.AddPauseAnimInfo(animName, m_cfgMonster.hitAnimPauseTime[i] / 1000f);
                }
            }
            MonsterObject monster = m_worldObj as MonsterObject;
            UnitState state = monster.State;
            if (state.HasState(UnitStateKey.Spasticity))
            {
                // Applies a spasticity state that was already in effect before the model finished
                // loading, passing a time of 0.
                OnEnterSpasticity(0);
            }
            if (monster.IsActive)
            {
                foreach (KeyValuePair<int, UnitBuff> pair in monster.Buffs)
                {
                    string actName = pair.Value.GetActName(0);
                    if (!string.IsNullOrEmpty(actName))
                    {
                        PlayAct(actName, false, null, 1f, null);
                    }
                }
            }
            else
            {
                PlayInactiveAct();
            }
            InitHpBar();
        }

        protected void PlayInactiveAct()
        {
            MonsterObject monster = m_worldObj as MonsterObject;
            Vector3 targetPos = transform.position;
            int bornActIndex = monster.BornActIndex;
            // Index 998 selects the global special born act. Any other out-of-range index leaves
            // m_bornActName unchanged, so no act plays unless one was set earlier.
            if (bornActIndex == 998)
            {
                m_bornActName = GlobalParamConfig.monsterSpecialBornAct1;
            }
            else if (bornActIndex >= 0 && bornActIndex < m_cfgMonster.bornAct.Length)
            {
                string bornAct = m_cfgMonster.bornAct[bornActIndex];
                if (!string.IsNullOrEmpty(bornAct) && monster.BirthInfo != null)
                {
                    Vector3 birthPos;
                    float birthRange;
                    monster.BirthInfo.GetBirthInfo(out birthPos, out birthRange);
                    // Birth position and range are divided by 100 before use, so a range of 300
                    // scatters the monster within a radius of 3 around the scaled birth point.
                    transform.position = GetRandomPosInCircle(birthPos / 100f, birthRange / 100f);
                    m_bornActName = bornAct;
                }
            }
            if (!string.IsNullOrEmpty(m_bornActName))
            {
                PlayAct(m_bornActName, false, new ActMgr.OnGetAct((ActObject act) =>
                {
                    // targetPos was read before the move above, so the act targets the position
                    // the entity held before it was scattered.
                    act.TargetPosition = targetPos;
                }), 1f, null);
                m_needCheckActive = true;
            }
        }

        protected Vector3 GetRandomPosInCircle(Vector3 center, float range)
        {
            // Scales the unit-disc sample by the range and places it in the XZ plane, keeping the
            // center's height.
            Vector2 offset = Random.insideUnitCircle * range;
            return center + new Vector3(offset.x, 0f, offset.y);
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);
            if (m_needCheckActive)
            {
                MonsterObject monster = m_worldObj as MonsterObject;
                if (monster.IsActive)
                {
                    StopAct(m_bornActName, false);
                    m_needCheckActive = false;
                }
            }
        }

        protected override void PlayDieAct()
        {
            if (string.IsNullOrEmpty(m_cfgMonster.deathAct))
            {
                base.PlayDieAct();
            }
            else
            {
                PlayAct(m_cfgMonster.deathAct, false, null, 1f, null);
                // The corpse time is divided by 1000, the same scaling used for the hit pause
                // times.
                m_waitDeleteTime = m_cfgMonster.corpseRemainTime / 1000;
            }
        }

        public override void OnEnterSpasticity(int spasticityTime)
        {
            base.OnEnterSpasticity(spasticityTime);
            UnitState state = (m_worldObj as UnitObject).State;
            if (m_cfgMonster.hitAnimPauseTime.Length > 0 && state.HasState(UnitStateKey.Spasticity))
            {
                // The call to base runs first, so the state check sees the current state. With
                // three pause times and repeated spasticity, the index goes 1, 2, 0, 1, which
                // plays "hit1", "hit2", "hit", "hit1"; otherwise it resets to 0.
                m_hitActIndex = (m_hitActIndex + 1) % m_cfgMonster.hitAnimPauseTime.Length;
            }
            else
            {
                m_hitActIndex = 0;
            }
            string animName = "hit";
            if (m_hitActIndex > 0)
            {
                animName += m_hitActIndex.ToString();
            }
            PlayAnimation(GetAnimName(animName), 1f, true, true);
        }

        public bool IsHenchman
        {
            get
            {
                // A monster counts as a henchman when its world object has a Master.
                return (m_worldObj as MonsterObject).Master != null;
            }
        }

        public ConfMonster CfgMonster
        {
            get
            {
                return m_cfgMonster;
            }
        }

        public override void Revive()
        {
            base.Revive();
            if (!string.IsNullOrEmpty(m_cfgMonster.reviveAct))
            {
                PlayAct(m_cfgMonster.reviveAct, false, null, 1f, null);
            }
        }
    }
}

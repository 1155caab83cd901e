using System.Collections.Generic;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// The aim of the skill being pressed on the battle HUD: the target or point it will go to,
    /// and its area marks on the ground. Without a drag it aims at the nearest target in range;
    /// a drag on the skill pad aims it by hand (a point for DragPos skills, a direction for the
    /// others).
    /// </summary>
    public class SkillAreaEffect
    {
        private static SkillAreaEffect s_instance;

        public static SkillAreaEffect Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new SkillAreaEffect();
                }
                return s_instance;
            }
        }

        private UnitSkill m_skill;
        private bool m_dragBegin;
        private bool m_hideSkillArea;
        private long m_targetId;
        private Vector3 m_selectPosition;
        private List<SkillAreaMarkBase> m_marks = new List<SkillAreaMarkBase>();

        /// <summary>
        /// Setting a skill starts a new aim at the nearest target and shows its marks; null ends
        /// the aim.
        /// </summary>
        public UnitSkill Skill
        {
            get { return m_skill; }
            set
            {
                DestroyMarks();
                m_skill = value;
                m_dragBegin = false;
                m_targetId = 0;
                if (m_skill != null)
                {
                    InitSelectTarget();
                    CreateMarks();
                }
            }
        }

        /// <summary>
        /// True once the pad was dragged out of its dead zone during this aim.
        /// </summary>
        public bool DragBegin
        {
            get { return m_dragBegin; }
        }

        /// <summary>
        /// Hides the ground marks (a held skill fires without showing its area).
        /// </summary>
        public bool HideSkillArea
        {
            get { return m_hideSkillArea; }
            set
            {
                m_hideSkillArea = value;
                if (m_hideSkillArea)
                {
                    DestroyMarks();
                }
                else if (m_skill != null && m_marks.Count == 0)
                {
                    CreateMarks();
                }
            }
        }

        /// <summary>
        /// The aimed unit's world id, 0 for none (a drag aims at a point instead).
        /// </summary>
        public long TargetId
        {
            get { return m_targetId; }
        }

        /// <summary>
        /// The aimed point in world units: the target's position, the dragged point, or the
        /// caster's own position when nothing is aimed.
        /// </summary>
        public Vector3 SelectPosition
        {
            get { return m_selectPosition; }
        }

        /// <summary>
        /// Aims at the nearest unit in the skill's attack range that its target side allows.
        /// </summary>
        public void InitSelectTarget()
        {
            m_dragBegin = false;
            m_targetId = 0;
            if (m_skill == null || m_skill.Caster == null)
            {
                return;
            }
            var caster = m_skill.Caster;
            var skillData = m_skill.GetSkillData();
            var target = StageHelper.GetNearestUnitObject(caster, (MnDouble)skillData.AttackRange, (SkillFriendType)skillData.m_cfgSkill.targetFriend, null, m_skill);
            if (target != null)
            {
                m_targetId = target.ID;
                m_selectPosition = (Vector3)(target.transform.Position / (MnDouble)100);
            }
            else
            {
                m_selectPosition = (Vector3)(caster.transform.Position / (MnDouble)100);
            }
            UpdateMarks();
        }

        /// <summary>
        /// Aims by the pad's drag (x right, z up, length up to 1). A DragPos skill aims at the
        /// point that far out within its attack range; the others aim at the edge of the range in
        /// that direction.
        /// </summary>
        public void Drag(float x, float z)
        {
            if (m_skill == null || m_skill.Caster == null)
            {
                return;
            }
            m_dragBegin = true;
            m_targetId = 0;
            var skillData = m_skill.GetSkillData();
            Vector3 dir = new Vector3(x, 0, z);
            if (skillData.OperateType != SkillOperateType.DragPos)
            {
                dir = dir.normalized;
            }
            // Attack range is in logic units (100 = 1 world unit).
            Vector3 casterPos = (Vector3)(m_skill.Caster.transform.Position / (MnDouble)100);
            m_selectPosition = casterPos + dir * (skillData.AttackRange / 100f);
            UpdateMarks();
        }

        private void CreateMarks()
        {
            if (m_hideSkillArea)
            {
                return;
            }
            foreach (var skillHit in m_skill.GetSkillData().m_skillHits)
            {
                var cfg = skillHit.HitData.m_cfgSkillHit;
                var mark = Singleton<MeshHelper>.Instance.CreateMark(m_skill, cfg.scopeType, cfg.scopeParam, false);
                if (mark != null)
                {
                    mark.gameObject.SetActive(true);
                    mark.SetCancelStyle(false);
                    m_marks.Add(mark);
                }
            }
            UpdateMarks();
        }

        /// <summary>
        /// A drag circle sits on the aimed point; the other marks start at the caster and face it.
        /// </summary>
        private void UpdateMarks()
        {
            if (m_marks.Count == 0 || m_skill.Caster == null)
            {
                return;
            }
            Vector3 casterPos = (Vector3)(m_skill.Caster.transform.Position / (MnDouble)100);
            Vector3 dir = m_selectPosition - casterPos;
            dir.y = 0;
            // Lifted a little off the ground, as the units' own marks are.
            Vector3 offsetPos = new Vector3(0, 0.1f, 0);
            bool atPoint = m_skill.GetSkillData().OperateType == SkillOperateType.DragPos;
            foreach (var mark in m_marks)
            {
                mark.transform.position = (atPoint ? m_selectPosition : casterPos) + offsetPos;
                if (dir != Vector3.zero)
                {
                    mark.transform.forward = dir.normalized;
                }
            }
        }

        private void DestroyMarks()
        {
            foreach (var mark in m_marks)
            {
                Singleton<MeshHelper>.Instance.DestroyMark(mark.gameObject);
            }
            m_marks.Clear();
        }
    }
}

/*
 * Remaps the configured animation name through the owner's UnitEntity or PlayerHorse and plays the
 * result through the base event. The original name is then restored, so each trigger starts again
 * from the configured value.
 */
using UniCore.Act;
namespace SoltaDor
{
    [EventMenu("动作（重映射动画名称）", false)]
    public class AnimationRemapNameEvent : AnimationEvent
    {
        protected override void OnTrigger()
        {
            string name = m_animName;

            var tempEntity = m_actObj.Owner.GetComponent<EntityProxy>();

            if (tempEntity != null && tempEntity.Owner != null)
            {
                var entity = tempEntity.Owner;
                if (entity is UnitEntity)
                {
                    m_animName = (entity as UnitEntity).GetAnimName(m_animName);
                }
                else if (entity is PlayerHorse)
                {
                    m_animName = (entity as PlayerHorse).GetAnimName(m_animName);
                }
            }

            base.OnTrigger();

            m_animName = name;
        }

    }
}

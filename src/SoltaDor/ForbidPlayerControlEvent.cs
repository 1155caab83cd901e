using UniCore.Act;

namespace SoltaDor
{
    /// <summary>
    /// Disables control of the player while the act runs and enables it again on stop. This applies
    /// only when the act's owner carries an EntityProxy whose owner is a PlayerEntity.
    /// </summary>
    [EventMenu("逻辑控制/禁止操作主角", false)]
    public class ForbidPlayerControlEvent : ActEvent
    {
        /// <summary>
        /// Holds the player this event disabled, so OnStop re-enables only that one; it is cleared
        /// afterwards.
        /// </summary>
        private PlayerEntity player;

        protected override void OnTrigger()
        {
            if (m_actObj.Owner == null)
            {
                return;
            }

            var temp = m_actObj.Owner.GetComponent<EntityProxy>();

            if (temp != null && temp.Owner != null && temp.Owner is PlayerEntity)
            {
                player = temp.Owner as PlayerEntity;
                player.AllowControl = false;
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            // While the owner is null, stop leaves the player and its AllowControl value as they
            // are.
            if (m_actObj.Owner == null)
            {
                return;
            }
            if (player != null)
            {
                player.AllowControl = true;
                player = null;
            }
        }

    }

}

/*
 * Holds the position and facing of one WorldObject. Setting Position asks the owner to refresh its
 * bound. Facing changes go through SetForward, which broadcasts only when the direction differs
 * within MnDouble's tolerance.
 */
namespace SoltaDor
{
    public class MnTransform
    {
        private WorldObject m_worldObj;

        private MnVector3 m_position;
        private MnVector3 m_forward;

        public MnTransform(WorldObject worldObj)
        {
            m_worldObj = worldObj;
        }

        public MnVector3 Position
        {
            get
            {
                return m_position;
            }
            set
            {
                m_position = value;
                // Runs after the field is stored, so the owner sees the new position.
                m_worldObj.UpdateBound();
            }
        }
        public MnVector3 Forward
        {
            get
            {
                return m_forward;
            }
        }

        public void SetForward(MnVector3 forward, bool turnRound = false)
        {
            // Compares component by component with tolerance, so near-identical directions send no
            // broadcast.
            if (m_forward == forward)
            {
                return;
            }
            m_forward = forward;
            Messenger<long, MnVector3, bool>.Broadcast(1104, m_worldObj.ID, m_forward, turnRound);
        }
        public void SetFaceTarget(MnVector3 value, bool turnRound)
        {
            if (value == m_position)
            {
                return;
            }
            var view = value - m_position;
            // Dropping y keeps the facing horizontal, and the vector is not normalized: position
            // (0,0,0) and target (3,5,4) give forward (3,0,4).
            view.y = 0;
            view.Round();
            SetForward(view, turnRound);
        }
    }
}

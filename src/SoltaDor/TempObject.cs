
/*
 * Leaves the stage on the first update after the base update where m_curTime reaches m_lifeTime.
 */
namespace SoltaDor
{
    public class TempObject : WorldObject
    {
        protected int m_lifeTime;

        public override void Update(int deltaTime)
        {
            base.Update(deltaTime);
            if(m_curTime >= m_lifeTime)
            {
                this.LeaveStage();
            }
        }
    }
}

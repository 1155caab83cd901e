/*
 * Holds once the stage's CurTime reaches param 0. For example, a limit of 60 fails at 59 and holds
 * at 60.
 */
namespace SoltaDor
{
    public class RepCheckStageTimeLimit : BaseRepCondition
    {
        private int m_timeLimit; // 时间条件（秒）

        public override void Init( string[] param )
        {
            base.Init( param );

            m_timeLimit = GetParam( 0 );
        }

        public override bool OnCheck()
        {
            return StageObject.Instance.CurTime >= m_timeLimit;
        }
    }
}

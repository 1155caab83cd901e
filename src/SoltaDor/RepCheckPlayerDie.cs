/*
 * Watches unit deaths reported by the base class and raises a flag once the unit whose ID equals
 * the player's battle ID dies.
 */
namespace SoltaDor
{
    public class RepCheckPlayerDie : BaseRepCheckUnitDie
    {
        private bool m_isPlayerDie; // 玩家被击败（死亡）

        public override void Init( string[] param )
        {
            base.Init( param );

            m_isPlayerDie = false;
        }

        public override bool OnCheck()
        {
            return false;
        }

        protected override void OnUnitDie( UnitObject unitObj )
        {
            // 怪物死亡无需做处理
            if( unitObj.ID != PlayerModel.Instance.BattleID )
            {
                return;
            }

            // 玩家角色死亡
            m_isPlayerDie = true;
        }
    }
}

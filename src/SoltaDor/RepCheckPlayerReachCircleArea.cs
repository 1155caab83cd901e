/*
 * Position condition for the player alone: CheckUnit passes only the unit whose ID equals
 * PlayerModel's battle ID, and CheckPosition gives that unit's position to the base class circle
 * test.
 */
using UnityEngine;

namespace SoltaDor
{
    public class RepCheckPlayerReachCircleArea : BaseRepCheckUnitPosition
    {
        private MnVector3 m_areaCenter; // 圆心点
        private MnDouble m_areaRadius; // 半径

        public override void Init( string[] param )
        {
            base.Init( param );

            // Param 0 is the centre's X and param 1 its Z, with Y fixed at 0; param 2 is the
            // radius.
            m_areaCenter = new MnVector3( (MnDouble)GetParam( 0 ), 0,
                (MnDouble)GetParam( 1 ) );
            m_areaRadius = (MnDouble)GetParam( 2 );
        }

        protected override bool CheckUnit( UnitObject unitObj )
        {
            return unitObj.ID == PlayerModel.Instance.BattleID;
        }

        protected override bool CheckPosition( UnitObject unitObj,
            MnVector3 pos )
        {
            return base.CheckReachCircleArea(
                unitObj, pos, m_areaCenter, m_areaRadius );
        }
    }
}

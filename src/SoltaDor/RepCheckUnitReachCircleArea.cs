/*
 * Position condition for monsters: CheckUnit lets through any MonsterObject, and CheckPosition
 * gives its position to the base class circle test with the centre and radius read in Init.
 */
using UnityEngine;

namespace SoltaDor
{
    public class RepCheckUnitReachCircleArea : BaseRepCheckUnitPosition
    {
        private int m_unitSpawnSn; // 怪物spawn编号
        private MnVector3 m_areaCenter; // 圆心点
        private MnDouble m_areaRadius; // 半径

        public override void Init( string[] param )
        {
            base.Init( param );

            // Param 0 is the spawn number, so the circle values start at param 1: 1–2 are the
            // centre's X/Z, Y is 0, and 3 is the radius.
            m_unitSpawnSn = GetParam( 0 );
            m_areaCenter = new MnVector3( (MnDouble)GetParam( 1 ), 0,
                (MnDouble)GetParam( 2 ) );
            m_areaRadius = (MnDouble)GetParam( 3 );
        }

        protected override bool CheckUnit( UnitObject unitObj )
        {
            return unitObj is MonsterObject;
        }

        protected override bool CheckPosition( UnitObject unitObj,
            MnVector3 pos )
        {
            return base.CheckReachCircleArea(
                unitObj, pos, m_areaCenter, m_areaRadius );
        }
    }
}

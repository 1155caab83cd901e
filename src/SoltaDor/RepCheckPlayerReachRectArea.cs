/*
 * Position condition for the player alone: CheckUnit passes only the unit whose ID equals
 * PlayerModel's battle ID, and CheckPosition gives that unit's position to the base class
 * rectangle test with the corner, size and direction read in Init.
 */
using UnityEngine;

namespace SoltaDor
{
    public class RepCheckPlayerReachRectArea : BaseRepCheckUnitPosition
    {
        private MnVector3 m_rectPos; // 左下角坐标
        private MnVector3 m_rectSize; // 宽长高尺寸
        private MnVector3 m_rectDir; // 长朝向矢量

        public override void Init( string[] param )
        {
            base.Init( param );

            // Six params in X/Z pairs: 0–1 are the corner, 2–3 the size and 4–5 the direction; Y
            // is 0 in all three vectors.
            m_rectPos = new MnVector3( (MnDouble)GetParam( 0 ), 0,
                (MnDouble)GetParam( 1 ) );
            m_rectSize = new MnVector3( (MnDouble)GetParam( 2 ), 0,
                (MnDouble)GetParam( 3 ) );
            m_rectDir = new MnVector3(
                (MnDouble)GetParam( 4 ),
                0,
                (MnDouble)GetParam( 5 ) );
        }

        protected override bool CheckUnit( UnitObject unitObj )
        {
            return unitObj.ID == PlayerModel.Instance.BattleID;
        }

        protected override bool CheckPosition( UnitObject unitObj,
            MnVector3 pos )
        {
            return base.CheckReachRectArea(
                unitObj, pos, m_rectPos, m_rectSize, m_rectDir );
        }
    }
}

/*
 * Position condition for monsters: CheckUnit lets through any MonsterObject, and CheckPosition
 * gives its position to the base class rectangle test with the corner, size and direction read in
 * Init.
 */
using UnityEngine;

namespace SoltaDor
{
    public class RepCheckUnitReachRectArea : BaseRepCheckUnitPosition
    {
        private int m_unitSpawnSn; // 怪物spawn编号
        private MnVector3 m_rectPos; // 左下角坐标
        private MnVector3 m_rectSize; // 宽长高尺寸
        private MnVector3 m_rectDir; // 长朝向矢量

        public override void Init( string[] param )
        {
            base.Init( param );

            // Param 0 is the spawn number, so the rectangle values start at param 1: 1–2 are the
            // corner, 3–4 the size and 5–6 the direction, each as X/Z with Y set to 0.
            m_unitSpawnSn = GetParam( 0 );
            m_rectPos = new MnVector3( (MnDouble)GetParam( 1 ), 0,
                (MnDouble)GetParam( 2 ) );
            m_rectSize = new MnVector3( (MnDouble)GetParam( 3 ), 0,
                (MnDouble)GetParam( 4 ) );
            m_rectDir = new MnVector3(
                (MnDouble)GetParam( 5 ),
                0,
                (MnDouble)GetParam( 6 ) );
        }

        protected override bool CheckUnit( UnitObject unitObj )
        {
            return unitObj is MonsterObject;
        }

        protected override bool CheckPosition( UnitObject unitObj,
            MnVector3 pos )
        {
            return base.CheckReachRectArea(
                unitObj, pos, m_rectPos, m_rectSize, m_rectDir );
        }
    }
}

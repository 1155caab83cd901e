/*
 * Base for conditions met when a unit reaches a region. Each move message for a unit that passes
 * CheckUnit stores the CheckPosition result, and OnCheck reports that stored flag. The circle and
 * rect helpers choose their test from the unit's collision shape.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
    /// <summary>
    /// 单位到达指定位置关卡条件
    /// </summary>
    public class BaseRepCheckUnitPosition : BaseRepCondition
    {
        /// <summary>
        /// Holds the latest move result, not a sticky one: a later move outside the area sets it
        /// back to false unless CheckCondition has already latched success.
        /// </summary>
        private bool m_isReach = false;

        public override void Init(string[] param)
        {
            base.Init(param);
            m_isReach = false;
            Messenger<long, MnVector3>.AddListener(Protocol.E_MESSENGER_UNIT_MOVE, OnUnitMove);
        }

        public override void DeInit()
        {
            base.DeInit();
            Messenger<long, MnVector3>.RemoveListener(Protocol.E_MESSENGER_UNIT_MOVE, OnUnitMove);
        }

        public override bool OnCheck()
        {
            return m_isReach;
        }

        private void OnUnitMove(long id, MnVector3 pos)
        {
            // Once CheckCondition has latched success, further moves are ignored.
            if (IsSuccess)
            {
                return;
            }

            var obj = StageObject.Instance.GetWorldObject(id);
            var unitObj = obj as UnitObject;
            if (unitObj == null || !CheckUnit(unitObj))
            {
                return;
            }

            m_isReach = CheckPosition(unitObj, pos);
        }

        /// <summary>
        /// Sphere and cylinder units are tested as a circle of their Radius. Cube units are tested
        /// as a rectangle of Size.x by Size.z, turned by their forward. Any other collision type
        /// never counts as reaching.
        /// </summary>
        protected bool CheckReachCircleArea(UnitObject unitObj, MnVector3 pos, MnVector3 areaCenter, MnDouble areaRaidus)
        {
            switch (unitObj.CollisionType)
            {
                case ModelCollisionType.Cylinder:
                case ModelCollisionType.Sphere:
                    return CollisionHelper.IsTwoCircleIntersect(pos, unitObj.Radius, areaCenter, areaRaidus);
                case ModelCollisionType.Cube:
                    return CollisionHelper.IsRectAndCircleIntersect(pos, unitObj.transform.Forward, unitObj.Size.x, unitObj.Size.z, areaCenter, areaRaidus);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same shape dispatch as the circle test, but the area is a rectangle with its
        /// own forward. A cube unit is tested rect against rect, using full Size vectors.
        /// </summary>
        protected bool CheckReachRectArea(UnitObject unitObj, MnVector3 pos, MnVector3 areaCenter, MnVector3 areaSize, MnVector3 areaForard)
        {
            switch (unitObj.CollisionType)
            {
                case ModelCollisionType.Cylinder:
                case ModelCollisionType.Sphere:
                    return CollisionHelper.IsRectAndCircleIntersect(areaCenter, areaForard, areaSize.x, areaSize.z, pos, unitObj.Radius);
                case ModelCollisionType.Cube:
                    return CollisionHelper.IsTwoRectIntersect(pos, unitObj.transform.Forward, unitObj.Size, areaCenter, areaForard, areaSize);
                default:
                    return false;
            }
        }

        /// <summary>
        /// By default every unit is accepted.
        /// </summary>
        protected virtual bool CheckUnit(UnitObject unitObj)
        {
            return true;
        }

        /// <summary>
        /// By default every position counts, so without an override the first move of any unit
        /// meets the condition.
        /// </summary>
        protected virtual bool CheckPosition(UnitObject unitObj, MnVector3 pos)
        {
            return true;
        }
    }
}

/*
 * Reports whether the stage object with the given id is a unit that is moving; non-units and
 * missing ids give false.
 */
using XLua;

namespace SoltaDor
{
    public class BattleLogicProxy
    {
        public static bool IsObjectMoving(long id)
        {
            var unit = StageObject.Instance.GetWorldObject(id) as UnitObject;
            if (unit == null)
            {
                return false;
            }
            return unit.IsMoving;
        }
    }
}

/*
 * Behaviour-tree condition that passes only while a StageObject instance exists and reports
 * IsFighting.
 */
using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace SoltaDor
{
    [Description("判断副本区域是否触发")]
    [Category("Battle")]
    public class CheckRepZoneTrigger : ConditionTask<AIOwner> {
        protected override string info {
            get {
                return "判断副本区域是否触发";
            }
        }
        protected override bool OnCheck()
        {
            // Having no stage instance counts as not fighting.
            if (StageObject.Instance == null)
                return false;

            return StageObject.Instance.IsFighting;
        }
    }
}

/*
 * Succeeds once more than AIInterval has passed since the blackboard time AITime. It checks on
 * start and on every update, and ends at once when no stage exists.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("等待")]
    public class Wait : ActionTask
    {
        [BlackboardOnly]
        public BBParameter<long> AITime;
        [BlackboardOnly]
        public BBParameter<int> AIInterval;

        public CompactStatus m_finishStatus = CompactStatus.Success;

        protected override string info
        {
            get
            {
                return "等待";
            }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            if(StageObject.Instance == null)
            {
                EndAction(true);
                return;
            }

            // The test is strict: with AITime 1000 and AIInterval 500, the action ends at time
            // 1501, not 1500.
            if(StageObject.Instance.CurTime - AITime.value > AIInterval.value)
            {
                EndAction(true);
                return;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if(StageObject.Instance.CurTime - AITime.value > AIInterval.value)
            {
                EndAction(true);
            }
        }
    }
}

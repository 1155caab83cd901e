/*
 * Picks a random direction in the ground plane, stores a point the unit can reach in that
 * direction in m_target, and ends at once.
 */
using System;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using UnityEngine;

namespace SoltaDor
{
    [Category("Battle")]
    [Description("随机移动位置")]
    public class RandomMovePosition : ActionTask<AIOwner>
    {
        public BBParameter<MnVector3> m_target;

        public float m_range = 1000;

        protected override string info
        {
            get
            {
                return "随机移动位置";
            }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            if(StageObject.Instance == null)
            {
                EndAction(false);
                return;
            }

            // The random integer is used as an angle in degrees and converted to radians; the
            // angle and the direction are then rounded to two decimal places.
            MnDouble angle = Singleton<StageRandom>.Instance.NextInt() * Math.PI / 180;
            angle.Round(2);

            MnVector3 dir = new MnVector3(Math.Cos(angle), 0, Math.Sin(angle));
            dir.Round(2);

            m_target.value = StageHelper.GetCanMovedPosition(agent.m_unitObj.transform.Position, dir, m_range / 100);

            EndAction();
        }
    }
}

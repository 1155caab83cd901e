using UnityEngine;
using UniCore;
using UniCore.Act;

namespace SoltaDor
{
    /// <summary>
    /// Plays a clip on the PlayableAnimation found under a named mount point of the act's owner, at
    /// the act's simulation speed. When the owner behind that object's EntityProxy is a UnitEntity,
    /// it remaps the clip name first. On stop, the clip is halted only if forced or interrupted.
    /// </summary>
    [EventMenu("挂件动作", false)]
    public class BindObjectAnimationEvent : ActEvent
    {
        [Show("绑点")]
        public string m_mount;

        [Show("动画名称")]
        public string m_animName;

        [Show("还原动画")]
        public bool m_autoSwitch = true;

        [Show("强制结束动画")]
        public bool m_forceStop = false;

        [Show("过渡时间")]
        public float m_fadeTime = 0.1f;

        /// <summary>
        /// Found again on every trigger; OnStop uses it together with m_clip.
        /// </summary>
        private PlayableAnimation m_animation;

        private AnimationClip m_clip;

        protected override void OnLoadRes()
        {
            base.OnLoadRes();
        }

        protected override bool IsResReady()
        {
            // An empty name makes the event report that its resources are not ready and logs the
            // owner's name, or "null" when there is no owner.
            if (string.IsNullOrEmpty(m_animName))
            {
                var owner = m_actObj.Owner;
                GameLog.Caizhuen.Error("挂件动作动画名称为空.({0})", owner != null ? owner.name : "null");
                return false;
            }
            return true;
        }

        protected override void OnTrigger()
        {
            // Cleared first so that a failed lookup does not reuse an animation from an earlier
            // trigger.
            m_animation = null;

            if (string.IsNullOrEmpty(m_mount) == false)
            {
                var obj = SceneUtils.FindChild(m_actObj.Owner, m_mount);
                if (obj != null)
                {
                    m_animation = obj.GetComponentInChildren<PlayableAnimation>();
                }
            }

            // Does nothing when the mount is empty or missing, or when it has no PlayableAnimation
            // in its children.
            if (m_animation == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(m_animName) == false)
            {
                string name = m_animName;
                var entity = m_animation.GetComponent<EntityProxy>();
                if (entity != null && entity.Owner != null && entity.Owner is UnitEntity)
                {
                    name = (entity.Owner as UnitEntity).GetAnimName(name);
                }

                // Kept until stop; a clip name that is not found leaves it null, and nothing is
                // played.
                m_clip = m_animation.GetClip(name);
                if (m_clip != null)
                {
                    m_animation.PlayAnimation(m_clip, m_actObj.SimulationSpeed, m_autoSwitch,true, m_fadeTime);
                }
            }
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            // Ending normally without m_forceStop leaves the clip running on the mount.
            if (m_forceStop || interrupt)
            {
                if (m_animation != null && m_clip != null)
                {
                    m_animation.StopAnimation(m_clip);
                    m_clip = null;
                }
            }
        }

    }
}

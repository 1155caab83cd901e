/*
 * Freezes the act owner's PlayableAnimation on a random clip from the list, at a random point
 * within it. On stop it lifts the pause and either restores the pause info that clip had before or
 * removes the entry this event added. OnTrigger keeps the clip name, whether prior pause info
 * existed and its time in fields for OnStop to use.
 */
using System.Collections.Generic;
using UnityEngine;     
using UniCore;
using UniCore.Act;
using XLua;

namespace SoltaDor
{
    [EventMenu("随机动作定格", false)]
    public class RandomAnimationPauseEvent : ActEvent
    {
        [Show("动画列表")]
        public List<string> m_animList;

        private PlayableAnimation m_animation;
        private string m_animName;
        private bool m_needResetPauseAnimInfo;
        private float m_pauseTime;

        public RandomAnimationPauseEvent() : base()
        {
        }

        protected override void OnTrigger()
        {
            var ownerObj = m_actObj.Owner;
            m_animation = ownerObj.GetComponent<PlayableAnimation>();
            if (m_animation == null)
            {
                return;
            }
            List<AnimationClip> clips = new List<AnimationClip>();
            // Names with no matching clip are skipped; if none match, the trigger returns without
            // pausing anything.
            foreach (var name in m_animList)
            {
                var clip = m_animation.GetClip(name);
                if (clip != null)
                {
                    clips.Add(clip);
                }
            }

            if (clips.Count == 0)
            {
                return;
            }

            // Integer Range excludes 10000, and the modulo maps the roll to a clip index; e.g. 7
            // clips and a roll of 9999 give index 3.
            var index = UnityEngine.Random.Range(0, 10000) % clips.Count;
            var anim = clips[index];

            m_animName = anim.name;
            var curTime = UnityEngine.Random.Range(0f, 1f) * anim.length;
            // Read before AddPauseAnimInfo so any pause time the clip already had is captured for
            // OnStop to put back.
            m_needResetPauseAnimInfo = m_animation.GetPauseAnimInfo(m_animName, out m_pauseTime);
            m_animation.AddPauseAnimInfo(m_animName, curTime);
            m_animation.NeedPauseAnim = true;
            m_animation.PlayAnimation(anim, 1f, true);
            m_animation.Evaluate(curTime);
        }

        protected override void OnStop(bool interrupt)
        {
            base.OnStop(interrupt);
            if (m_animation != null)
            {
                m_animation.NeedPauseAnim = false;
                if (!string.IsNullOrEmpty(m_animName) && m_needResetPauseAnimInfo)
                {
                    m_animation.AddPauseAnimInfo(m_animName, m_pauseTime);
                }
                else
                {
                    m_animation.RemovePauseAnimInfo(m_animName);
                }
            }
            m_animName = string.Empty;
            m_needResetPauseAnimInfo = false;
        }
    }
}

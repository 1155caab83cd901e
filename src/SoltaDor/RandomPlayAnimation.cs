/*
 * Plays a random name from m_animNames on the attached PlayableAnimation after a random wait
 * between m_minTime and m_maxTime, then draws a new wait. Awake picks the first wait, and Update
 * accumulates time and fires once it reaches that wait.
 */
using UnityEngine;
using UniCore;

namespace SoltaDor
{
    /// <summary>
    /// 随机播放动画脚本
    /// </summary>
    public class RandomPlayAnimation : MonoBehaviour
    {
        /// <summary>
        /// 动画名列表
        /// </summary>
        public string[] m_animNames;

        /// <summary>
        /// 随机间隔时长
        /// </summary>
        public float m_minTime = 3f;
        public float m_maxTime = 10f;

        /// <summary>
        /// 动画播放器
        /// </summary>
        private PlayableAnimation m_animation;

        /// <summary>
        /// 随机区间时长
        /// </summary>
        private float m_time;
        private float m_triggerTime;

        private void Awake()
        {
            m_animation = GetComponent<PlayableAnimation>();
            // The float overload of Random.Range includes both ends, e.g. any wait from 3 to 10
            // seconds.
            m_triggerTime = Random.Range(m_minTime, m_maxTime);
        }

        private void Update()
        {
            // A missing PlayableAnimation or an empty name list skips the frame without advancing
            // the timer.
            if(m_animation == null || m_animNames.Length == 0)
            {
                return;
            }
            m_time += Time.deltaTime;
            if (m_time >= m_triggerTime)
            {
                // 随机剧情动画
                string animName = m_animNames[Random.Range(0, m_animNames.Length)];
                // A null or empty name leaves the timer past its trigger, so another name is drawn
                // on the next frame.
                if (!string.IsNullOrEmpty(animName))
                {
                    m_animation.PlayAnimation(animName, 1, true, true, 0.1f);
                    m_triggerTime = Random.Range(m_minTime, m_maxTime);
                    m_time = 0;
                }
            }
        }
    }
}

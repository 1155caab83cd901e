using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// Plays a model's clips by name. The engine draws no animation, so this keeps the playing
    /// state: the current clip of each layer, its time and speed, pauses, and the switch back to
    /// the previous clip when a non-looping clip with autoSwitch reaches its end.
    /// </summary>
    public class PlayableAnimation : MonoBehaviour
    {
        public enum UpdateMode
        {
            /// <summary>Advances by itself every frame.</summary>
            Animate,
            /// <summary>Advances only through Evaluate.</summary>
            ManualUpdate,
            /// <summary>Advances through Evaluate, called by the entity that shows it in UI.</summary>
            FollowUI,
        }

        private class LayerState
        {
            public AnimationClip m_clip;
            public float m_time;
            public float m_speed = 1f;
            public bool m_autoSwitch;
            public AnimationClip m_previousClip;
            public float m_previousSpeed = 1f;
        }

        public UpdateMode m_updateMode = UpdateMode.Animate;

        /// <summary>
        /// A second animation played together with this one (e.g. the rider of a mount).
        /// </summary>
        public PlayableAnimation m_relativePA;

        /// <summary>
        /// The model's own clips; UpdateCommonClips adds to and replaces them by name.
        /// </summary>
        public AnimationClip[] m_clips;

        private Dictionary<string, AnimationClip> m_clipDict;

        private LayerState m_mainLayer = new LayerState();

        private LayerState m_upBodyLayer = new LayerState();

        private bool m_upBodyMaskEnabled;

        private Dictionary<string, float> m_pauseAnimInfo = new Dictionary<string, float>();

        private Action<string> m_onAnimationStart;

        /// <summary>
        /// While set, a clip that has a pause entry stops at that time.
        /// </summary>
        public bool NeedPauseAnim { get; set; }

        private Dictionary<string, AnimationClip> ClipDict
        {
            get
            {
                if (m_clipDict == null)
                {
                    m_clipDict = new Dictionary<string, AnimationClip>();
                    if (m_clips != null)
                    {
                        foreach (var clip in m_clips)
                        {
                            if (clip != null)
                            {
                                m_clipDict[clip.name] = clip;
                            }
                        }
                    }
                }
                return m_clipDict;
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationClip clip;
            if (name != null && ClipDict.TryGetValue(name, out clip))
            {
                return clip;
            }
            return null;
        }

        public void UpdateCommonClips(AnimationClip[] clips)
        {
            if (clips == null)
            {
                return;
            }
            foreach (var clip in clips)
            {
                if (clip != null)
                {
                    ClipDict[clip.name] = clip;
                }
            }
        }

        public void PlayAnimation(string name, float speed, bool autoSwitch, bool isMainLayer = true, float fadeTime = 0.1f)
        {
            var clip = GetClip(name);
            if (clip != null)
            {
                PlayAnimation(clip, speed, autoSwitch, isMainLayer, fadeTime);
            }
        }

        /// <summary>
        /// Starts clip from its beginning. With autoSwitch, a clip that does not loop hands back to
        /// the clip that was playing before it once it ends. fadeTime only blends the picture,
        /// which the engine does not draw.
        /// </summary>
        public void PlayAnimation(AnimationClip clip, float speed, bool autoSwitch, bool isMainLayer = true, float fadeTime = 0.1f)
        {
            if (clip == null)
            {
                return;
            }
            var layer = isMainLayer ? m_mainLayer : m_upBodyLayer;
            if (layer.m_clip != null && layer.m_clip != clip)
            {
                layer.m_previousClip = layer.m_clip;
                layer.m_previousSpeed = layer.m_speed;
            }
            layer.m_clip = clip;
            layer.m_time = 0f;
            layer.m_speed = speed;
            layer.m_autoSwitch = autoSwitch;
            if (m_onAnimationStart != null)
            {
                m_onAnimationStart(clip.name);
            }
        }

        public void StopAnimation(string name)
        {
            StopAnimation(GetClip(name));
        }

        /// <summary>
        /// Stops clip on whichever layer plays it; that layer goes back to its previous clip.
        /// </summary>
        public void StopAnimation(AnimationClip clip)
        {
            if (clip == null)
            {
                return;
            }
            foreach (var layer in new[] { m_mainLayer, m_upBodyLayer })
            {
                if (layer.m_clip == clip)
                {
                    SwitchBack(layer);
                }
            }
        }

        public bool IsAnimPlaying(string name)
        {
            return (m_mainLayer.m_clip != null && m_mainLayer.m_clip.name == name)
                || (m_upBodyLayer.m_clip != null && m_upBodyLayer.m_clip.name == name);
        }

        /// <summary>
        /// Advances the playing clips by deltaTime (times their speed).
        /// </summary>
        public void Evaluate(float deltaTime)
        {
            Step(m_mainLayer, deltaTime);
            Step(m_upBodyLayer, deltaTime);
        }

        /// <summary>
        /// Drops what is playing and starts again from nothing; singleLayer also drops the
        /// upper-body layer's mask.
        /// </summary>
        public void Restart(bool singleLayer)
        {
            m_mainLayer = new LayerState();
            m_upBodyLayer = new LayerState();
            if (singleLayer)
            {
                m_upBodyMaskEnabled = false;
            }
        }

        /// <summary>
        /// Stops everything and forgets the clips added by UpdateCommonClips.
        /// </summary>
        public void Clear()
        {
            m_mainLayer = new LayerState();
            m_upBodyLayer = new LayerState();
            m_clipDict = null;
        }

        public void EnableUpBodyMask(bool enable)
        {
            m_upBodyMaskEnabled = enable;
        }

        public void AddPauseAnimInfo(string name, float time)
        {
            m_pauseAnimInfo[name] = time;
        }

        public void RemovePauseAnimInfo(string name)
        {
            if (name != null)
            {
                m_pauseAnimInfo.Remove(name);
            }
        }

        public bool GetPauseAnimInfo(string name, out float time)
        {
            return m_pauseAnimInfo.TryGetValue(name, out time);
        }

        public void AddAnimationStart(Action<string> callback)
        {
            m_onAnimationStart += callback;
        }

        public void RemoveAnimationStart(Action<string> callback)
        {
            m_onAnimationStart -= callback;
        }

        private void Update()
        {
            if (m_updateMode == UpdateMode.Animate)
            {
                Evaluate(Time.deltaTime);
            }
        }

        private void Step(LayerState layer, float deltaTime)
        {
            var clip = layer.m_clip;
            if (clip == null)
            {
                return;
            }
            float time = layer.m_time + deltaTime * layer.m_speed;
            float pauseTime;
            if (NeedPauseAnim && m_pauseAnimInfo.TryGetValue(clip.name, out pauseTime) && time >= pauseTime)
            {
                layer.m_time = pauseTime;
                return;
            }
            layer.m_time = time;
            // A clip without length (a placeholder) never ends.
            if (clip.length > 0f && !clip.isLooping && time >= clip.length)
            {
                if (layer.m_autoSwitch)
                {
                    SwitchBack(layer);
                }
                else
                {
                    layer.m_time = clip.length;
                }
            }
        }

        private void SwitchBack(LayerState layer)
        {
            var previous = layer.m_previousClip;
            layer.m_clip = null;
            layer.m_time = 0f;
            layer.m_previousClip = null;
            if (previous != null)
            {
                layer.m_clip = previous;
                layer.m_speed = layer.m_previousSpeed;
                layer.m_autoSwitch = false;
                if (m_onAnimationStart != null)
                {
                    m_onAnimationStart(previous.name);
                }
            }
        }
    }
}

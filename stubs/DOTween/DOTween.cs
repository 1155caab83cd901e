// Stand-in for DOTween (DG.Tweening): the static entry points and the tween manager.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum RotateMode
    {
        // Shortest way round to the end angles.
        Fast,
        // Straight from the start angles to the end angles, even past 360.
        FastBeyond360,
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        private static readonly List<Tween> s_tweens = new List<Tween>();
        private static DOTweenComponent s_driver;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(getter, setter, endValue, duration, new FloatPlugin());
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int>(getter, setter, endValue, duration, new IntPlugin());
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return new TweenerCore<Vector2>(getter, setter, endValue, duration, new Vector2Plugin());
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(getter, setter, endValue, duration, new Vector3Plugin());
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Kills every tween whose id or target is targetOrId (a tween passed here is killed itself).</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in Matching(targetOrId, null))
            {
                t.Kill(complete);
                n++;
            }
            return n;
        }

        /// <summary>Pauses every tween whose id or target is targetOrId.</summary>
        public static int Pause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in Matching(targetOrId, null))
            {
                t.Pause();
                n++;
            }
            return n;
        }

        /// <summary>Restarts every tween with this target and this id.</summary>
        public static int Restart(object target, object id)
        {
            int n = 0;
            foreach (Tween t in Matching(target, id))
            {
                t.Restart();
                n++;
            }
            return n;
        }

        /// <summary>Kills every tween without completing it.</summary>
        public static void Clear(bool destroy = false)
        {
            foreach (Tween t in s_tweens.ToArray())
            {
                t.Kill(false);
            }
            s_tweens.Clear();
        }

        private static List<Tween> Matching(object targetOrId, object id)
        {
            var list = new List<Tween>();
            if (targetOrId == null)
            {
                return list;
            }
            foreach (Tween t in s_tweens)
            {
                if (!t.active || t.sequenceParent != null)
                {
                    continue;
                }
                bool hit = id != null
                    ? ReferenceEquals(t.target, targetOrId) && id.Equals(t.id)
                    : ReferenceEquals(t, targetOrId) || ReferenceEquals(t.target, targetOrId) || targetOrId.Equals(t.id);
                if (hit)
                {
                    list.Add(t);
                }
            }
            return list;
        }

        internal static void Add(Tween t)
        {
            if (s_driver == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_driver = go.AddComponent<DOTweenComponent>();
            }
            s_tweens.Add(t);
        }

        /// <summary>Advances every running tween by dt seconds; called by the driver each frame.</summary>
        internal static void Update(float dt)
        {
            foreach (Tween t in s_tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null)
                {
                    continue;
                }
                // A tween whose engine object was destroyed dies with it.
                var o = t.target as UnityEngine.Object;
                if (t.target is UnityEngine.Object && o == null)
                {
                    t.Kill(false);
                    continue;
                }
                try
                {
                    t.Update(dt);
                }
                catch (Exception e)
                {
                    Debug.LogError("DOTween: tween update failed: " + e);
                    t.Kill(false);
                }
            }
            s_tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        internal static void DriverDestroyed(DOTweenComponent driver)
        {
            if (s_driver == driver)
            {
                s_driver = null;
                Clear();
            }
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>The hidden driver object: advances all tweens once a frame by the scaled frame time.</summary>
    public sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        private void OnDestroy()
        {
            DOTween.DriverDestroyed(this);
        }
    }
}

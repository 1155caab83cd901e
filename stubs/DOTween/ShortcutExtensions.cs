// Stand-in for DOTween's shortcut extensions on engine types (DOFade, DOScale, DOMove ...).
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        private static Tweener Float(object target, DOGetter<float> getter, DOSetter<float> setter, float end, float duration)
        {
            var t = new TweenerCore<float>(getter, setter, end, duration, new FloatPlugin());
            t.target = target;
            return t;
        }

        private static Tweener Vector(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 end, float duration)
        {
            var t = new TweenerCore<Vector3>(getter, setter, end, duration, new Vector3Plugin());
            t.target = target;
            return t;
        }

        private static Color WithAlpha(Color c, float a)
        {
            c.a = a;
            return c;
        }

        // ---- alpha ----

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Float(target, () => target.alpha, x => target.alpha = x, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, x => target.color = WithAlpha(target.color, x), endValue, duration);
        }

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, x => target.color = WithAlpha(target.color, x), endValue, duration);
        }

        // ---- transform ----

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.position, x => target.position = Snap(x, snapping), endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, x => target.localPosition = Snap(x, snapping), endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = snapping ? Mathf.Round(x) : x;
                target.localPosition = p;
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = snapping ? Mathf.Round(y) : y;
                target.localPosition = p;
            }, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration, mode);
        }

        private static Tweener Rotate(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            // Fast: each angle turns the short way (at most 180 degrees) to the end angle.
            var t = new TweenerCore<Vector3>(getter, setter, endValue, duration, new Vector3Plugin());
            t.target = target;
            if (mode == RotateMode.Fast)
            {
                t.endFromStart = (from, end) => new Vector3(from.x + DeltaAngle(from.x, end.x),
                    from.y + DeltaAngle(from.y, end.y), from.z + DeltaAngle(from.z, end.z));
            }
            return t;
        }

        /// <summary>Signed shortest turn from a to b, in -180..180.</summary>
        private static float DeltaAngle(float a, float b)
        {
            float d = (b - a) % 360f;
            if (d > 180f)
            {
                d -= 360f;
            }
            else if (d < -180f)
            {
                d += 360f;
            }
            return d;
        }

        /// <summary>
        /// Shakes the local position round where it started, strength units at most per axis, vibrato
        /// times a second, weaker towards the end when fadeOut; ends back at the start.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            // The randomness argument is never read in this stub, so each axis gets an independent
            // uniform offset. In DOTween, randomness varies the direction of each shake step.
            var random = new System.Random();
            Vector3 origin = Vector3.zero;
            Vector3 offset = Vector3.zero;
            int step = -1;
            var t = new TweenerCore<float>(() => 0f, e =>
            {
                if (e >= 1f)
                {
                    target.localPosition = origin;
                    return;
                }
                int s = (int)(e * duration * vibrato);
                if (s != step)
                {
                    step = s;
                    float k = fadeOut ? 1f - e : 1f;
                    offset = new Vector3(strength.x * k * (float)(random.NextDouble() * 2 - 1),
                        strength.y * k * (float)(random.NextDouble() * 2 - 1), strength.z * k * (float)(random.NextDouble() * 2 - 1));
                }
                target.localPosition = Snap(new Vector3(origin.x + offset.x, origin.y + offset.y, origin.z + offset.z), snapping);
            }, 1f, duration, new FloatPlugin());
            t.target = target;
            t.easeType = Ease.Linear;
            t.onStartup = () => origin = target.localPosition;
            return t;
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.anchoredPosition.x, x =>
            {
                Vector2 p = target.anchoredPosition;
                p.x = snapping ? Mathf.Round(x) : x;
                target.anchoredPosition = p;
            }, endValue, duration);
        }

        /// <summary>Kills the tweens whose target is this component.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        // ---- UI ----

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return Float(target, () => target.fillAmount, x => target.fillAmount = Mathf.Clamp01(x), endValue, duration);
        }

        /// <summary>
        /// The richTextEnabled argument is ignored here, so tags are revealed one character at a
        /// time like any other text. DOTween, when it is true, keeps rich-text tags whole while
        /// revealing.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
        {
            var t = new TweenerCore<string>(() => target.text, x => target.text = x, endValue, duration, new StringPlugin());
            t.target = target;
            return t;
        }

        /// <summary>
        /// The snapping argument is ignored in this stub. DOTween rounds the tweened value to whole
        /// numbers when it is true.
        /// </summary>
        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.horizontalNormalizedPosition, x => target.horizontalNormalizedPosition = x, endValue, duration);
        }

        // ---- material ----

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return Float(target, () => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration);
        }

        public static Tweener DOOffset(this Material target, Vector2 endValue, string property, float duration)
        {
            var t = new TweenerCore<Vector2>(() => target.GetTextureOffset(property), x => target.SetTextureOffset(property, x), endValue, duration, new Vector2Plugin());
            t.target = target;
            return t;
        }

        private static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }
}

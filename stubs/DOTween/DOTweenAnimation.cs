// Stand-in for DOTween's DOTweenAnimation component: one tween described by fields a view sets.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum DOTweenAnimationType
    {
        None,
        // transform.position / localPosition to endValueV3
        Move,
        LocalMove,
        // eulerAngles / localEulerAngles to endValueV3
        Rotate,
        LocalRotate,
        // localScale to endValueV3
        Scale,
        // alpha of the CanvasGroup (else the Graphic) to endValueFloat
        Fade,
        // Text.text to endValueString
        Text,
    }

    /// <summary>
    /// Makes its tween at Start (or on the first DOPlay/DORestart), with the tween's target set to
    /// this GameObject and its id to <see cref="id"/>, so DOTween.Restart(gameObject, id) reaches it.
    /// onTweenCreated runs each time the tween is made, onComplete each time it ends (when the
    /// matching has* flag is set). autoKill is off unless the view sets it, so the tween can be replayed.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType = DOTweenAnimationType.None;
        // Tweened component; when unset, the one on this GameObject that the type needs.
        public Component target;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public string id = "";
        public bool isRelative;
        public bool autoPlay = true;
        public bool autoKill;
        public float endValueFloat;
        public Vector3 endValueV3;
        public string endValueString = "";

        public bool hasOnComplete;
        public UnityEvent onComplete = new UnityEvent();
        public bool hasOnTweenCreated;
        public UnityEvent onTweenCreated = new UnityEvent();

        public Tween tween;

        private void Start()
        {
            if (tween == null)
            {
                CreateTween();
                if (tween != null && !autoPlay)
                {
                    tween.Pause();
                }
            }
        }

        private void OnDestroy()
        {
            if (tween != null)
            {
                tween.Kill(false);
                tween = null;
            }
        }

        public void CreateTween()
        {
            if (tween != null)
            {
                tween.Kill(false);
                tween = null;
            }
            Tweener t = MakeTweener();
            if (t == null)
            {
                return;
            }
            t.target = gameObject;
            t.id = id;
            t.delay = delay;
            t.autoKill = autoKill;
            t.SetEase(easeType).SetLoops(loops, loopType);
            if (isRelative)
            {
                t.SetRelative();
            }
            t.OnComplete(() =>
            {
                if (hasOnComplete && onComplete != null)
                {
                    onComplete.Invoke();
                }
            });
            tween = t;
            if (hasOnTweenCreated && onTweenCreated != null)
            {
                onTweenCreated.Invoke();
            }
        }

        private Tweener MakeTweener()
        {
            Transform tr = target != null ? target.transform : transform;
            switch (animationType)
            {
                case DOTweenAnimationType.Move:
                    return tr.DOMove(endValueV3, duration);
                case DOTweenAnimationType.LocalMove:
                    return tr.DOLocalMove(endValueV3, duration);
                case DOTweenAnimationType.Rotate:
                    return tr.DORotate(endValueV3, duration);
                case DOTweenAnimationType.LocalRotate:
                    return tr.DOLocalRotate(endValueV3, duration);
                case DOTweenAnimationType.Scale:
                    return tr.DOScale(endValueV3, duration);
                case DOTweenAnimationType.Fade:
                    CanvasGroup group = target as CanvasGroup ?? (target == null ? GetComponent<CanvasGroup>() : null);
                    if (group != null)
                    {
                        return group.DOFade(endValueFloat, duration);
                    }
                    Graphic graphic = target as Graphic ?? (target == null ? GetComponent<Graphic>() : null);
                    return graphic != null ? graphic.DOFade(endValueFloat, duration) : null;
                case DOTweenAnimationType.Text:
                    Text text = target as Text ?? (target == null ? GetComponent<Text>() : null);
                    return text != null ? text.DOText(endValueString, duration) : null;
                default:
                    return null;
            }
        }

        public void DOPlay()
        {
            if (tween == null || !tween.active)
            {
                CreateTween();
            }
            if (tween != null)
            {
                tween.Play();
            }
        }

        /// <summary>Plays again from the start values; fromHere makes the present values the new start.</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween == null || !tween.active || fromHere)
            {
                CreateTween();
                if (tween != null)
                {
                    tween.Play();
                }
                return;
            }
            tween.Restart();
        }

        /// <summary>Restarts every DOTweenAnimation on this GameObject whose id is id.</summary>
        public void DORestartById(string id)
        {
            foreach (DOTweenAnimation anim in GetComponents<DOTweenAnimation>())
            {
                if (anim.id == id)
                {
                    anim.DORestart();
                }
            }
        }
    }
}

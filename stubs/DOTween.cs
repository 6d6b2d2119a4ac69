// Replacement of the DOTween tweening library (not its code): the calls the scripts make, really
// interpolating over scaled time, with relative ends, loops, eases, OnComplete and sequences. A kept
// object, outside the scene's roots, updates the tweens each frame; a tween whose target is destroyed
// stops.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public enum Ease { Linear, OutQuad, InOutQuad, InOutFlash, OutBack }

    public class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, started, complete;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;

        internal Tween() { DOTween.Add(this); }

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal virtual void Startup() { }
        internal virtual void Apply(float position) { }

        /// <summary>Puts the tween at this time from its start, loops included.</summary>
        internal void Goto(float time)
        {
            if (!started) { started = true; Startup(); }
            bool done = time >= FullDuration;
            int loop = done ? loops - 1 : duration > 0 ? (int)(time / duration) : 0;
            float p = done || duration <= 0 ? 1 : (time - loop * duration) / duration;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p);
            if (done && !complete)
            {
                complete = true;
                onComplete?.Invoke();
            }
        }
    }

    public class Tweener : Tween
    {
        readonly DOGetter<Vector3> getter;
        readonly DOSetter<Vector3> setter;
        Vector3 from, to;

        internal Tweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, UnityEngine.Object target)
        {
            this.getter = getter;
            this.setter = setter;
            this.to = endValue;
            this.duration = duration;
            this.target = target;
        }

        internal override void Startup()
        {
            from = getter();
            if (relative) to = from + to;
        }

        internal override void Apply(float position) { setter(position >= 1 ? to : from + (to - from) * Evaluate(ease, position)); }

        static float Evaluate(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return t * (2 - t);
                case Ease.OutBack: return 1 + (back + 1) * (t - 1) * (t - 1) * (t - 1) + back * (t - 1) * (t - 1);
                default: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t); // in-out: flash is eased like quad
            }
        }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAt;

        public Sequence Append(Tween t) { lastAt = duration; return Insert(duration, t); }
        public Sequence Join(Tween t) { return Insert(lastAt, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            items.Add((atPosition, t));
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        public float Duration(bool includeLoops = true) { return includeLoops ? FullDuration : duration; }

        /// <summary>
        /// A sequence's own ease is ignored here, its position mapped to time linearly, unlike
        /// DOTween, which eases a sequence's whole timeline.
        /// </summary>
        internal override void Apply(float position)
        {
            float time = position * duration;
            foreach (var (at, tween) in items)
                if (time >= at || tween.started) tween.Goto(Math.Min(Math.Max(time - at, 0), tween.FullDuration));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static GameObject runner;

        /// <summary>
        /// All three settings are ignored here, unlike DOTween, whose Init applies recycling, safe
        /// mode and log behaviour.
        /// </summary>
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(getter, setter, endValue, duration, null);
        }

        public static Sequence Sequence() { return new Sequence(); }

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]");
                runner.AddComponent<Runner>();
                UnityEngine.Object.DontDestroyOnLoad(runner);
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                {
                    if (!ReferenceEquals(t.target, null) && t.target == null) { tweens.Remove(t); continue; }
                    t.elapsed += Time.deltaTime;
                    t.Goto(t.elapsed);
                    if (t.complete) tweens.Remove(t);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Float(Func<float> get, Action<float> set, float endValue, float duration, UnityEngine.Object target)
        {
            return new Tweener(() => new Vector3(get(), 0, 0), v => set(v.x), new Vector3(endValue, 0, 0), duration, target);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) { return new Tweener(() => t.position, v => t.position = v, endValue, duration, t); }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) { return new Tweener(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, t); }
        public static Tweener DOScale(this Transform t, float endValue, float duration) { return new Tweener(() => t.localScale, v => t.localScale = v, Vector3.one * endValue, duration, t); }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return Float(() => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration, t);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return Float(() => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration, t);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Float(() => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration, t);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Float(() => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration, t);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return Float(() => t.localScale.y, y => t.localScale = new Vector3(t.localScale.x, y, t.localScale.z), endValue, duration, t);
        }

        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration)
        {
            return Float(() => c.orthographicSize, size => c.orthographicSize = size, endValue, duration, c);
        }

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration)
        {
            return Float(() => t.anchoredPosition.y, y => t.anchoredPosition = new Vector2(t.anchoredPosition.x, y), endValue, duration, t);
        }
    }
}

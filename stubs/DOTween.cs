// Small working replacement for DOTween (DG.Tweening), written from the calls in src/: a tween moves
// its target over scaled time, frame by frame, and stops when its target is destroyed. The same
// Tweener runs iTween's tweens (iTween.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutBack }

    public enum LoopType { Restart }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();
        static readonly System.Random shakes = new System.Random();

        readonly UnityEngine.Object target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        internal Func<Vector3, Vector3> end = s => s;
        internal Vector3[] path;
        internal float duration, delay, speed, shake;
        internal int loops = 1;
        internal bool pingPong;
        internal string kind;
        /// <summary>
        /// Without SetEase a tween runs linearly here, unlike DOTween, whose default ease is
        /// OutQuad.
        /// </summary>
        internal Func<float, float> curve = t => t;
        TweenCallback complete;
        Vector3[] points;
        float elapsed, length;
        int cycles;

        internal Tweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.duration = duration;
            all.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            curve = ease == Ease.OutBack ? OutBack : (Func<float, float>)(t => t);
            return this;
        }

        internal static float OutBack(float t)
        {
            const float s = 1.70158f;
            t -= 1;
            return t * t * ((s + 1) * t + s) + 1;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        internal static void StepAll(float dt)
        {
            foreach (var t in all.ToArray())
                if (all.Contains(t) && !t.Step(dt)) all.Remove(t);
        }

        internal static void Kill(UnityEngine.Object target, string kind) =>
            all.RemoveAll(t => t.kind == kind && ReferenceEquals(t.target, target));

        // The start value is taken when the tween starts, after its delay.
        void Begin()
        {
            var from = get();
            points = new[] { from }.Concat(path ?? new[] { end(from) }).ToArray();
            for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
            if (speed > 0) duration = length / speed;
        }

        bool Step(float dt)
        {
            if (target == null) return false;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (points == null) Begin();
            float run = elapsed - delay;
            if (duration > 0 && run < duration)
            {
                Apply(curve(run / duration));
                return true;
            }
            Apply(1f);
            if (loops < 0 || ++cycles < loops)
            {
                elapsed = delay + (duration > 0 ? run - duration : 0);
                if (pingPong) Array.Reverse(points);
                return true;
            }
            Engine.Guard(() => complete?.Invoke());
            return false;
        }

        void Apply(float e)
        {
            if (shake > 0)
            {
                var jolt = new Vector3((float)shakes.NextDouble() * 2 - 1, (float)shakes.NextDouble() * 2 - 1, 0);
                set(e >= 1 ? points[0] : points[0] + jolt * (shake * (1 - e)));
                return;
            }
            if (points.Length == 2 || length <= 0)
            {
                var a = points[points.Length - 2];
                set(a + (points[points.Length - 1] - a) * e);
                return;
            }
            float d = Math.Clamp(e, 0, 1) * length;
            for (int i = 1; i < points.Length; i++)
            {
                float leg = Vector3.Distance(points[i - 1], points[i]);
                if (d <= leg || i == points.Length - 1)
                {
                    set(points[i - 1] + (points[i] - points[i - 1]) * (leg > 0 ? Math.Min(d / leg, 1) : 1));
                    return;
                }
                d -= leg;
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, bool local, Func<Vector3, Vector3> end, float duration) =>
            new Tweener(t, () => local ? t.localPosition : t.position, v => { if (local) t.localPosition = v; else t.position = v; }, duration) { end = end };

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => Move(t, false, s => endValue, duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => Move(t, false, s => new Vector3(endValue, s.y, s.z), duration);
        /// <summary>
        /// snapping is ignored here; DOTween rounds the moved values to whole numbers when it is
        /// true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => Move(t, true, s => endValue, duration);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) => Move(t, true, s => new Vector3(endValue, s.y, s.z), duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) => Move(t, true, s => new Vector3(s.x, endValue, s.z), duration);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.localScale, v => t.localScale = v, duration) { end = s => endValue };

        // Moves around the start point and ends on it.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false) =>
            new Tweener(t, () => t.position, v => t.position = v, duration) { shake = strength };

        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) =>
            new Tweener(r, () => new Vector3(r.color.a, 0, 0), v => r.color = new Color(r.color.r, r.color.g, r.color.b, v.x), duration) { end = s => new Vector3(endValue, 0, 0) };
    }
}

// Replacement for DOTween (outside code that no registry here serves), written from src/'s calls:
// real tweens with linear easing, sequences, loops, delays and relative ends, advanced once a frame
// by the Unity stand-in with Time.deltaTime. A tween reads its start value when it starts running.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public enum LoopType { Restart }

    public enum PathType { Linear }

    public enum PathMode { TopDown2D }

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        internal float delay;
        internal int loops = 1;
        internal bool relative;
        internal bool autoKill = true;
        internal bool playing = true;
        internal bool begun;
        internal bool killed;
        float waited;
        float elapsed;

        /// <summary>The length of one loop in seconds.</summary>
        internal abstract float Duration { get; }
        internal virtual bool Dead => killed;
        internal abstract void Begin();
        /// <summary>Puts the values where they stand this many seconds into a loop.</summary>
        internal abstract void Goto(float time);

        /// <summary>Only a tweener reads it: on a sequence it has no effect, as in DOTween.</summary>
        internal void MakeRelative()
        {
            relative = true;
        }

        public void Pause()
        {
            playing = false;
        }

        public void Play()
        {
            playing = true;
        }

        public void Restart()
        {
            waited = 0;
            elapsed = 0;
            playing = true;
            if (begun)
            {
                Goto(0);
            }
        }

        internal void Step(float dt)
        {
            if (!playing)
            {
                return;
            }
            if (waited < delay)
            {
                waited += dt;
                if (waited < delay)
                {
                    return;
                }
                dt = waited - delay;
            }
            if (!begun)
            {
                begun = true;
                Begin();
            }
            elapsed += dt;
            if (loops >= 0 && elapsed >= Duration * loops)
            {
                Goto(Duration);
                playing = false;
                killed = autoKill;
                return;
            }
            Goto(Duration > 0 ? elapsed % Duration : 0);
        }
    }

    public sealed class Tweener : Tween
    {
        readonly GameObject owner;
        readonly float duration;
        readonly Func<bool, Action<float>> start;
        Action<float> apply;

        /// <summary>start reads the start value, given whether the end is relative, and returns the setter for a progress of 0 to 1.</summary>
        internal Tweener(Component target, float duration, Func<bool, Action<float>> start)
        {
            owner = target?.gameObject;
            this.duration = duration;
            this.start = start;
            DOTween.running.Add(this);
        }

        internal override float Duration => duration;
        internal override bool Dead => killed || (owner != null && owner.destroyed);

        internal override void Begin()
        {
            apply = start(relative);
        }

        internal override void Goto(float time)
        {
            apply(duration > 0 ? Math.Min(time / duration, 1) : 1);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(Tween tween, float at)> items = new List<(Tween, float)>();
        float end;
        float lastAt;

        internal override float Duration => end;
        internal override bool Dead => killed || items.Any(i => i.tween.Dead);

        public Sequence Append(Tween t)
        {
            lastAt = end;
            return Join(t);
        }

        public Sequence Join(Tween t)
        {
            DOTween.running.Remove(t);
            items.Add((t, lastAt));
            end = Math.Max(end, lastAt + t.Duration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            end += interval;
            return this;
        }

        internal override void Begin()
        {
        }

        internal override void Goto(float time)
        {
            foreach (var (tween, at) in items.Where(i => time >= i.at))
            {
                if (!tween.begun)
                {
                    tween.begun = true;
                    tween.Begin();
                }
                tween.Goto(Math.Min(time - at, tween.Duration));
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence()
        {
            var s = new Sequence();
            running.Add(s);
            return s;
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Fade(null, duration, () => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue);
        }

        internal static Tweener Fade(Component target, float duration, Func<float> get, Action<float> set, float endValue)
        {
            return new Tweener(target, duration, rel =>
            {
                float from = get(), to = rel ? from + endValue : endValue;
                return p => set(from + (to - from) * p);
            });
        }

        internal static Tweener Move(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 endValue)
        {
            return new Tweener(target, duration, rel =>
            {
                Vector3 from = get(), to = rel ? from + endValue : endValue;
                return p => set(Vector3.Lerp(from, to, p));
            });
        }

        /// <summary>Advances every running tween; the stand-in calls it once a frame.</summary>
        internal static void Step(float dt)
        {
            foreach (var t in running.ToList())
            {
                if (!t.Dead)
                {
                    t.Step(dt);
                }
                if (t.Dead)
                {
                    running.Remove(t);
                }
            }
        }

        internal static void Clear()
        {
            running.Clear();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.Fade(target, duration, () => target.color.a, a => target.color.a = a, endValue);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTween.Fade(target, duration, () => target.color.a, a => target.color.a = a, endValue);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return DOTween.Fade(target, duration, () => target.volume, v => target.volume = v, endValue);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Move(target, duration, () => target.position, v => target.position = v, endValue);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Move(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);
        }

        /// <summary>Runs through the waypoints in order at an even speed; relative waypoints are offsets from the start.</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color? gizmoColor)
        {
            return new Tweener(target, duration, rel =>
            {
                var from = target.localPosition;
                var points = new[] { from }.Concat(path.Select(w => rel ? from + w : w)).ToArray();
                var total = Enumerable.Range(1, points.Length - 1).Sum(i => Vector3.Distance(points[i - 1], points[i]));
                return p =>
                {
                    var left = p * total;
                    for (int i = 1; i < points.Length; i++)
                    {
                        var length = Vector3.Distance(points[i - 1], points[i]);
                        if (left <= length || i == points.Length - 1)
                        {
                            target.localPosition = Vector3.Lerp(points[i - 1], points[i], length > 0 ? Math.Min(left / length, 1) : 1);
                            return;
                        }
                        left -= length;
                    }
                };
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            return t.SetLoops(loops);
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.MakeRelative();
            return t;
        }

        /// <summary>
        /// The ease is ignored, so every tween here moves at an even rate; DOTween applies the ease
        /// it is given, and a tween with none set uses its default, OutQuad, not Linear.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }
    }
}

// Stand-in for DOTween (DG.Tweening): tweens and sequences advanced by the stand-in engine's
// frames, with the members the game calls. Written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InBack, OutBack, InOutBack }

    public enum LoopType { Restart, Yoyo, Incremental }

    public static partial class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();

        static DOTween()
        {
            Host.OnReset += () => s_Tweens.Clear();
            Host.OnTweenFrame += Update;
        }

        internal static void Add(Tween t) { s_Tweens.Add(t); }
        internal static void Remove(Tween t) { s_Tweens.Remove(t); }

        static void Update(float dt)
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.m_Killed && t.m_Playing && !t.Advance(dt)) t.Kill();
            }
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>Kills every running tween with this id; returns how many.</summary>
        public static int Kill(object id, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!Equals(t.id, id)) continue;
                t.Kill(complete);
                n++;
            }
            return n;
        }
    }

    public abstract partial class Tween
    {
        public object id;
        public TweenCallback onComplete;
        internal bool m_Killed, m_Playing = true, m_Started;
        internal float m_Duration, m_Position;
        internal int m_Loops = 1, m_CompletedLoops;
        internal LoopType m_LoopType;
        internal Ease m_Ease = Ease.OutQuad;
        internal float m_Overshoot = 1.70158f;
        internal bool m_Relative;
        internal Sequence m_Owner;

        internal virtual void Startup() { m_Started = true; }

        /// <summary>Runs a callback; one that throws is logged and the tweens and the frame go on, as in DOTween's safe mode.</summary>
        internal static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Shows the tween at normalized time t of its current loop (before easing).</summary>
        internal abstract void Render(float t, bool forward);

        /// <summary>Moves time on; false once every loop has completed.</summary>
        internal bool Advance(float dt)
        {
            if (!m_Started) Startup();
            if (m_Duration <= 0f)
            {
                Render(1f, true);
                m_CompletedLoops = m_Loops < 0 ? 0 : m_Loops;
                Call(onComplete);
                return false;
            }
            m_Position += dt;
            while (m_Position >= m_Duration)
            {
                if (m_Loops >= 0 && m_CompletedLoops + 1 >= m_Loops)
                {
                    m_Position = m_Duration;
                    RenderLoop();
                    m_CompletedLoops++;
                    Call(onComplete);
                    return false;
                }
                m_Position -= m_Duration;
                m_CompletedLoops++;
            }
            RenderLoop();
            return true;
        }

        void RenderLoop()
        {
            float t = m_Position / m_Duration;
            // Only Yoyo is told apart here, so LoopType.Incremental plays like Restart in this
            // stub. DOTween instead builds each Incremental loop onto the end value of the loop
            // before.
            bool backward = m_LoopType == LoopType.Yoyo && m_CompletedLoops % 2 == 1;
            Render(backward ? 1f - t : t, !backward);
        }

        internal float Eased(float t)
        {
            switch (m_Ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Mathf.Pow(-2f * t + 2f, 2f) / 2f;
                case Ease.InBack: return (m_Overshoot + 1f) * t * t * t - m_Overshoot * t * t;
                case Ease.OutBack:
                    float u = t - 1f;
                    return 1f + (m_Overshoot + 1f) * u * u * u + m_Overshoot * u * u;
                case Ease.InOutBack:
                    float s = m_Overshoot * 1.525f;
                    return t < 0.5f
                        ? (Mathf.Pow(2f * t, 2f) * ((s + 1f) * 2f * t - s)) / 2f
                        : (Mathf.Pow(2f * t - 2f, 2f) * ((s + 1f) * (t * 2f - 2f) + s) + 2f) / 2f;
                default: return 1f - (1f - t) * (1f - t);
            }
        }

        public void Kill(bool complete = false)
        {
            if (m_Killed) return;
            if (complete)
            {
                if (!m_Started) Startup();
                Render(m_LoopType == LoopType.Yoyo && m_Loops > 0 && m_Loops % 2 == 0 ? 0f : 1f, true);
                Call(onComplete);
            }
            m_Killed = true;
            DOTween.Remove(this);
        }
        public void Pause() { m_Playing = false; }

        /// <summary>Jumps to a time in seconds (within the first loop) and plays on if andPlay.</summary>
        public void Goto(float to, bool andPlay = false)
        {
            if (!m_Started) Startup();
            m_CompletedLoops = m_Duration > 0 ? (int)(to / m_Duration) : 0;
            m_Position = m_Duration > 0 ? to - m_CompletedLoops * m_Duration : 0f;
            RenderLoop();
            m_Playing = andPlay;
        }
    }

    public partial class Tweener : Tween
    {
        Action m_Start;
        Action<float> m_Apply;

        /// <summary>A tween from the getter's value when it starts to end (or getter + end when relative).</summary>
        internal static Tweener Make<T>(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            Tweener tw = new Tweener { m_Duration = duration };
            tw.m_Start = () =>
            {
                T from = get();
                T to = tw.m_Relative ? add(from, end) : end;
                tw.m_Apply = t => set(lerp(from, to, t));
            };
            DOTween.Add(tw);
            return tw;
        }

        internal override void Startup()
        {
            base.Startup();
            m_Start();
        }

        internal override void Render(float t, bool forward) { m_Apply(Eased(t)); }
    }

    public partial class Sequence : Tween
    {
        class Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }
        readonly List<Item> m_Items = new List<Item>();

        internal Sequence() { m_Ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            DOTween.Remove(t);
            t.m_Owner = this;
            m_Items.Add(new Item { At = m_Duration, Tween = t });
            m_Duration += t.m_Duration * Math.Max(1, t.m_Loops);
            return this;
        }
        public Sequence AppendCallback(TweenCallback callback)
        {
            m_Items.Add(new Item { At = m_Duration, Callback = callback });
            return this;
        }
        public Sequence AppendInterval(float interval)
        {
            m_Duration += interval;
            return this;
        }

        /// <summary>Plays the items up to normalized time t, in order, each once per pass.</summary>
        internal override void Render(float t, bool forward)
        {
            // The sequence's own ease is never applied here, so SetEase on a Sequence has no
            // effect in this stub, whereas DOTween eases a sequence's whole timeline.
            float time = t * m_Duration;
            foreach (Item item in m_Items.ToArray())
            {
                if (m_Killed) return;
                // Done is set once and never cleared. In this stub, a looping or rewound sequence
                // therefore plays its callbacks and tweens only in its first pass, whereas DOTween
                // replays them on every loop.
                if (item.Done || time < item.At - 1E-05f) continue;
                if (item.Callback != null)
                {
                    item.Done = true;
                    Call(item.Callback);
                    continue;
                }
                Tween tw = item.Tween;
                if (tw.m_Killed) { item.Done = true; continue; }
                if (!tw.m_Started) tw.Startup();
                float local = time - item.At;
                float length = tw.m_Duration * Math.Max(1, tw.m_Loops);
                if (local >= length - 1E-05f)
                {
                    item.Done = true;
                    tw.m_Position = 0f;
                    tw.m_CompletedLoops = 0;
                    tw.Advance(length);
                }
                else
                {
                    tw.m_Position = 0f;
                    tw.m_CompletedLoops = 0;
                    tw.Advance(local);
                }
            }
        }

        internal override void Startup()
        {
            base.Startup();
            if (m_Duration <= 0f) m_Duration = 0f;
        }
    }

    public static partial class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.m_Ease = ease; t.m_Overshoot = overshoot; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_Loops = loops; t.m_LoopType = loopType; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.m_Relative = isRelative; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
    }

    public static partial class ShortcutExtensions
    {
        static Vector3 Add(Vector3 a, Vector3 b) { return a + b; }

        /// <summary>
        /// Every move shortcut in this stub ignores the snapping argument, whereas DOTween rounds
        /// the values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.position, v => target.position = v, endValue, duration, Vector3.LerpUnclamped, Add);
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.LerpUnclamped, Add);
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Make(() => target.localPosition.y, v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; },
                endValue, duration, Mathf.LerpUnclamped, (a, b) => a + b);
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(() => target.localScale, v => target.localScale = v, endValue, duration, Vector3.LerpUnclamped, Add);
        }
        /// <summary>Turns the euler angles from their start to endValue, degree by degree.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Make(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, Vector3.LerpUnclamped, Add);
        }
        /// <summary>Moves by byValue, adding only this tween's change each frame so other moves still apply.</summary>
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 applied = Vector3.zero;
            return Tweener.Make(() => Vector3.zero, v => { target.position += v - applied; applied = v; }, byValue, duration, Vector3.LerpUnclamped, Add);
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

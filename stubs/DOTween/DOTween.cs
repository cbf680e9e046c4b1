// Stand-in for DOTween (DG.Tweening): tweens that reach their end value over frames of the
// engine's loop and then call their callbacks. A hidden "[DOTween]" MonoBehaviour, created with
// the first tween, advances every running tween by Time.deltaTime in its Update.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        OutQuad,
        InOutQuad
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;

        // Advances by dt seconds; returns false once the tween is over.
        internal bool Step(float dt)
        {
            if (!active)
                return false;
            elapsed += dt;
            if (elapsed < duration)
            {
                Apply(Eased(elapsed / duration));
                return true;
            }
            elapsed = duration;
            Finish();
            active = false;
            return false;
        }

        void Finish()
        {
            Apply(1f);
            if (onComplete != null)
                onComplete();
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
                default: return t;
            }
        }

        internal abstract void Apply(float t);
    }

    public abstract class Tweener : Tween
    {
    }

    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T endValue;
        T startValue;
        bool started;

        public ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Apply(float t)
        {
            // The start value is read when the tween first moves.
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            setter(t >= 1f ? endValue : lerp(startValue, endValue, t));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static DOTweenComponent driver;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        static Tweener Add(Tweener t)
        {
            if (driver == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            running.Add(t);
            return t;
        }

        internal static void Update(float dt)
        {
            // Tweens created by a callback during this pass start on the next frame.
            foreach (Tween t in running.ToArray())
            {
                t.Step(dt);
            }
            running.RemoveAll(t => !t.active);
        }

        internal static void Clear()
        {
            running.Clear();
            driver = null;
        }
    }

    // The hidden driver: the engine stand-in's frame loop updates it like any other behaviour.
    class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        void OnDestroy()
        {
            DOTween.Clear();
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

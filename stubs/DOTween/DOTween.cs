// Stand-in for DOTween (DG.Tweening): float and move tweens that advance each frame and call
// OnComplete at their end.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        private readonly DOGetter<T1> getter;
        private readonly DOSetter<T1> setter;
        private readonly T2 endValue;
        private readonly Func<T1, T2, float, T1> lerp;
        private T1 startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Begin()
        {
            startValue = getter();
        }

        internal override void Apply(float fraction)
        {
            setter(lerp(startValue, endValue, fraction));
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal TweenCallback onComplete;

        internal abstract void Begin();

        internal abstract void Apply(float fraction);
    }

    public abstract class Tweener : Tween
    {
    }

    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static bool hooked;

        internal static TweenerCore<T1, T2, TOptions> Add<T1, T2, TOptions>(TweenerCore<T1, T2, TOptions> tween)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.frameUpdate += Update;
            }
            running.Add(tween);
            return tween;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // Values change linearly here, while DOTween's default ease, OutQuad, slows each tween
            // down near its end.
            return Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
        }

        private static void Update()
        {
            foreach (var tween in running.ToArray())
            {
                if (!tween.started)
                {
                    tween.started = true;
                    tween.Begin();
                }
                tween.elapsed += Time.deltaTime;
                float fraction = tween.duration <= 0 ? 1f : Math.Min(1f, tween.elapsed / tween.duration);
                try
                {
                    tween.Apply(fraction);
                    if (fraction >= 1f)
                    {
                        running.Remove(tween);
                        tween.onComplete?.Invoke();
                    }
                }
                catch (Exception ex)
                {
                    running.Remove(tween);
                    Debug.LogException(ex);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub, whereas DOTween rounds each tweened value
        /// to whole numbers when it is true.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(
                () => target.position, v => { if (target) target.position = v; }, endValue, duration, Vector3.Lerp));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}

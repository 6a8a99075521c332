// Stand-in for DOTween (DG.Tweening): float, int and colour-alpha tweens with real easing, run on scaled time
// by a hidden persistent engine object; OnComplete runs once at the end.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// Only four eases exist here; real DOTween has many more, such as the quad and elastic curves.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine }

    public class Tween
    {
        internal System.Action<float> apply;
        internal float duration, elapsed;
        /// <summary>
        /// With no SetEase call the ease stays Linear here, while real DOTween's default ease is
        /// OutQuad.
        /// </summary>
        private Ease ease;
        private TweenCallback onComplete;

        public Tween SetEase(Ease e)
        {
            ease = e;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>Moves the tween on and tells whether it has finished.</summary>
        internal bool Advance(float seconds)
        {
            elapsed = System.Math.Min(elapsed + seconds, duration);
            double t = duration > 0 ? elapsed / duration : 1;
            switch (ease)
            {
                case Ease.InSine: t = 1 - System.Math.Cos(t * System.Math.PI / 2); break;
                case Ease.OutSine: t = System.Math.Sin(t * System.Math.PI / 2); break;
                case Ease.InOutSine: t = -(System.Math.Cos(System.Math.PI * t) - 1) / 2; break;
            }
            apply((float)t);
            if (elapsed < duration) return false;
            if (onComplete != null) onComplete();
            return true;
        }
    }

    public static class DOTween
    {
        private static DOTweenComponent runner;

        /// <summary>
        /// An empty body that ignores both capacities, where real DOTween sets how many tweens and
        /// sequences it can hold.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Add(t => setter(start + (endValue - start) * t), duration);
        }

        public static Tween To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = getter();
            return Add(t => setter((int)System.Math.Round(start + (endValue - start) * t)), duration);
        }

        public static Tween ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color start = getter();
            return Add(t => setter(new Color(start.r, start.g, start.b, start.a + (endValue - start.a) * t)), duration);
        }

        private static Tween Add(System.Action<float> apply, float duration)
        {
            if (!runner)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            Tween tween = new Tween { apply = apply, duration = duration };
            runner.tweens.Add(tween);
            return tween;
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        private void Update()
        {
            foreach (Tween tween in tweens.ToList()) if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
        }
    }
}

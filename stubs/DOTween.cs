// Stand-in for DOTween (DG.Tweening), written from what the game's scripts call: float tweens and
// Transform.DOMoveY, advanced each frame by Engine, eased out by default or bouncing where asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, OutBounce }

    public class Tweener
    {
        internal Func<float> getter;
        internal Action<float> setter;
        internal float from, to, duration, elapsed;
        internal Ease ease;
        bool begun;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // Moves one frame on; false once finished.
        internal bool Step(float deltaTime)
        {
            if (!begun)
                from = getter();
            begun = true;
            elapsed = Math.Min(elapsed + deltaTime, duration);
            float t = duration > 0 ? elapsed / duration : 1;
            setter(from + (to - from) * (ease == Ease.OutBounce ? Bounce(t) : t * (2 - t)));
            return elapsed < duration;
        }

        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d)
                return n * t * t;
            if (t < 2 / d)
                return n * (t -= 1.5f / d) * t + .75f;
            if (t < 2.5f / d)
                return n * (t -= 2.25f / d) * t + .9375f;
            return n * (t -= 2.625f / d) * t + .984375f;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> Tweens = new List<Tweener>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            var tween = new Tweener { getter = getter, setter = setter, to = endValue, duration = duration };
            Tweens.Add(tween);
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) => DOTween.To(
            () => target.position.y, y => target.position = new Vector3(target.position.x, y, target.position.z), endValue, duration);
    }
}

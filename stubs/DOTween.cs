// Stand-in for DOTween (DG.Tweening), the tween plug-in: a small working replacement holding only
// the tweens the game's scripts use. A tween moves its transform's scale to the end value over its
// duration on the engine stand-in's clock, eased.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutBack,
    }

    public class Tweener
    {
        internal Ease ease = Ease.Linear;

        internal float Eased(float t)
        {
            if (ease != Ease.OutBack)
                return t;
            const float overshoot = 1.70158f;
            t -= 1;
            return t * t * ((overshoot + 1) * t + overshoot) + 1;
        }

        internal static Tweener Scale(Transform target, Vector3 endValue, float duration)
        {
            Tweener tweener = new Tweener();
            Vector3 startValue = target.localScale;
            double startTime = EngineHost.time;
            EngineHost.tweens.Add(() =>
            {
                if (target.gameObject.destroyed)
                    return false;
                float t = duration <= 0 ? 1 : Math.Min(1f, (float)((EngineHost.time - startTime) / duration));
                target.localScale = startValue + (endValue - startValue) * tweener.Eased(t);
                return t < 1;
            });
            return tweener;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Scale(target, endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            Vector3 scale = target.localScale;
            return Tweener.Scale(target, new Vector3(endValue, scale.y, scale.z), duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tweener, Ease ease) where T : Tweener
        {
            tweener.ease = ease;
            return tweener;
        }
    }
}

// Stand-in for DOTween (DG.Tweening), the engine asset store's tween library, which no registry serves.
// There are no frames here: each tween sets its end value at once, as it is made (so in the order appended), and
// OnComplete runs its callback at once (every sequence in GameMaster sets OnComplete after its Appends).
using System;

namespace DG.Tweening
{
    public enum LogBehaviour
    {
        Default,
    }

    public class Tween
    {
    }

    public class Sequence : Tween
    {
        public Sequence Append(Tween tween) => this;

        public Sequence OnComplete(Action action)
        {
            action();
            return this;
        }
    }

    public static class DOTween
    {
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
        }

        public static Sequence Sequence() => new Sequence();
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this UnityEngine.Transform target, UnityEngine.Vector3 endValue, float duration)
        {
            target.localPosition = endValue;
            return new Tween();
        }

        public static Tween DOScale(this UnityEngine.Transform target, UnityEngine.Vector3 endValue, float duration)
        {
            target.localScale = endValue;
            return new Tween();
        }
    }
}

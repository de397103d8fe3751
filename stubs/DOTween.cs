// Stand-in for DOTween, which can't be had here: only the local Y move and its completion that
// the popup uses, run over the stand-in engine's frames.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutSine }

    public class Tweener
    {
        internal Ease ease;
        internal Action onComplete;

        public Tweener SetEase(Ease ease) { this.ease = ease; return this; }
        public Tweener OnComplete(Action action) { onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            var tweener = new Tweener();
            Engine.Run(target.gameObject, Move(target, endValue, duration, tweener));
            return tweener;
        }

        // Runs the target's routines, all tweens here, to their end.
        public static void DOComplete(this Transform target) =>
            Engine.routines.FindAll(r => r.owner == target.gameObject).ForEach(r => { while (r.routine.MoveNext()) ; });

        static IEnumerator Move(Transform target, float endValue, float duration, Tweener tweener)
        {
            float start = target.localPosition.y;
            for (float time = 0; time < duration;)
            {
                yield return null;
                time = Math.Min(time + Engine.deltaTime, duration);
                float t = time / duration;
                if (tweener.ease == Ease.OutSine)
                    t = (float)Math.Sin(t * Math.PI / 2);
                target.localPosition.y = start + (endValue - start) * t;
            }
            tweener.onComplete?.Invoke();
        }
    }
}

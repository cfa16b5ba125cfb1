// Stand-in for the DOTween tween library (no registry serves it): a small working replacement
// with the members the game calls. Tweens run over scaled time on the host's frames, eased out
// (OutQuad, the library's default), from a hidden "[DOTween]" object, as the library does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LogBehaviour
    {
        Default,
        Verbose,
        ErrorsOnly
    }

    public class Tween
    {
        internal float duration, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
        bool m_Started;

        // True once the tween has finished.
        internal virtual bool Step(float deltaTime)
        {
            if (!m_Started)
            {
                m_Started = true;
                begin();
            }
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(1 - (1 - t) * (1 - t));
            if (t < 1)
                return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        readonly List<Tween> m_Tweens = new List<Tween>();

        public Sequence Append(Tween tween)
        {
            DOTween.Runner.tweens.Remove(tween);
            m_Tweens.Add(tween);
            return this;
        }

        internal override bool Step(float deltaTime)
        {
            while (m_Tweens.Count > 0 && m_Tweens[0].Step(deltaTime))
            {
                m_Tweens.RemoveAt(0);
                // Time left over after a tween ends is dropped. The next tween starts this frame
                // but advances nothing, whereas DOTween carries the remainder on.
                deltaTime = 0;
            }
            if (m_Tweens.Count > 0)
                return false;
            onComplete?.Invoke();
            return true;
        }
    }

    class TweenRunner : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
                if (tween.Step(Time.deltaTime))
                    tweens.Remove(tween);
        }
    }

    public static class DOTween
    {
        static TweenRunner s_Runner;

        internal static TweenRunner Runner
        {
            get
            {
                if (s_Runner == null)
                    s_Runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
                return s_Runner;
            }
        }

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
            // All three arguments are ignored; DOTween uses them for recycling, safe mode and
            // logging.
            _ = Runner;
        }

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            Runner.tweens.Add(sequence);
            return sequence;
        }

        internal static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float from = 0;
            var tweener = new Tweener
            {
                duration = duration,
                begin = () => from = getter(),
                apply = t => setter(from + (endValue - from) * t)
            };
            Runner.tweens.Add(tweener);
            return tweener;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localPosition.y, y => target.localPosition.y = y, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}

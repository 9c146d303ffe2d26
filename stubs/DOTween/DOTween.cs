// Stand-in for DOTween (tweening engine): tweens run linearly over the engine's frames. The engine
// stand-in's EngineHost.RunFrame calls DOTween.Step with the frame's Time.deltaTime, and
// EngineHost.Reset calls DOTween.KillAll.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public static class DOTween
    {
        private static readonly List<Tween> Running = new List<Tween>();

        /// <summary>The stand-in needs no setup; tweens also run without it, as in DOTween.</summary>
        public static void Init()
        {
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Add(new ValueTweener<Color>(getter, setter, endValue, duration, null, (a, b, t) =>
                new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t)));

        internal static Tweener Add(Tweener tween)
        {
            Running.Add(tween);
            return tween;
        }

        /// <summary>
        /// Engine-facing: advances every tween by deltaTime. Tweens created while stepping start
        /// in the next step. A tween whose getter or setter throws is logged and dropped (as in
        /// DOTween's safe mode), and the others go on.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (var tween in Running.ToArray())
            {
                bool finished;
                try
                {
                    finished = tween.Advance(deltaTime);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    finished = true;
                }
                if (finished) Running.Remove(tween);
            }
        }

        /// <summary>Engine-facing: drops every tween without completing it.</summary>
        internal static void KillAll() => Running.Clear();
    }
}

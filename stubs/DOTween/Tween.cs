// Stand-in for DOTween (tweening engine): the tween objects. A tween plays from its creation, as
// DOTween's default auto-play does; it takes its start value from the getter at its first step,
// moves linearly, and ends by giving the setter the end value once its duration has elapsed.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        /// <summary>Returns true when the tween has finished (completed, or its target is gone).</summary>
        internal abstract bool Advance(float deltaTime);
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> _getter;
        private readonly DOSetter<T> _setter;
        private readonly T _endValue;
        private readonly float _duration;
        private readonly UnityEngine.Object _target;
        private readonly Func<T, T, float, T> _lerp;
        private bool _started;
        private T _startValue;
        private float _elapsed;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            UnityEngine.Object target, Func<T, T, float, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _duration = duration;
            _target = target;
            _lerp = lerp;
        }

        internal override bool Advance(float deltaTime)
        {
            // A tween on a destroyed object dies with it.
            if (!ReferenceEquals(_target, null) && _target == null) return true;

            if (!_started)
            {
                _startValue = _getter();
                _started = true;
            }

            _elapsed += deltaTime;
            if (_elapsed >= _duration)
            {
                _setter(_endValue);
                return true;
            }

            _setter(_lerp(_startValue, _endValue, _elapsed / _duration));
            return false;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Tweens play from their creation (auto-play), so there is nothing left to start.</summary>
        public static T Play<T>(this T tween) where T : Tween => tween;
    }
}

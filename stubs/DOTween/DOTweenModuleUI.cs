// Stand-in for DOTween (tweening engine): the shortcut that tweens a RectTransform's anchored position.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.Add(new ValueTweener<Vector2>(() => target.anchoredPosition, v => target.anchoredPosition = v,
                endValue, duration, target, (a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t)));
    }
}

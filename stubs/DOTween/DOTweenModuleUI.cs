// Stand-in for DOTween's UI module (DG.Tweening.DOTweenModuleUI): fades of a CanvasGroup.
using UnityEngine;

namespace DG.Tweening
{
    public static partial class DOTweenModuleUI
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.Make(() => target.alpha, v => target.alpha = v, endValue, duration, Mathf.LerpUnclamped, (a, b) => a + b);
        }
    }
}

// A stand-in for DOTween, not DOTween: a tween is a behaviour.
using UnityEngine;

namespace DG.Tweening;

public static class ShortcutExtensions
{
    /// <summary>
    /// Returns nothing here, unlike DOTween, whose DOFade returns the tween.
    /// </summary>
    public static void DOFade(this CanvasGroup group, float to, float duration)
    {
        float from = group.alpha;
        new GameObject().Add(new Tween { duration = duration, apply = t => group.alpha = from + (to - from) * t });
    }

    public static void DOScale(this Transform transform, Vector3 to, float duration)
    {
        var from = transform.localScale;
        new GameObject().Add(new Tween { duration = duration, apply = t => transform.localScale = from + (to - from) * t });
    }
}

public class Tween : MonoBehaviour
{
    internal Action<float> apply;
    internal float duration, elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        apply(Math.Min(elapsed / duration, 1));
        if (elapsed >= duration) Destroy(gameObject);
    }
}

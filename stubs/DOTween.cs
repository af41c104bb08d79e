// Stand-in for the DOTween tweening library (namespace DG.Tweening): transform.DOMove and OnComplete,
// advanced each frame by a component on the moved object.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Moves the transform's position to endValue over duration seconds.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Tweener tween = target.gameObject.AddComponent<Tweener>();
            tween.from = target.position;
            tween.to = endValue;
            tween.duration = duration;
            return tween;
        }
    }

    public class Tweener : MonoBehaviour
    {
        internal Vector3 from, to;
        internal float duration;
        float elapsed;
        Action onComplete;

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        void Update()
        {
            elapsed += Time.deltaTime;
            float t = Math.Min(1, elapsed / duration);
            transform.position = from + (to - from) * t;
            if (t >= 1)
            {
                Destroy(this);
                onComplete?.Invoke();
            }
        }
    }
}

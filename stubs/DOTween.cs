// Stand-in for DOTween (DG.Tweening): DOMove moves a transform to a position over that many seconds
// of scaled time, so it stands still while Time.timeScale is 0.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Host.Run(target, Move(target, endValue, duration));
        }

        static IEnumerator Move(Transform target, Vector3 to, float duration)
        {
            Vector3 from = target.position;
            for (float elapsed = 0; elapsed < duration;)
            {
                yield return null;
                elapsed += Time.deltaTime;
                float k = Math.Min(elapsed / duration, 1);
                target.position = k == 1 ? to : new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            }
        }
    }
}

using System.Collections;
using DG.Tweening;

namespace Pelsara.MTF
{
    public static class TweenEnumeratorExtensions
    {
        /// <summary>
        /// Enumerator for coroutines and routines that ends once the tween has completed (or was
        /// killed).
        /// </summary>
        public static IEnumerator WaitForCompletionEnumerator(this Tween tween)
        {
            yield return tween.WaitForCompletion();
        }
    }
}

/*
 * Singleton for the pooping area that fires a flush trigger on a sub-prefab's animator and lets a
 * coroutine wait until the area is clicked.
 */
namespace Pelsara.MTF.Activities.Pooping
{
    using System.Collections;
    using Pelsara.MTF.Animations;
    using Pelsara.MTF.General;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class PoopingArea : SingletonBehaviour<PoopingArea>, IPointerClickHandler
    {
        private const string FLUSH_TRIGGER_NAME = "Flush";

        [SerializeField] private AnimatorSubPrefab animatorSubPrefab;

        private int tapCount;

        public void Flush()
        {
            animatorSubPrefab.Instance.SetTrigger(FLUSH_TRIGGER_NAME);
        }

        /// <summary>
        /// Snapshots the click counter and yields one frame at a time until a click raises it, so
        /// only clicks after the call end the wait.
        /// </summary>
        public IEnumerator WaitForTap()
        {
            int initialTapCount = tapCount;
            while (initialTapCount == tapCount)
            {
                yield return null;
            }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            tapCount++;
        }
    }
}

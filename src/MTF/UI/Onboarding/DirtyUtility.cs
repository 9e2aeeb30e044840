/*
 * Lowers the Dirty stat over time, as a coroutine that tutorials yield on.
 */
using Pelsara.MTF.Gameplay.Statistics;
using System.Collections;
using UnityEngine;

namespace Pelsara.MTF.UI.Onboarding
{
    public static class DirtyUtility
    {
        public static IEnumerator DecreaseDirty(float dirtyValue, float duration)
        {
            float startDirtyValue = StatType.Dirty.Value;
            var timer = 0f;
            // Lerps from the start value toward 0, not toward dirtyValue, and stops on the first
            // frame at or below dirtyValue. For example, starting at 1 with dirtyValue 0.5 and
            // duration 2, it stops after about 1 second. If the value already starts at or below
            // dirtyValue, nothing changes.
            while (StatType.Dirty.Value > dirtyValue)
            {
                timer += Time.deltaTime;
                StatType.Dirty.SetValue(Mathf.Lerp(startDirtyValue, 0, timer / duration));
                yield return null;
            }
        }
    }
}

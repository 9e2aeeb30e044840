/*
 * Plays a repeating wave over the child pickups of a pooled coin arc. OnSpawn starts a routine
 * that waits 2 seconds, then spins and punch-scales each pickup 0.1 seconds apart, in index order
 * or reverse index order depending on rotationMode, and then repeats. The pickup array is
 * collected one frame after spawn, which is before the routine's first 2-second wait ends.
 * OnDespawn clears the loop flag and stops the routine so a reused instance starts fresh.
 */
using Pelsara.Framework.Audio.Library;
using Pelsara.Framework.Routines;
using Pelsara.MTF.General;
using Pelsara.Pooling;
using System.Collections;
using UnityEngine;
using DG.Tweening;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used by the coin arc to animate the coins in the arc
    /// </summary>
    public class CoinPunchAnimation : MonoBehaviour,IOnDespawn, IOnSpawn
    {
        private PlanetHopPickup[] pickups;

        private enum RotationMode { ClockWise, CounterClockWise}
        [SerializeField] private RotationMode rotationMode;

        [SerializeField] private AudioKeyReference plingAudio;
        [SerializeField] private AudioKeyReference lastPlingAudio;

        private bool shouldAnimate;

        private Routine animationRoutine;

        private IEnumerator AnimationEnumerator()
        {
            while (shouldAnimate)
            {
                yield return new WaitForSeconds(2f);
                switch (rotationMode)
                {
                    case RotationMode.ClockWise:
                        {
                            for (int i = 0; i < pickups.Length; i++)
                            {
                                Animate(i);
                                yield return new WaitForSeconds(0.1f);
                            }
                        }
                        break;
                    case RotationMode.CounterClockWise:
                        {
                            for (int i = pickups.Length - 1; i >= 0; i--)
                            {
                                Animate(i);
                                yield return new WaitForSeconds(0.1f);
                            }
                        }
                        break;
                }
            }
        }

        private void Animate(int index)
        {
            // Pickups that were destroyed or collected and deactivated are skipped, so the wave
            // passes over gaps without sound.
            if (pickups[index] == null || !pickups[index].gameObject.activeSelf)
            {
                return;
            }
            pickups[index].transform.DORotate(new Vector3(0f, 0f, 360f), 0.2f, RotateMode.FastBeyond360);
            pickups[index].transform.DOPunchScale(Vector3.one * 1.05f, 0.2f, 10, 0.5f);
            // Sound plays only when the pickup is within the manager's default wide bounds. The
            // last array index gets lastPlingAudio, so in counter-clockwise mode the distinct
            // sound comes first in the wave.
            if (!PlanetHopManager.Instance.CheckOutOfBounds(pickups[index].transform.position))
            {
                if (index < pickups.Length - 1)
                {
                    if (plingAudio != null)
                    {
                        plingAudio.Play(this);
                    }
                }
                else
                {
                    if (lastPlingAudio != null)
                    {
                        lastPlingAudio.Play(this);
                    }
                }
            }
        }

        #region IPoolable
        void IOnDespawn.OnDespawn()
        {
            shouldAnimate = false;
            if(animationRoutine != null)
            {
                animationRoutine.Stop();
            }
            animationRoutine = null;
        }

        void IOnSpawn.OnSpawn()
        {
            shouldAnimate = true;
            // The children are read one frame later, presumably once they exist under this object
            // after spawn. The routine starts at once but waits 2 seconds before it touches
            // pickups.
            Routine.WaitForNumberOfFrames(1, () =>
            {
                pickups = transform.GetComponentsInChildren<PlanetHopPickup>();
            });
            animationRoutine = Routine.Start(AnimationEnumerator(),this); 
        }
        #endregion
    }
}

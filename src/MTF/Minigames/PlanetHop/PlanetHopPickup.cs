/*
 * Handles one collectible coin or star. Touching the player marks it as picked up and spawns a
 * particle. Update then pulls it toward the player, awards a coin or a star and plays audio on
 * arrival, resets its state and returns it to the pool.
 */
using Pelsara.Framework.Audio.Library;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used by coins and stars
    /// </summary>
    public class PlanetHopPickup : MonoBehaviour
    {
        private enum PickupType { Coin, Star }
        private bool pickedUp;

        [SerializeField] private PickupType pickupType;

        [SerializeField, FormerlySerializedAs("coinPickupSound")] private AudioKeyReference coinPickupAudio;

        [SerializeField, FormerlySerializedAs("starPickupSounds")] private AudioKeyReference[] starPickupAudio;

        private float lerpValue;

        private Transform playerTransform;

        private void Update()
        {
            if (!pickedUp)
            {
                return;
            }

            // lerpTime reaches 1 after one second. Because each frame lerps from the current
            // position, the pickup closes in faster as time passes.
            lerpValue += Time.deltaTime;
            float lerpTime = lerpValue / 1f;
            transform.position = Vector3.Lerp(transform.position, playerTransform.position, lerpTime);
            // It arrives after one second or once it is within 0.1 units, whichever comes first.
            if (lerpTime >= 1f || Vector3.Distance(transform.position, playerTransform.position) < 0.1f)
            {
                switch (pickupType)
                {
                    case PickupType.Coin:
                        {
                            PlanetHopManager.Instance.AddCoins(1);
                            coinPickupAudio.Play(this);
                        }
                        break;
                    case PickupType.Star:
                        {
                            Events.Minigame.PlanetJump.OnStarCollected.Dispatch(1);
                            PlanetHopManager.Instance.PickupStar();
                            // The index is read after PickupStar increments the streak, so the
                            // first star after a reset uses index 1. For example, with three clips
                            // the streak counts 1, 2, 3, 4 map to indices 1, 2, 2, 2.
                            int index = Mathf.Min(PlanetHopManager.Instance.StarSequenceCount, starPickupAudio.Length - 1);
                            starPickupAudio[index].Play(this);
                        }
                        break;
                }
                // Resetting before despawn means a reused pickup starts idle with a fresh lerp.
                lerpValue = 0f;
                pickedUp = false;
                SimplePool.Despawn(gameObject);
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            // pickedUp ignores further contacts while the pickup is flying toward the player, and
            // objects without PlanetHopPlayer are ignored.
            if (pickedUp || collision.gameObject.GetComponent<PlanetHopPlayer>() == null)
            {
                return;
            }
            pickedUp = true;
            playerTransform = collision.transform;
            PlanetHopManager.Instance.SpawnPickupParticle(transform.position);
        }
    }
}

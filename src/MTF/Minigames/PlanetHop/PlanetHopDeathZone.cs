using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used to end the game when the player is in it
    /// </summary>
    public class PlanetHopDeathZone : MonoBehaviour
    {
        /// <summary>
        /// Any trigger entry by an object carrying a PlanetHopPlayer kills it; other colliders are
        /// ignored.
        /// </summary>
        void OnTriggerEnter2D(Collider2D collision)
        {
            PlanetHopPlayer player = collision.gameObject.GetComponent<PlanetHopPlayer>();
            if(player == null)
            {
                return;
            }

            player.Die();
        }
    }
}

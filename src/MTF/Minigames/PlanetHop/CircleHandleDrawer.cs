using UnityEngine;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    /// <summary>
    /// Used with sprites to get the position of where the sprite radius is in the editor
    /// </summary>
    public class CircleHandleDrawer : MonoBehaviour
    {
        /// <summary>
        /// Only serialized here for editor use; this class has no runtime behaviour.
        /// </summary>
        [SerializeField] private float gizmoRadius;
        [SerializeField] private Color gizmoColor;
    }
}

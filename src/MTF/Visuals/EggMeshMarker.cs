using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using UnityEngine;

namespace Pelsara.MTF.Visuals
{
    /// <summary>
    /// Marks the egg's mesh. Egg opening waits for it to switch off: after tapsToOpen taps on the
    /// pet the egg breaks open and the mesh is hidden.
    /// </summary>
    public class EggMeshMarker : MonoBehaviour
    {
        [SerializeField]
        private int tapsToOpen = 3;

        private int tapCountOnEnable;

        private void OnEnable()
        {
            tapCountOnEnable = ActiveTamagotchiVisual.TapCount;
        }

        private void Update()
        {
            if (ActiveTamagotchiVisual.TapCount - tapCountOnEnable >= tapsToOpen)
            {
                gameObject.SetActive(false);
            }
        }
    }
}

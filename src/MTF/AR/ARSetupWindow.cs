/*
 * Guides AR plane detection before the scene is placed. On show it spawns a placement visual and
 * subscribes to the plane anchor service's largest-plane updates. Each update moves and scales the
 * visual to match the anchor, and shows the OK button once the plane is large enough. OK destroys
 * the visual, fixes the anchor and opens the intro window; hide removes the subscription and the
 * button listeners, so each show adds only one of each.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR.iOS;

namespace Pelsara.MTF.AR
{
    public class ARSetupWindow : MonoBehaviour, IOnWindowShow, IOnWindowHide
    {
        [SerializeField]
        private GameObject planePrefab;
        
        [SerializeField]
        private StyledText statusText;

        [SerializeField]
        private Button okButton;

        [SerializeField]
        private AudioContext buttonPopinSound;
        
        /// <summary>
        /// Compared with the anchor's extent; both the X and Z extents must reach their minimums.
        /// </summary>
        [SerializeField]
        private float minimumSizeX = 0.1f;

        [SerializeField]
        private float minimumSizeZ = 0.1f;

        /// <summary>
        /// The pop-in sound plays only the first time the plane becomes large enough, even if it
        /// later shrinks and grows again; hiding the window does not reset it.
        /// </summary>
        private bool audioPlayed;
        private GameObject placementPlaneVisual;

        void IOnWindowShow.OnWindowShow()
        {
            placementPlaneVisual = Instantiate(planePrefab);

            Services.PlaneAnchorService.OnLargestPlaneSizeUpdatedEvent += OnLargestPlaneSizeUpdatedEvent;
            okButton.onClick.AddListener(OnOkButtonClicked);
        }

        void IOnWindowHide.OnWindowHide()
        {
            Services.PlaneAnchorService.OnLargestPlaneSizeUpdatedEvent -= OnLargestPlaneSizeUpdatedEvent;
            okButton.onClick.RemoveAllListeners();
        }

        private void OnLargestPlaneSizeUpdatedEvent(ARPlaneAnchor arPlaneAnchor)
        {
            // The same factor of 14 is applied to the position, the mesh scale and the centre
            // offset, so the visual stays consistent with itself.
            placementPlaneVisual.transform.position = UnityARMatrixOps.GetPosition(arPlaneAnchor.transform) * 14;
            placementPlaneVisual.transform.rotation = UnityARMatrixOps.GetRotation(arPlaneAnchor.transform);

            MeshFilter meshFilter = placementPlaneVisual.GetComponentInChildren<MeshFilter>();

            if (meshFilter != null)
            {
                // The mesh scale is extent × 0.1 × 14; for example, an extent of (0.5, 0, 0.3)
                // gives a scale of (0.7, 0, 0.42).
                meshFilter.gameObject.transform.localScale = new Vector3(
                    arPlaneAnchor.extent.x * 0.1f, 
                    arPlaneAnchor.extent.y * 0.1f, 
                    arPlaneAnchor.extent.z * 0.1f) * 14;

                // Only the Z component of the centre is negated; X and Y are used as given.
                meshFilter.gameObject.transform.localPosition = new Vector3(
                    arPlaneAnchor.center.x, 
                    arPlaneAnchor.center.y,
                    -arPlaneAnchor.center.z) * 14;
            }

            UpdateStatus(arPlaneAnchor.extent);
        }

        private void UpdateStatus(Vector3 planeExtents)
        {
            // With minimums of 0.1, an extent of (0.08, 0, 0.4) fails on X and hides the button,
            // while (0.2, 0, 0.15) passes.
            if (planeExtents.x < minimumSizeX || planeExtents.z < minimumSizeZ)
            {
                statusText.Text = "Plane too small";
                okButton.gameObject.SetActive(false);
            }
            else
            {
                statusText.Text = "Ready to go";
                okButton.gameObject.SetActive(true);

                if (!audioPlayed)
                {
                    audioPlayed = true;
                    buttonPopinSound.Play();
                }
            }
        }

        private void OnOkButtonClicked()
        {
            // The visual is removed and the anchor fixed before the intro window opens.
            Destroy(placementPlaneVisual);

            Services.PlaneAnchorService.FixateAnchor();

            WindowID.ARIntro.Window.Open();
        }
    }
}

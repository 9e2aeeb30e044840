/*
 * Shows or hides one dropping by polling the active tamagotchi's droppings state every frame and
 * tweening this location's scale between zero and one. The child instance of the dropping prefab
 * is enabled before growing and disabled only after shrinking. A click reports the dropping
 * through the same droppings state, plays a particle and, when a key is set, a sound. The shrink
 * itself happens on a later Update, once IsDroppingVisible returns false.
 */
using DG.Tweening;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.MTF.Effects;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Activities.Pooping
{
    public class DroppingLocation : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private GameObject droppingPrefab;

        [SerializeField]
        private ParticleSpawner droppingCleanedParticle;

	    /// <summary>
	    /// Matched against the droppings state and by DroppingLocations.GetDroppingLocation;
	    /// OnValidate also names the object from it.
	    /// </summary>
	    [SerializeField]
        private int droppingId;
        public int DroppingId { get { return droppingId; } }

        [SerializeField]
        private AudioKeyReference onCleanAudio;

        private bool isVisible;
        private GameObject droppingInstance;

        private void Awake()
        {
            transform.localScale = new Vector3(1, 1, 1);
            isVisible = false;

            droppingInstance = Instantiate(droppingPrefab, transform, false);
            droppingInstance.SetActive(false);

            // The location starts at zero scale with its instance hidden, so the first Update that
            // finds the dropping visible grows it from nothing.
            transform.localScale = new Vector3(0, 0, 0);
        }

        void Update ()
        {
            // Polled each frame; comparing with isVisible turns this into edge detection, so each
            // tween starts once per change instead of every frame.
            var droppingVisible = Singleton<ActiveTamagotchi>.Instance.Droppings.IsDroppingVisible(droppingId);

            if (!isVisible && droppingVisible)
            {
                isVisible = true;
                droppingInstance.SetActive(true);
                transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
            }

            if (isVisible && !droppingVisible)
            {
                // Shrinks first and disables the instance only in OnComplete, so the dropping
                // stays seen while it scales down.
                transform.DOScale(new Vector3(0, 0, 0), 0.1f).SetEase(Ease.InBack).OnComplete(() => droppingInstance.SetActive(false));
                isVisible = false;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Singleton<ActiveTamagotchi>.Instance.Droppings.ReportDroppingClicked(droppingId);
            droppingCleanedParticle.Play();

            // The reference is converted to AudioKey for the null test; the clean sound plays only
            // when a key results.
            if ((AudioKey) onCleanAudio != null)
            {
                onCleanAudio.Play(this);
		    }
        }

        private void OnValidate()
        {
            gameObject.name = "Dropping " + droppingId;
        }

        private void OnDrawGizmos()
        {
            if (droppingPrefab == null)
            {
                return;
            }

            Tools.GizmoUtility.DrawPrefab(transform, droppingPrefab, new Color(0.5f, 0.25f, 0));
        }
    }
}

/*
 * Marks a UI slot that holds a draggable food prefab, exposing that prefab, the draggable
 * currently taken from it and the slot's world position.
 */
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Eating;
using Pelsara.MTF.UI;
using Pelsara.MTF.UI.StatsBar;
using UnityEngine;

namespace Pelsara.MTF.AR
{    
    public class ARFoodUI : MonoBehaviour
    {
        [SerializeField]
        private GameObject draggableFood;

        public Draggable CurrentDraggable;

        public GameObject DraggableFood
        {
            get { return draggableFood; }
        }

        private void OnValidate()
        {
            if (draggableFood != null)
            {
                // Editor-time rename from sibling index and prefab name, e.g. the third child
                // holding a prefab named Apple becomes FoodItem2 (Apple).
                gameObject.name = "FoodItem" + transform.GetSiblingIndex() + " (" + draggableFood.name + ")";
            }
        }

        public Vector3 UIPosition => ((RectTransform)transform).position;
    }
}

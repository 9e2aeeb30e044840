/*
 * One selectable avatar in the tamagotchi selection list. Initialize stores the ID and shows its
 * avatar sprite, and a click passes the stored ID to
 * TamagotchiSelectionWindow.OnTamagotchiSelected.
 */
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.TamagotchiSelection
{
    public class TamagotchiGUI :
        MonoBehaviour,
        IItemGUI<TamagotchiID>,
        IPointerClickHandler
    {
        [SerializeField] private Image tamagotchiAvatarImage;

        private TamagotchiID tamagotchiID;

        public void Initialize(TamagotchiID targetItem)
        {
            tamagotchiID = targetItem;

            tamagotchiAvatarImage.sprite = (Sprite)targetItem.AvatarTexture.Texture;
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            SingletonBehaviour<TamagotchiSelectionWindow>.Instance.OnTamagotchiSelected(tamagotchiID);
        }
    }
}

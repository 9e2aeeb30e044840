/*
 * Shows a notification badge while a gift is waiting. While the owning window is shown, each load
 * of the House environment sets the badge's active state from GiftsService.PresentAvailable, and
 * hiding the window stops listening.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Environments;
using Pelsara.MTF.General;
using UnityEngine;
using UnityEngine.UI;
using Pelsara.Framework.UserInterface;
using TMPro;

namespace Pelsara.MTF.Gameplay.Gifts
{
    public class HighlightButtonWhenPresentAvailable : MonoBehaviour, IOnWindowShow, IOnWindowHide
    {
        [SerializeField]
        private RectTransform notification = null;

        public void OnWindowHide()
        {
            EnvironmentScene.House.OnLoadedEvent -= ShowNotification;
        }

        public void OnWindowShow()
        {
            EnvironmentScene.House.OnLoadedEvent += ShowNotification;
        }

        private void ShowNotification()
        {
            notification.gameObject.SetActive(Services.GiftsService.PresentAvailable);
        }
    }
}

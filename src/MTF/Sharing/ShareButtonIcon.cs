/*
 * When its window initializes, sets the icon of the IconGenericButtonSubPrefab on the same object
 * to the Android sprite; RequireComponent makes sure that component is present.
 */
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.Sharing
{
    [RequireComponent(typeof(IconGenericButtonSubPrefab))]
    public class ShareButtonIcon : MonoBehaviour, IOnWindowInitialized
    {
        [SerializeField] private Sprite iconIos;
        [SerializeField] private Sprite iconAndroid;

        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            var genericButton = GetComponent<IconGenericButtonSubPrefab>();
            genericButton.Icon = iconAndroid;
        }
    }
}

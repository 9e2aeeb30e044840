using System;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// The game's button: a tap on the Button of its object raises OnClickEvent.
    /// </summary>
    public class GenericButton : MonoBehaviour
    {
        private Button button;

        public event Action OnClickEvent;

        protected virtual void Awake()
        {
            button = GetComponent<Button>();
            if (button == null)
            {
                button = gameObject.AddComponent<Button>();
            }
            button.onClick.AddListener(OnClick);
        }

        protected virtual void OnClick()
        {
            if (OnClickEvent != null)
            {
                OnClickEvent();
            }
        }
    }
}

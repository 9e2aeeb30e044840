using System;
using System.Collections;
using Pelsara.Framework.ResourceAssets.Loading;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.Generic
{
    /// <summary>
    /// Shows a reward, an image and a text, and waits for the player to tap continue; the reward
    /// stays shown until its sub prefab removes it.
    /// </summary>
    public class GenericRewardGUI : MonoBehaviour
    {
        [SerializeField]
        private RawImage image;
        [SerializeField]
        private StyledText text;
        [SerializeField]
        private GenericButtonSubprefab continueButton;

        private bool tapped;

        private void Awake()
        {
            continueButton.OnClickEvent += () => tapped = true;
        }

        /// <summary>
        /// onReward runs as the reward appears, onTapToContinue on the tap and onComplete after
        /// it.
        /// </summary>
        public IEnumerator ShowEnumerator(ILoadableTexture icon, string rewardText, Action onReward, Action onTapToContinue, Action onComplete = null)
        {
            gameObject.SetActive(true);
            image.texture = icon != null ? icon.GetTextureInstantly() : null;
            text.Text = rewardText;
            tapped = false;
            onReward.Dispatch();

            while (!tapped)
            {
                yield return null;
            }

            onTapToContinue.Dispatch();
            onComplete.Dispatch();
        }
    }
}

/*
 * Each time the sign is enabled, sets its text to a localized population string formatted with the
 * player's count of raised tamagotchis.
 */
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.Localizations;

using UnityEngine;
using UnityEngine.UI;


namespace Pelsara.MTF.Gameplay.Tamatown
{
    public class PopulationSign : MonoBehaviour
    {
        [SerializeField] private Text populationText;

        private void OnEnable()
        {
            populationText.text = LocalizationKeys.TamatownPopulationSign.FormatLocalized(Singleton<PlayerData>.Instance.GetTamagotchiRaisedCount());
        }
    }
}

/*
 * Shows the active tamagotchi's name and the name of its evolution phase. The texts are filled
 * once ActiveTamagotchi is ready and again after each evolution event.
 */
using static Pelsara.MTF.Events;
using static Pelsara.MTF.Events.Game;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using UnityEngine;

namespace Pelsara.MTF.UI
{
    [DependsOn(typeof(ActiveTamagotchi))]
    public class TamagotchiInfoGUI : MonoBehaviour
    {
        [SerializeField] private StyledText nameText;
        [SerializeField] private StyledText evolutionNameText;

        private void Awake()
        {
            // Subscribed before the dependency wait; the matching unsubscribe is in OnDestroy.
            Events.Game.Evolution.OnEvolved += OnEvolved;

            // UpdateTexts reads Singleton<ActiveTamagotchi>, so the first fill waits for the
            // dependency declared by DependsOn.
            this.WaitForDependencies(UpdateTexts);
        }

        private void OnDestroy()
        {
            Events.Game.Evolution.OnEvolved -= OnEvolved;
        }

        /// <summary>
        /// The from and to IDs are ignored; the texts are read again from the active tamagotchi.
        /// </summary>
        private void OnEvolved(TamagotchiID from, TamagotchiID to)
        {
            UpdateTexts();
        }

        private void UpdateTexts()
        {
            var tamagotchiID = Singleton<ActiveTamagotchi>.Instance.TamagotchiID;

            nameText.Text = tamagotchiID.DisplayName;
            evolutionNameText.Text = tamagotchiID.EvolutionPhaseID.DisplayName;
        }
    }
}

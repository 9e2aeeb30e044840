/*
 * In Awake, keeps its GameObject active only when the active tamagotchi's evolution phase equals
 * the configured phase, and deactivates it otherwise.
 */
using Pelsara.MTF.Common.TamagotchiWithCostume;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.General;

using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    public class SetActiveIfTamaIsInPhase : MonoBehaviour
    {
        [SerializeField] EvolutionPhaseID showInEvolutionPhaseID;

        public void Awake()
        {
            bool show = Singleton<ActiveTamagotchi>.Instance.TamagotchiID.EvolutionPhaseID == showInEvolutionPhaseID;
            gameObject.SetActive(show);
        }
    }
}

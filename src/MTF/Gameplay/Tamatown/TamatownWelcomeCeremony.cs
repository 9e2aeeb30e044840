/*
 * Plays the welcome ceremony as one coroutine. It spawns pooled welcomer tamas, moves the camera,
 * plays an intro sequence to its end, then starts confetti and a looping sequence. Rewards are
 * shown next, then the photo flow for the active tamagotchi's career moment, and the coroutine
 * ends only once that flow reports closed. The looping sequence and the welcomers stay in place
 * afterwards until Clear is called.
 */
using Pelsara.Framework.Services;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Minigames.PianoTiles;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.UI.Rewards;
using Pelsara.Pooling;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    public class TamatownWelcomeCeremony : MonoBehaviour
    {
        [SerializeField] private GameObject careerCeremonyIntroPrefab;
        [SerializeField] private GameObject careerCeremonyLoopingPrefab;
        [SerializeField] private GameObject confettiParticlesGO;
        [SerializeField] CameraPositionComponent cameraPosition;

        TamagotchiWelcomeCeremonySequenceController careerCeremonyIntroController;
        TamagotchiWelcomeCeremonySequenceController careerCeremonyLoopingController;

        /// <summary>
        /// Set by the photo flow's close callback; the final loop of PlayEnumerator waits on it.
        /// </summary>
        private bool pictureTaken;

        [SerializeField]
        private int maxWelcomerCount = 3;
        
        private List<GameObject> welcomeTamagotchiGOs = new List<GameObject>();

        public CameraPositionComponent CameraPosition { get { return cameraPosition; } }

        public IEnumerator PlayEnumerator()
        {
            // Looked up with inactive objects included, since the confetti root is turned off
            // right after and may already be off.
            ParticleSystemController confettiParticleController = confettiParticlesGO.GetComponentInChildren<ParticleSystemController>(true);
            confettiParticlesGO.SetActive(false);

            SpawnWelcomeTamas();

            Services.CameraController.MoveToCameraPosition(CameraPosition, CameraMovementType.Room);

            GameObject introSequenceGO = Instantiate(careerCeremonyIntroPrefab, transform);
            introSequenceGO.transform.ResetLocal();
            careerCeremonyIntroController = introSequenceGO.GetComponent<TamagotchiWelcomeCeremonySequenceController>();
            // Both sequences are set up with the same welcomer list, so the tamas spawned above
            // take part in both the intro and the loop.
            careerCeremonyIntroController.Setup(new TamagotchiWelcomeCeremonySequenceController.SetupData(welcomeTamagotchiGOs));

            yield return careerCeremonyIntroController.PlayAndWaitFor(true);
            careerCeremonyIntroController.ClearAndDestroy();

            confettiParticlesGO.SetActive(true);
            confettiParticleController.Play();

            GameObject loopingSequenceGO = Instantiate(careerCeremonyLoopingPrefab, transform);
            loopingSequenceGO.transform.ResetLocal();
            careerCeremonyLoopingController = loopingSequenceGO.GetComponent<TamagotchiWelcomeCeremonySequenceController>();
            careerCeremonyLoopingController.Setup(new TamagotchiWelcomeCeremonySequenceController.SetupData(welcomeTamagotchiGOs));
            careerCeremonyLoopingController.Play();
            // Evaluating right after Play applies the loop's current pose at once.
            careerCeremonyLoopingController.PlayableDirector.Evaluate();

            yield return new WaitForSeconds(2);

            yield return ShowRewardsEnumerator();

            yield return new WaitForSeconds(1);
            
            // Reset in case an earlier run left it true.
            pictureTaken = false;

            CareerMemorableMoment moment = GetCareerMoment();
            if (moment == null)
            {
                Debug.LogError("There are no career moments defined for the active tamagotchi! Skipping photo.");
                // Marking the photo as done lets the loop below end on its first pass.
                pictureTaken = true;
            }
            else
            {
                Services.TakePhotoService.MakePhotoOf(moment, OnTakePhotoFlowClosed);
            }

            // Confetti replays each time the looping controller's Time falls below the previous
            // frame's value, as when the loop wraps: 4.9 followed by 0.1 triggers Play. Starting
            // at -1 keeps the first frame from triggering it.
            float prevTime = -1;
            while (!pictureTaken)
            {
                if (prevTime > careerCeremonyLoopingController.Time)
                {
                    confettiParticleController.Play();
                }
                prevTime = careerCeremonyLoopingController.Time;

                yield return null;
            }
        }

        private void OnTakePhotoFlowClosed(MemorableMoment moment)
        {
            pictureTaken = true;
        }

        /// <summary>
        /// Each currency is granted only when its level-sheet amount is above zero and the career
        /// path has not yet recorded it. The flag is set before the window is shown, and coins come
        /// before diamonds.
        /// </summary>
        private IEnumerator ShowRewardsEnumerator()
        {
            var coinReward = PlayerLevelSheet.GetSendToTamatownCoinReward(Singleton<PlayerData>.Instance.LevelIndex);
            var diamondReward = PlayerLevelSheet.GetSendToTamatownDiamondReward(Singleton<PlayerData>.Instance.LevelIndex);

            if (coinReward > 0 && !Services.CareerPathService.HasReceivedCoinsReward)
            {
                Services.CareerPathService.ReceivedCoinsReward();
                yield return SingletonBehaviour<RewardWindow>.Instance.ShowAndAddCurrencyEnumerator(CurrencyID.Coins, coinReward);
            }

            if (diamondReward > 0 && !Services.CareerPathService.HasReceivedDiamondsReward)
            {
                Services.CareerPathService.ReceivedDiamondsReward();
                yield return SingletonBehaviour<RewardWindow>.Instance.ShowAndAddCurrencyEnumerator(CurrencyID.Diamonds, diamondReward);
            }
        }

        private void SpawnWelcomeTamas()
        {
            // Copies the player's list so the removals and shuffle below leave it untouched.
            var unlockedTamagotchisGOs = new List< UnlockedTamagotchi >( Singleton<PlayerData>.Instance.UnlockedTamagotchis);

            // remove egg
            for (int i = unlockedTamagotchisGOs.Count - 1; i >= 0; --i)
            {
                // Futabatchi is removed as well as Egg.
                if(unlockedTamagotchisGOs[i].TamagotchiID == TamagotchiID.Egg || unlockedTamagotchisGOs[i].TamagotchiID == TamagotchiID.Futabatchi)
                {
                    unlockedTamagotchisGOs.RemoveAt(i);
                }
            }

            // remove active tama
            for (int i = unlockedTamagotchisGOs.Count - 1; i >= 0; --i)
            {
                if (unlockedTamagotchisGOs[i].TamagotchiID == Singleton<ActiveTamagotchi>.Instance.TamagotchiID)
                {
                    unlockedTamagotchisGOs.RemoveAt(i);
                }
            }

            // random order
            unlockedTamagotchisGOs.Shuffle();

            // Caps the number of welcomers: 5 candidates with the default of 3 gives 3, 1
            // candidate gives 1, and none spawns nothing.
            int max = Mathf.Min(unlockedTamagotchisGOs.Count, maxWelcomerCount);

            for (int i = 0; i < max; i++)
            {
                GameObject inst = SimplePool.Spawn(unlockedTamagotchisGOs[i].GetPrefab(), transform);
                inst.transform.ResetLocal();
                // Welcomers are pooled instances parented to the ceremony, with their audio turned
                // off.
                inst.GetComponent< TamagotchiBehaviour >().SetAllowAudio(false);

                welcomeTamagotchiGOs.Add(inst);
            }
        }

        /// <summary>
        /// Returns the last career moment of the active tamagotchi that is valid for the current
        /// career path. It logs an error when several match and returns null when none does.
        /// </summary>
        private CareerMemorableMoment GetCareerMoment()
        {
            List<CareerMemorableMoment> careerMemorableMoments = MemorableMoments.GetMemorableMomentsFor< CareerMemorableMoment >(Singleton<ActiveTamagotchi>.Instance.TamagotchiID);
            CareerMemorableMoment selectedMoment = null;

            for (int i = 0; i < careerMemorableMoments.Count; i++)
            {
                if (careerMemorableMoments[i].IsValid(Services.CareerPathService.CurrentCareerPath))
                {
                    if (selectedMoment != null)
                    {
                        Debug.LogError("More than one career moment available! Taking last.");
                    }

                    selectedMoment = careerMemorableMoments[i];
                }
            }

            return selectedMoment;
        }

        /// <summary>
        /// Needs PlayEnumerator to have reached the looping sequence, since it destroys that
        /// controller; it also returns the welcomers to the pool.
        /// </summary>
        public void Clear()
        {
            DespawnWelcomeTamas();

            careerCeremonyLoopingController.ClearAndDestroy();
        }

        private void DespawnWelcomeTamas()
        {
            for (int i = 0; i < welcomeTamagotchiGOs.Count; i++)
            {
                SimplePool.Despawn(welcomeTamagotchiGOs[i]);
            }
        }
    }
}

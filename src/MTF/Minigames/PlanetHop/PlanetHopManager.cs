/*
 * Runs the PlanetHop minigame. Start spawns the first level part at the origin, the player and the
 * ambient audio. Each HopToPlanet call spawns the next part at the target planet and tweens the
 * camera pivot to it. When that tween finishes, it despawns tracked objects far off screen and the
 * oldest part, so at most two parts stay alive between hops. Scoring, the star streak, difficulty
 * based on the hop count, and resurrection at the last planet all go through the shared minigame
 * base. OnDestroy clears every pool this game used.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Audio.Library;
using Pelsara.MTF.Sheets;
using Pelsara.Pooling;
using System;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Onboarding;

namespace Pelsara.MTF.Minigames.PlanetHop
{
    public class PlanetHopManager : MinigameManager<PlanetHopManager>,IOnPause
    {
        #region Private Members
        [SerializeField] private GameObject[] normalLevelParts;
        [SerializeField] private GameObject[] difficultLevelParts, debugLevelParts, starterLevelParts;
        [SerializeField] private bool debugMode;

        [SerializeField] private Transform cameraPivot;
        [SerializeField] private UnityEngine.Camera gameCamera;

        [SerializeField] private float offScreenOverflow;

        [SerializeField] private float rotateRange;

        [SerializeField] private GameObject playerObject; 
        private PlanetHopPlayer spawnedPlayer;

        [SerializeField] private GameObject pickupParticle;

        [SerializeField] private AudioKeyReference ambientAudio;
        private AudioPlayer ambientAudioPlayer;

        [SerializeField] private GameObject[] usedPrefabs;

        /// <summary>
        /// Counts completed hops. It drives the level-part choice, the difficulty fraction, the
        /// first-hop score exemption and CurrentLevel.
        /// </summary>
        private int planetHopCount;

        private List<GameObject> spawnedLevelParts = new List<GameObject>();
        /// <summary>
        /// Holds objects registered through AddSpawnedObject so DespawnOffscreenObjects can return
        /// them to the pool after each hop.
        /// </summary>
        private List<GameObject> spawnedObjectList = new List<GameObject>();

        private PlanetHopPlanet lastHoppedPanet;
        private int starSequenceCount;
        private Sequence cameraSequence;
        #endregion

        #region Properties

        public override MinigameID MinigameID
        {
            get { return MinigameID.PlanetHop; }
        }
        protected override Onboarding.TutorialID TutorialID
        {
            get { return TutorialID.PlanetHop; }
        }

        protected override VirtualTransactionEvent.VirtualTransactionType VirtualTransactionType
        {
            get { return VirtualTransactionEvent.VirtualTransactionType.planet_hop; }
        }
        #region Settings
        private int maxPlanets
        {
            get { return MinigameSettingsSheet.PlanetHop.PlanetsTillMaxDifficulty; }
        }

        protected override int CurrentLevel
        {
            get { return planetHopCount; }
        }
        protected override int CoinPerScore
        {
            get { return MinigameSettingsSheet.PlanetHop.CoinPerScore; }
        }
        #endregion

        #region Public Properties
        public Transform CameraPivot
        {
            get { return cameraPivot; }
        }

        public UnityEngine.Camera GameCamera
        {
            get { return gameCamera; }
        }

        public float DifficultyFraction
        {
            get
            {
                // Gives the hop count over PlanetsTillMaxDifficulty, for example 5 hops out of 20
                // gives 0.25. Nothing here clamps it, so it goes past 1 after the limit.
                return (float)(planetHopCount) / (float)maxPlanets;
            }
        }

        public PlanetHopPlanet LastHoppedPanet
        {
            get { return lastHoppedPanet; }
        }

        public int StarSequenceCount
        {
            get { return starSequenceCount; }
            set { starSequenceCount = value; }
        }

        #endregion
        #endregion

        #region Initialize
        protected override void Start()
        {
            base.Start();
            // A null planet places the part at the origin with index 0 of the chosen list. This
            // also gives SpawnLevelPart a previous part to copy the rotation from on later hops.
            SpawnLevelPart(null);
            spawnedPlayer = SimplePool.Spawn(playerObject, transform).GetComponent<PlanetHopPlayer>();

            ambientAudioPlayer = ambientAudio.Play(this);
        }

        public void PickupStar()
        {
            starSequenceCount++;
            AddScore(MinigameSettingsSheet.PlanetHop.ScorePerStar);
        }

        public void ResetStarSequenceCount()
        {
            starSequenceCount = 0;
        }

        public void AddSpawnedObject(GameObject obj)
        {
            spawnedObjectList.Add(obj);
        }

        protected override void ResumeGame()
        {
            base.ResumeGame();
            // Resurrects the player on the last planet it hopped to.
            spawnedPlayer.GetComponent<PlanetHopPlayer>().Resurrect(lastHoppedPanet);
        }

        protected override void EndGame()
        {
            base.EndGame();
            if (spawnedPlayer != null)
            {
                SimplePool.Despawn(spawnedPlayer);
                // Clearing the field makes OnUserTap ignore taps after the game ends.
                spawnedPlayer = null;
            }
        }

        #endregion

        #region Hop
        public void HopToPlanet(PlanetHopPlanet planet,Action callback)
        {
            // Landing again on the current planet skips scoring, events and spawning, and only
            // runs the callback.
            if(lastHoppedPanet == planet)
            {
                callback();
                return;
            }
            ResetStarSequenceCount();
            lastHoppedPanet = planet;

            Events.Minigame.PlanetJump.OnPlanetJump.Dispatch(1);
            // The black-hole/sun event checks the newest part before the next one is added.
            if (spawnedLevelParts[spawnedLevelParts.Count - 1].GetComponent<PlanetHopLevelPart>().HasBlackholeOrSun)
            {
                Events.Minigame.PlanetJump.OnBlackHoleSunJump.Dispatch(1);
            }

            PlanetHopLevelPart part = SpawnLevelPart(planet);

            cameraSequence = DOTween.Sequence();

            Quaternion cameraRotation = part.transform.rotation;
            Vector3 cameraPosition = part.CameraPosition;
            // The pivot moves for 0.7 seconds. The rotation starts 0.3 seconds in and lasts 0.5
            // seconds, so the sequence ends at 0.8 seconds.
            cameraSequence.Append(cameraPivot.DOMove(cameraPosition, 0.7f).SetEase(Ease.InCubic));
            cameraSequence.Insert(0.3f, cameraPivot.DORotate(cameraRotation.eulerAngles, 0.5f, RotateMode.Fast).SetEase(Ease.InCubic));
            
            cameraSequence.OnComplete(() => {
                DespawnOffscreenObjects();
                // Each hop adds one part. Dropping the oldest one when the count passes two keeps
                // the previous part and the new part.
                if(spawnedLevelParts.Count > 2)
                {
                    DespawnPreviousLevelPart();
                }
                callback();
            });

            cameraSequence.Play();

            // The first hop earns no points. For example, before the third hop the count is 2, so
            // points are added and the count then becomes 3.
            if (planetHopCount > 0)
            {
                AddScore(MinigameSettingsSheet.PlanetHop.ScorePerPlanetHop);
            }
            
            planetHopCount++;
        }

        private PlanetHopLevelPart SpawnLevelPart(PlanetHopPlanet attachedPlanet)
        {
            GameObject[] partList = null;
            // Index 0 of a list is used only for the part spawned with a null planet. Random picks
            // start at 1, except on the starter list.
            int starterIndex = 1;
            if (debugMode)
            {
                partList = debugLevelParts;
            }
            else if (planetHopCount == 0 && attachedPlanet != null)
            {
                partList = starterLevelParts;
                starterIndex = 0;
            }
            else if (planetHopCount > 1 && planetHopCount % MinigameSettingsSheet.PlanetHop.DifficultPartPerParts == 0)
            {
                partList = difficultLevelParts;
            }
            else
            {
                partList = normalLevelParts;
            }

            int partIndex = 0;
            if (attachedPlanet != null)
            {
                partIndex = UnityEngine.Random.Range(starterIndex, partList.Length);
            }
            GameObject part = SimplePool.Spawn(partList[partIndex], transform);
            part.transform.position = attachedPlanet == null ? Vector3.zero : attachedPlanet.transform.position;
            if (attachedPlanet != null)
            {
                // The new part copies the previous part's rotation and then turns a random amount
                // within plus or minus rotateRange degrees, so the path bends gradually.
                part.transform.rotation = spawnedLevelParts[spawnedLevelParts.Count - 1].transform.rotation;
                part.transform.Rotate(Vector3.forward, UnityEngine.Random.Range(-rotateRange, rotateRange));
            }
            spawnedLevelParts.Add(part);
            return part.GetComponent<PlanetHopLevelPart>();
        }

        private void DespawnOffscreenObjects()
        {
            // The loop runs backwards so removing an entry does not skip the next one. Null or
            // inactive entries are skipped and left in the list.
            for (int i = spawnedObjectList.Count - 1; i >= 0; i--)
            {
                GameObject obj = spawnedObjectList[i];
                if (obj == null || !obj.activeSelf)
                {
                    continue;
                }

                if (CheckOutOfBounds(obj.transform.position))
                {
                    SimplePool.Despawn(obj);
                    spawnedObjectList.Remove(obj);
                }
            }
        }

        public bool CheckOutOfBounds(Vector3 position, bool overflow = false)
        {
            // Viewport coordinates run from 0 to 1 across the screen. The overflow mode adds an
            // offScreenOverflow margin on each side. The default mode allows a full extra screen
            // beyond each edge, from -1 to 2.
            Vector3 pointOnScreen = GameCamera.WorldToViewportPoint(position);

            if (overflow)
            {
                return pointOnScreen.x < 0f - offScreenOverflow || pointOnScreen.x > 1f + offScreenOverflow || pointOnScreen.y < 0f - offScreenOverflow || pointOnScreen.y > 1f + offScreenOverflow;
            }
            else
            {
                return pointOnScreen.x < -1f || pointOnScreen.x > 2f || pointOnScreen.y < -1f || pointOnScreen.y > 2f;
            }
        }

        public void SpawnPickupParticle(Vector3 position)
        {
            GameObject particle = SimplePool.Spawn(pickupParticle, transform,3);
            particle.transform.position = position;
            particle.GetComponent<ParticleSystem>().Play();
        }

        private void DespawnPreviousLevelPart()
        {
            SimplePool.Despawn(spawnedLevelParts[0]);
            spawnedLevelParts.RemoveAt(0);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if(ambientAudioPlayer != null)
            {
                ambientAudioPlayer.Stop();
            }

            // Clears the pools of every prefab this game used, so pooled instances don't outlive
            // the scene.
            for (int i = 0; i < usedPrefabs.Length; i++)
            {
                SimplePool.ClearPool(usedPrefabs[i]);
            }

            for (int i = 0; i < normalLevelParts.Length; i++)
            {
                SimplePool.ClearPool(normalLevelParts[i]);
            }

            for (int i = 0; i < debugLevelParts.Length; i++)
            {
                SimplePool.ClearPool(debugLevelParts[i]);
            }

            for (int i = 0; i < difficultLevelParts.Length; i++)
            {
                SimplePool.ClearPool(difficultLevelParts[i]);
            }

            for (int i = 0; i < starterLevelParts.Length; i++)
            {
                SimplePool.ClearPool(starterLevelParts[i]);
            }
        }

        #endregion

        public void OnUserTap()
        {
            if (spawnedPlayer != null)
            {
                spawnedPlayer.Jump();
            }
        }

        void IOnPause.OnPause(bool isPaused)
        {
            // Pauses or resumes the camera tween together with the game.
            cameraSequence.Pause(isPaused);
        }
    }
}

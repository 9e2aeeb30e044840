/*
 * Keeps the town's memorable moments in step with real elapsed time. For each full configured
 * interval since the last activation, one cached moment is activated at the next location in the
 * player's location queue; moments that can no longer be active are deactivated, and active ones
 * are shown with a click callback. UpdateMoments runs the cycle in a fixed order: hide,
 * deactivate, activate, show, then refresh the town tamagotchis. A scene switch hides everything.
 * Clicking a moment triggers it and opens the photo flow. The last-activation time and the queue
 * live in player data, which the tweak panel actions also edit.
 */
using DG.Tweening;
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.Framework.TweakPanel;
using Pelsara.MTF.Audio;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Locations;
using Pelsara.MTF.Gameplay.Water;
using Pelsara.MTF.General;
using Pelsara.MTF.Player;
using Pelsara.MTF.Sheets;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Linq;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.Framework.Core;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Tutorial;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.OpenWorld.Photo;
using Pelsara.MTF.Photos;
using Pelsara.Pooling;

namespace Pelsara.MTF.Memories
{
	[ServiceInterface]
	[TweakableClass("General")]
	public class TamatownMemorableMomentService : AutoRegisterService<TamatownMemorableMomentService>
	{
        /// <summary>
        /// Prefab exposed through NewMomentParticlePrefab; this class never instantiates it itself.
        /// </summary>
        [SerializeField] private GameObject newMomentParticlePrefab;

        /// <summary>
        /// Every town moment, fetched once in Awake. All other methods iterate this list, so a
        /// moment missing from it is never shown, activated or hidden.
        /// </summary>
        private ReadOnlyCollection<TamaTownMemorableMoment> allTamaTownMomentsCached;
        
        public GameObject NewMomentParticlePrefab { get { return newMomentParticlePrefab; } }

        protected override void Awake()
        {
            base.Awake();
            
            // Wrapping the list as read-only keeps later code from adding or removing moments
            // after the cache is built.
            allTamaTownMomentsCached = new ReadOnlyCollection<TamaTownMemorableMoment>(MemorableMoments.GetMomentsOfType<TamaTownMemorableMoment>());

            // The environment service may start after this one, so the subscription is either made
            // now or deferred until that service reports Ready.
            ServiceReference<Environments.EnvironmentService> environmentServiceReference = Services.References.EnvironmentService;
            if (!environmentServiceReference.IsReady)
            {
                Services.References.EnvironmentService.WaitForInstance(OnEnvironmentServiceReady, ServiceInstanceState.Ready);
            }
            else
            {
                OnEnvironmentServiceReady(Services.EnvironmentService);
            }
        }

        /// <summary>
        /// Subscribes once per Awake; moments are then hidden before every scene switch.
        /// </summary>
        private void OnEnvironmentServiceReady(Environments.EnvironmentService instance)
        {
            instance.OnBeforeSceneSwitchEvent += OnBeforeSceneSwitchEvent;
        }

        private void OnBeforeSceneSwitchEvent()
        {
            HideAllMoments();
        }

		/// <summary>
		/// Order matters: hiding first clears stale visuals, and deactivating before activating
		/// lets a moment that just expired be picked again in the same pass, since activation skips
		/// only moments that are still active.
		/// </summary>
		public void UpdateMoments()
		{
            HideAllMoments();

            CheckActiveMomentsForDeactivation();

            ActivateNewMoments();
            
            // Showing runs after activation so that moments started in this pass get their click
            // callback too.
            ShowActiveMoments();

            // Town tamagotchis are refreshed last so they can see the final set of active moments.
            SingletonBehaviour<TamatownTamagotchiService>.Instance.UpdateTamagotchis();
		}

        public void HideAllMoments()
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                TamaTownMemorableMoment momentToHide = allTamaTownMomentsCached[i];
                momentToHide.Hide();
            }
        }

        public void HideAllMomentsExcept(MemorableMoment excludeMoment)
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                TamaTownMemorableMoment momentToHide = allTamaTownMomentsCached[i];

                // Compared by reference, so only that exact moment instance stays visible.
                if (momentToHide == excludeMoment)
                {
                    continue;
                }

                momentToHide.Hide();
            }
        }
        
        /// <summary>
        /// Only moments that are active but whose CanBeActive is now false are deactivated;
        /// inactive ones are left untouched.
        /// </summary>
        private void CheckActiveMomentsForDeactivation()
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                TamaTownMemorableMoment moment = allTamaTownMomentsCached[i];
                if (moment.IsActive && !moment.CanBeActive)
                {
                    moment.Deactivate();
                }
            }
        }
        
        /// <summary>
        /// Interval between activations, converted from minutes in the general sheet to seconds,
        /// e.g. 30 minutes gives 1800.
        /// </summary>
        private int SecondsUntilNewMoment
        {
            get
            {
                return GeneralSheet.Moments.TimeForNewMomentMinutes * 60;
            }
        }

        /// <summary>
        /// Works out how many whole intervals have passed since the stored activation time and
        /// starts that many moments, capped by the number of queued locations.
        /// </summary>
        private void ActivateNewMoments()
        {
            TimeSpan elapsedTimeSpan = DateTime.UtcNow - PlayerData.MemorableMomentsCollectionData.LastActivatedMomentTime;
            // Truncates to whole seconds; the cast drops any fraction.
            int elapsedSeconds = (int)elapsedTimeSpan.TotalSeconds;
            // If elapsedSeconds is negative, time travel was detected
            // Activate max amount of moments to avoid time travel exploits
            if (elapsedSeconds < 0)
            {
                // Forcing the maximum makes the interval count below as large as possible, so the
                // queue count becomes the only cap.
                elapsedSeconds = Int32.MaxValue;
            }
            if (elapsedSeconds >= SecondsUntilNewMoment)
            {
                // Worked example: interval 1800 s and 4000 s elapsed give 2 moments and a
                // remainder of 400 s.
                int momentAmount = Mathf.FloorToInt((float)elapsedSeconds / (float)SecondsUntilNewMoment);
                int remainder = elapsedSeconds - momentAmount * SecondsUntilNewMoment;
                // Add remainder to the last activated time to keep track of the remainder
                remainder = Mathf.Clamp(remainder, 0, SecondsUntilNewMoment);
                // The leftover seconds are passed as a negative offset, so the partial interval
                // still counts toward the next activation instead of being lost.
                PlayerData.MemorableMomentsCollectionData.UpdateLastActivatedTime(-remainder);

                ReadOnlyCollection<TownItemLocationID> queue = PlayerData.MemorableMomentsCollectionData.TownLocationQueue;
                
                // At most one moment per queued location can start in a single pass.
                momentAmount = Mathf.Min(momentAmount, queue.Count);

                // Stops early when no location can start a moment, because later attempts would
                // fail the same way.
                for (int i = 0; i < momentAmount; i++)
                {
                    bool activated = ActivateNewMoment();
                    if (!activated)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the queue from the front and starts a moment at the first location that can host
        /// one. That location moves to the back, so locations take turns across calls. Returns
        /// false if every queued location fails.
        /// </summary>
        private bool ActivateNewMoment()
        {
            ReadOnlyCollection<TownItemLocationID> queue = PlayerData.MemorableMomentsCollectionData.TownLocationQueue;
            
            for (int i = 0; i < queue.Count; i++)
            {
                TownItemLocationID locationID = queue[i];
                
                bool newMomentStarted = StartAMomentAtLocation(locationID);

                if (newMomentStarted)
                {
                    // Reordering happens only after a successful start, and the method returns at
                    // once, so the loop never sees the changed queue.
                    PlayerData.MemorableMomentsCollectionData.MoveLocationToBackOfQueue(locationID);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gathers the inactive moments at this location whose CanBeActive is true. It prefers a
        /// random one the player has not completed, and falls back to a random completed one.
        /// Returns false if neither list has entries.
        /// </summary>
        private bool StartAMomentAtLocation(TownItemLocationID locationID)
        {
            TamaTownMemorableMoment moment;
            
            List<TamaTownMemorableMoment> incompleteMomentsAtLocation = new List<TamaTownMemorableMoment>();
            List<TamaTownMemorableMoment> completeMomentsAtLocation = new List<TamaTownMemorableMoment>();

            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                moment = allTamaTownMomentsCached[i];

                if (moment.IsActive)
                {
                    continue;
                }

                if (moment == null)
                {
                    continue;
                }
                
                // The location comes from the moment's town item, so each moment belongs to
                // exactly one location.
                if (moment.CanBeActive && moment.TownItem.TownLocationID == locationID)
                {
                    if (moment.IsComplete)
                    {
                        completeMomentsAtLocation.Add(moment);
                    }
                    else
                    {
                        incompleteMomentsAtLocation.Add(moment);
                    }
                }
            }

            // Random.Range with int arguments excludes the upper bound, so the index always lands
            // in the list.
            if (incompleteMomentsAtLocation.Count > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, incompleteMomentsAtLocation.Count);
                incompleteMomentsAtLocation[randomIndex].Activate();
                return true;
            }
            else if (completeMomentsAtLocation.Count > 0)
            {
                int randomIndex = UnityEngine.Random.Range(0, completeMomentsAtLocation.Count);
                completeMomentsAtLocation[randomIndex].Activate();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each shown moment reports clicks back through OnMomentButtonClicked, which routes them
        /// to TriggerMoment.
        /// </summary>
        private void ShowActiveMoments()
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                if (allTamaTownMomentsCached[i].IsActive)
                {
                    allTamaTownMomentsCached[i].Show(OnMomentButtonClicked);
                }
            }
        }

        private void OnMomentButtonClicked(MemorableMoment moment)
        {
            TriggerMoment((TamaTownMemorableMoment)moment);
        }

        /// <summary>
        /// The shared tamagotchi marker is hidden before the moment plays. The marker is brought
        /// back in OnTakePhotoFlowClosed only when the moment involves the active tamagotchi;
        /// otherwise it stays hidden here.
        /// </summary>
        public void TriggerMoment(TamaTownMemorableMoment moment)
        {
            var tamagotchiPosition = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
            tamagotchiPosition.gameObject.SetActive(false);
            
            HideAllMomentsExcept(moment);
            moment.Trigger();

            // The photo flow runs asynchronously and calls back with the same moment when it
            // closes.
            Services.TakePhotoService.MakePhotoOf(moment, OnTakePhotoFlowClosed);
        }

        private void OnTakePhotoFlowClosed(MemorableMoment moment)
        {
            // A moment without the active tamagotchi is left active and visible after the photo.
            if (moment.IsTamagotchiInvolved(Singleton<ActiveTamagotchi>.Instance.TamagotchiID))
            {
                moment.Hide();
                moment.Deactivate();

                var tamagotchiPosition = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
                tamagotchiPosition.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Returns the first active moment in cache order that involves the given tamagotchi, or
        /// null if none does.
        /// </summary>
        public TamaTownMemorableMoment GetCurrentMomentForTamagotchi(TamagotchiID tamagotchiID)
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                TamaTownMemorableMoment moment = allTamaTownMomentsCached[i];
                if (moment.IsActive)
                {
                    if (moment.IsTamagotchiInvolved(tamagotchiID))
                    {
                        return moment;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first active moment whose town item sits at the location, or null.
        /// </summary>
        public TamaTownMemorableMoment GetActiveMomentAtTownLocation(TownItemLocationID locationID)
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                TamaTownMemorableMoment moment = allTamaTownMomentsCached[i];
                if (moment.IsActive && moment.TownItem.TownLocationID == locationID)
                {
                    return moment;
                }
            }

            return null;
        }
        
        #region Tweak panel methods

        /// <summary>
        /// Debug view mapping each active moment to its RemainingActiveDuration, rebuilt on every
        /// read.
        /// </summary>
        [TweakableField]
        private Dictionary<TamaTownMemorableMoment, int> ActiveMomentsWithDuration
        {
            get
            {
                Dictionary<TamaTownMemorableMoment, int> dictionary = new Dictionary<TamaTownMemorableMoment, int>();
                for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
                {
                    if (allTamaTownMomentsCached[i].IsActive)
                    {
                        dictionary.Add(allTamaTownMomentsCached[i], allTamaTownMomentsCached[i].RemainingActiveDuration);
                    }
                }
                return dictionary;
            }
        }

        [TweakableField]
        private int TimeUntilNextMoment
        {
            get
            {
                // Next activation is the stored time plus one interval; a negative result means it
                // is overdue, and this is clamped to 0.
                int timeUntilNextMoment = (int)(PlayerData.MemorableMomentsCollectionData.LastActivatedMomentTime.AddSeconds(SecondsUntilNewMoment) - DateTime.UtcNow).TotalSeconds;
                return Mathf.Max(0, timeUntilNextMoment);
            }
        }

        [TweakAction]
        private void ActivateNextMomentIn5Seconds()
        {
            // Offsets the stored time by interval minus 5 seconds, so the next UpdateMoments after
            // 5 seconds finds a full interval elapsed.
            PlayerData.MemorableMomentsCollectionData.UpdateLastActivatedTime(-SecondsUntilNewMoment + 5);
        }
        
        /// <summary>
        /// Deactivates every active moment, then reruns UpdateMoments, which may start new ones at
        /// once if enough time has passed. After that it restores the tamagotchi marker and resets
        /// the activation time with a zero offset.
        /// </summary>
        [TweakAction]
        public void DeactivateAllMoments()
        {
            for (int i = 0; i < allTamaTownMomentsCached.Count; i++)
            {
                if (allTamaTownMomentsCached[i].IsActive)
                {
                    allTamaTownMomentsCached[i].Deactivate();
                }
            }
            UpdateMoments();
            
            var tamagotchiPosition = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
            tamagotchiPosition.gameObject.SetActive(true);

            PlayerData.MemorableMomentsCollectionData.UpdateLastActivatedTime(0);
        }

        [TweakAction]
        private void ActivateMaxMoments()
        {
            // Passes the most negative float offset so the elapsed time covers as many intervals
            // as possible; UpdateMoments then fills every queued location it can.
            PlayerData.MemorableMomentsCollectionData.UpdateLastActivatedTime(float.MinValue);
            
            UpdateMoments();

            if (Singleton<ActiveTamagotchi>.Instance.TamagotchiID.IsInMemorableMoment)
            {
                //We need to hide the tamagotchi position since moment will spawn it's own tamagotchi graphics
                var tamagotchiPosition = LocationID.TamagotchiPositionTamaTown.Get<ActiveTamagotchiPosition>();
                tamagotchiPosition.gameObject.SetActive(false);
            }
        }
        #endregion
	}
}

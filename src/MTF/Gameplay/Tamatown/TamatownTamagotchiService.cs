/*
 * Fills the town's idle and walking visual slots with the player's unlocked tamagotchis. Awake
 * gathers the slots from the two root transforms and shuffles them. UpdateTamagotchis then clears
 * slots whose tama entered a memorable moment, refreshes changed costumes, places any gifting tama
 * on an idle slot, and fills the remaining free slots with available ids. usedVisuals is the
 * shared record of occupied slots: every placement adds to it, and a walking slot that finishes
 * its sequence is removed and refilled through OnVisualSequenceComplete.
 */
using Pelsara.Framework.Enums;
using Pelsara.Framework.Services;
using Pelsara.MTF.Common.TamagotchiWithCostume;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.General;
using Pelsara.MTF.Gifts;
using Pelsara.MTF.Player;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    [ServiceInterface]
    public class TamatownTamagotchiService : SingletonBehaviour<TamatownTamagotchiService>
    {
        [SerializeField] private Transform idleVisualsTransform;
        [SerializeField] private Transform walkingVisualsTransform;

        private List<TamatownTamagotchiVisual> idleVisuals = new List<TamatownTamagotchiVisual>();
        private List<TamatownTamagotchiVisual> walkingVisuals = new List<TamatownTamagotchiVisual>();
        private List<TamatownTamagotchiVisual> allVisuals= new List<TamatownTamagotchiVisual>();
        private HashSet<TamatownTamagotchiVisual> usedVisuals = new HashSet<TamatownTamagotchiVisual>();
        /// <summary>
        /// Scratch set for visuals to drop, since usedVisuals cannot change while it is being
        /// enumerated; it is emptied after each use.
        /// </summary>
        private static HashSet<TamatownTamagotchiVisual> toRemoveFromUsedVisuals = new HashSet<TamatownTamagotchiVisual>();

        /// <summary>
        /// Built once, lazily, from every TamagotchiID value except Egg. Callers shuffle this same
        /// list in place, so its order changes between uses.
        /// </summary>
        private static List<TamagotchiID> tamagotchiIDs;

        public Transform IdleVisualsTransform { get { return idleVisualsTransform; } }
        public Transform WalkingVisualsTransform { get { return walkingVisualsTransform; } }

        public List<TamagotchiID> TamagotchiIDs
        {
            get
            {
                if (tamagotchiIDs == null)
                {
                    tamagotchiIDs = Enum<TamagotchiID>.Values.ToList();
                    tamagotchiIDs.Remove(TamagotchiID.Egg);
                }

                return tamagotchiIDs;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            idleVisualsTransform.GetComponentsInChildren(idleVisuals); 
            idleVisuals.Shuffle();

            walkingVisualsTransform.GetComponentsInChildren(walkingVisuals);
            walkingVisuals.Shuffle();

            // allVisuals mixes both kinds, so UpdateTamagotchis can fill idle and walking slots
            // alike.
            allVisuals.AddRange(idleVisuals);
            allVisuals.AddRange(walkingVisuals);
            allVisuals.Shuffle();
        }

        private void SetupGiftingTamagotchi()
        {
            if (Services.GiftsService.GiftingTamagotchiID != null)
            {
                TamagotchiID tamagotchiID = Services.GiftsService.GiftingTamagotchiID;

                // if is showing on screen do not respawn
                if (IsTamagotchiInVisual(tamagotchiID))
                    return;

                // always show in the idle visuals
                TamatownTamagotchiVisual visual = GetUnusedVisualForTamagotchi(tamagotchiID, idleVisuals);
                // Returns without placing the gifting tama when every idle visual is used or none
                // allows this id.
                if (visual == null)
                {
                    Debug.LogWarning("Was unable to setup the gifting tama on a free idle visual");
                    return;
                }

                SetTamaOnVisual(tamagotchiID, visual);
            }
        }

        public void UpdateTamagotchis()
        {
            // Order matters: slots freed from memorable moments are not refreshed for costume, and
            // the gifting tama claims an idle slot before the general fill can take it.
            RemoveTamasInMomentsOutOfVisuals();
            UpdateUsedVisualTamaCostumes();
            SetupGiftingTamagotchi();

            allVisuals.Shuffle();

            TamagotchiIDs.Shuffle();
            // The ids are enumerated lazily, so each id is checked against usedVisuals after
            // earlier ids were placed and is never placed twice.
            foreach (var id in AvailableTamagotchiIDs)
            {
                SetupTamaWithVisual(id, allVisuals);
            }
        }

        private void RemoveTamasInMomentsOutOfVisuals()
        {
            foreach (var visual in usedVisuals)
            {
                // Clearing also stops a walking visual's completion routine, so its completion
                // callback will not fire later.
                if (visual.CurrentTamagotchiID.IsInMemorableMoment)
                {
                    visual.Clear();

                    toRemoveFromUsedVisuals.Add(visual);
                }
            }

            usedVisuals.ExceptWith(toRemoveFromUsedVisuals);
            toRemoveFromUsedVisuals.Clear();
        }

        //If the costume for that tamagotchi has changed. We need to show the new costume display
        private void UpdateUsedVisualTamaCostumes()
        {
            foreach (TamatownTamagotchiVisual visual in usedVisuals)
            {
                UnlockedTamagotchi tama = Singleton<PlayerData>.Instance.GetUnlockedTamagotchi(visual.CurrentTamagotchiID);
                // A changed costume restarts the visual with the same tama. The visual stays in
                // usedVisuals and, if it is a walking visual, starts a new completion wait.
                if (visual.CurrentCostume != tama.CostumeItem)
                {
                    visual.Clear();
                    visual.Show(tama, OnVisualSequenceComplete);
                }
            }
        }

        private IEnumerable<TamagotchiID> AvailableTamagotchiIDs
        {
            get
            {
                for (int i = 0; i < TamagotchiIDs.Count; i++)
                {
                    TamagotchiID tamagotchiID = TamagotchiIDs[i];
                    if (IsUnlockedAndIdleTamagotchi(tamagotchiID) && !IsTamagotchiInVisual(tamagotchiID))
                        yield return tamagotchiID;
                }
            }
        }

        /// <summary>
        /// Excludes locked ids, ids in a memorable moment, and the player's active tamagotchi.
        /// </summary>
        private bool IsUnlockedAndIdleTamagotchi(TamagotchiID tamagotchiID)
        {
            if (tamagotchiID.IsLocked)
                return false;

            if (tamagotchiID.IsInMemorableMoment)
                return false;

            // no active tama
            if (tamagotchiID == Singleton<ActiveTamagotchi>.Instance.TamagotchiID)
                return false;

            return true;
        }

        private void SetupTamaWithVisual(TamagotchiID tamagotchiID, List<TamatownTamagotchiVisual> visuals)
        {
            TamatownTamagotchiVisual freeVisual = GetUnusedVisualForTamagotchi(tamagotchiID, visuals);
            if (freeVisual == null)
                return;

            SetTamaOnVisual(tamagotchiID, freeVisual);
        }

        private void SetTamaOnVisual(TamagotchiID tamagotchiID, TamatownTamagotchiVisual freeVisual)
        {
            freeVisual.Show(Singleton<PlayerData>.Instance.GetUnlockedTamagotchi(tamagotchiID), OnVisualSequenceComplete);
            usedVisuals.Add(freeVisual);
        }

        /// <summary>
        /// Runs when a walking visual's sequence ends, since only non-idle visuals start the
        /// completion wait. It frees that slot and refills from walking visuals only, so idle slots
        /// are filled only during UpdateTamagotchis.
        /// </summary>
        private void OnVisualSequenceComplete(TamatownTamagotchiVisual visual)
        {
            usedVisuals.Remove(visual);
            TamagotchiIDs.Shuffle();
            walkingVisuals.Shuffle();

            foreach (var id in AvailableTamagotchiIDs)
            {
                SetupTamaWithVisual(id, walkingVisuals);
            }
        }

        private bool IsTamagotchiInVisual(TamagotchiID tamagotchiID)
        {
            foreach (var visual in usedVisuals)
            {
                if (visual.CurrentTamagotchiID == tamagotchiID)
                    return true;

            }

            return false;
        }

        /// <summary>
        /// Returns the first unused visual in list order whose allowed list accepts the id, or null
        /// if there is none. The earlier shuffles decide which slot a tama lands in.
        /// </summary>
        private TamatownTamagotchiVisual GetUnusedVisualForTamagotchi(TamagotchiID tamagotchiID, List<TamatownTamagotchiVisual> visuals)
        {
            for (int i = 0; i < visuals.Count; i++)
            {
                var visual = visuals[i];
                if (usedVisuals.Contains(visual))
                    continue;

                if(visual.IsTamagotchiAllowed(tamagotchiID))
                {
                    return visual;
                }
            }

            return null;
        }
    }
}

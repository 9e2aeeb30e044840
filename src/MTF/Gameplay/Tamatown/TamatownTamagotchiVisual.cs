/*
 * Shows one tamagotchi in a town slot and plays a timeline sequence for it, built from a prefab
 * under the slot. Idle slots play from a random start time. Walking slots play from the start and
 * run a routine that waits for the sequence to end, then clears the slot and reports back through
 * the callback passed to Show. Clicking the slot hands over a gift the tama holds, and editor
 * validation checks that the slot's idle flag, its parent root and its sequence's wrap mode agree.
 */
using Pelsara.Framework.Routines;
using Pelsara.Framework.Services;
using Pelsara.MTF.Gameplay.TamagotchiVisuals;
using Pelsara.MTF.Player;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Playables;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    public class TamatownTamagotchiVisual : TamagotchiVisual, IPointerClickHandler
    {
        [SerializeField] private GameObject townSequencePrefab;

        [Tooltip("if left empty, all are allowed")]
        [SerializeField] private List<TamagotchiID> allowedTamagotchis;
        [SerializeField] private bool isIdle;

        TamaWalkInTownSequenceController tamaWalkInTownSequenceController;
        private Routine waitForCompleteRoutine;
        public bool IsIdle { get { return isIdle; } }


        public bool IsTamagotchiAllowed(TamagotchiID tamagotchiID)
        {
            if (allowedTamagotchis == null || allowedTamagotchis.Count == 0)
                return true;


            return allowedTamagotchis.Contains(tamagotchiID);
        }

        public void Show(ITamagotchiWithCostume tamagotchiWithCostume, Action<TamatownTamagotchiVisual> sequenceCompleteCallback)
        {
            base.Show(tamagotchiWithCostume, true);

            if(townSequencePrefab != null)
            {
                // The sequence instance is created once under this visual and reused by later Show
                // calls.
                if (tamaWalkInTownSequenceController == null)
                {
                    GameObject inst = UnityEngine.Object.Instantiate(townSequencePrefab, transform);

                    tamaWalkInTownSequenceController = inst.GetComponent<TamaWalkInTownSequenceController>();
                }
            }
            else
            {
                // Returns after base.Show, so the tama is shown with no sequence and no completion
                // wait is started.
                Debug.LogError("Missing townSequencePrefab", gameObject);
                return;
            }

            // CurrentInstance is the tama object created by base.Show above, so Setup must come
            // after it.
            tamaWalkInTownSequenceController.Setup(CurrentInstance);

            if(isIdle)
                tamaWalkInTownSequenceController.PlayAtRandomStartTime();
            else
                tamaWalkInTownSequenceController.Play();

            // A gift visual is attached to the tama while it holds a gift; that same condition is
            // what makes a click on this visual give the gift.
            if (CurrentTamagotchiID.IsHoldingGift)
                Services.GiftsService.SpawnVisual(CurrentInstance.transform);

            if(!isIdle)
            {
                // Clear stops and nulls the routine, so a non-null value here means Show ran again
                // without a Clear in between.
                if (waitForCompleteRoutine != null)
                    Debug.LogWarning("waitForCompleteRoutine was not yet completed");

                waitForCompleteRoutine = Routine.Start(WaitForCompletionEnumerator(sequenceCompleteCallback), this);
            }
        }

        public override void Clear()
        {
            tamaWalkInTownSequenceController.Clear();

            if (waitForCompleteRoutine != null)
            {
                waitForCompleteRoutine.Stop();
                waitForCompleteRoutine = null;
            }

            base.Clear();
        }

        private IEnumerator WaitForCompletionEnumerator(Action<TamatownTamagotchiVisual> sequenceCompleteCallback)
        {
            yield return tamaWalkInTownSequenceController.PlayableDirector.WaitFor(true);

            // Clear runs before the callback, so the service sees an empty visual when it frees
            // the slot and may show another tama on it.
            Clear();
            sequenceCompleteCallback(this);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(CurrentTamagotchiID.IsHoldingGift)
                Services.GiftsService.GiveGift();
        }

        void OnValidate()
        {
            if (townSequencePrefab == null)
            {
                Debug.LogWarning("townSequencePrefab is not assigned!", gameObject);
                return;
            }

            // The service lookup and root checks below need the scene hierarchy, so prefab assets
            // are skipped.
            if (gameObject.IsPrefab())
                return;

            var sequencePrefab = townSequencePrefab.GetComponent< TamaWalkInTownSequenceController >();

            var service = transform.GetComponentInParent<TamatownTamagotchiService>();
            // The visual must be among the children returned for the root matching its kind, and
            // the sequence's wrap mode must match that kind: Loop for idle, None for walking.
            if(isIdle)
            {
                var children = service.IdleVisualsTransform.GetChildren();
                var child = Array.Find(children, t => t == transform);
                if (child == null)
                    Debug.LogWarning("Visual is marked as idle but is not in idle sequences!", gameObject);

                if (sequencePrefab.PlayableDirector.extrapolationMode != DirectorWrapMode.Loop)
                    Debug.LogWarning("townSequencePrefab should have looping wrap mode cause this is an idle sequence", gameObject);
            }
            else
            {
                var children = service.WalkingVisualsTransform.GetChildren();
                var child = Array.Find(children, t => t == transform);
                if (child == null)
                    Debug.LogWarning("Visual is marked as non-idle but is not in walking sequences!", gameObject);

                if (sequencePrefab.PlayableDirector.extrapolationMode != DirectorWrapMode.None)
                    Debug.LogWarning("townSequencePrefab should have no wrap mode cause this is a walking sequence", gameObject);
            }
        }
    }
}

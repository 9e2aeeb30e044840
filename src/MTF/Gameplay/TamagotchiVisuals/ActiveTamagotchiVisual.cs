/*
 * Drives the player's own pet model. Once its dependencies are ready, and again on each new-pet,
 * costume or evolution event, it shows the active pet again. Every frame it raises happiness while
 * a rub is in progress and copies each stat's telegraph flag into the animator. Taps and drags
 * raise happiness and set interaction animator parameters, gated by allowInteracting. The static
 * Instance and TapCount let other code find the visual and wait for taps.
 */
using System.Collections;
using Pelsara.MTF.Animations;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.Items.Costumes;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Visuals;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    /// <summary>
    /// The one visual of the player's own pet, moved between the rooms' anchors. It follows the
    /// active pet (new pet, evolution, costume), shows its low needs through the animator, and
    /// makes the pet happier when tapped or rubbed.
    /// </summary>
    [DependsOn(typeof(ActiveTamagotchi))]
    public class ActiveTamagotchiVisual : TamagotchiVisual, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private const string EFFECTS_PATH = "Effects/";
        private const float EFFECT_LIFETIME = 2f;

        /// <summary>
        /// Gates the per-frame telegraph loop in Update; SetUpdateTelegraphing also clears the
        /// animator flags when this is switched off.
        /// </summary>
        private bool updateTelegraphing = true;
        /// <summary>
        /// Stored so that refreshes and evolution swaps can pass it on; Refresh passes its negation
        /// to Show.
        /// </summary>
        private bool allowAudio = true;
        private bool allowInteracting = true;
        private bool isRubbing;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy only by the instance that holds it, so destroying
        /// an older visual does not clear a newer one.
        /// </summary>
        public static ActiveTamagotchiVisual Instance { get; private set; }

        /// <summary>
        /// Taps on the pet since the game started.
        /// </summary>
        public static int TapCount { get; private set; }

        public static IEnumerator WaitForTap()
        {
            // Takes a snapshot of the counter and ends on the first frame where it has changed, so
            // only taps after the call count.
            int tapCount = TapCount;
            while (TapCount == tapCount)
            {
                yield return null;
            }
        }

        private void Awake()
        {
            Instance = this;
            Events.Game.Tamagotchi.OnNewStarted += OnNewStarted;
            Events.Game.Tamagotchi.OnActiveTamaCostumeChanged += OnCostumeChanged;
            Events.Game.Evolution.OnEvolved += OnEvolved;
            // The first Refresh is deferred through WaitForDependencies rather than called here;
            // the events above cover later changes.
            this.WaitForDependencies(Refresh);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
            // Unsubscribes from the static events, which would otherwise keep calling into this
            // destroyed object.
            Events.Game.Tamagotchi.OnNewStarted -= OnNewStarted;
            Events.Game.Tamagotchi.OnActiveTamaCostumeChanged -= OnCostumeChanged;
            Events.Game.Evolution.OnEvolved -= OnEvolved;
        }

        private void OnNewStarted(TamagotchiID tamagotchiID)
        {
            Refresh();
        }

        private void OnCostumeChanged(CostumeItem from, CostumeItem to)
        {
            Refresh();
        }

        private void OnEvolved(TamagotchiID from, TamagotchiID to)
        {
            Refresh();
        }

        private void Refresh()
        {
            Show(Singleton<ActiveTamagotchi>.Instance, !allowAudio);
        }

        private void Update()
        {
            if (isRubbing)
            {
                // Scales by frame time using row 0 of the general sheet: a rate of 2 per second
                // over a 0.5-second frame adds 1.
                StatType.Happiness.SetValue(StatType.Happiness.Value + GeneralSheet.Instance[0].HappinessIncreasePerRubSecond * Time.deltaTime);
            }

            // While telegraphing is on, each stat's parameter is set every frame; stats with no
            // parameter name are skipped.
            if (updateTelegraphing && Animator != null && Singleton<ActiveTamagotchi>.Instance != null)
            {
                for (int i = 0; i < StatType.Values.Count; i++)
                {
                    StatType statType = StatType.Values[i];
                    if (!string.IsNullOrEmpty(statType.TelegraphAnimatorParameter))
                    {
                        Animator.SetBool(statType.TelegraphAnimatorParameter, statType.CanTelegraph);
                    }
                }
            }
        }

        public void ResetTransform()
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        public void ResetAnimator()
        {
            if (TamagotchiBehaviour != null)
            {
                TamagotchiBehaviour.ResetAnimator();
            }
        }

        /// <summary>
        /// Switched off, the needs are no longer shown.
        /// </summary>
        public void SetUpdateTelegraphing(bool updateTelegraphing)
        {
            this.updateTelegraphing = updateTelegraphing;
            // Turning telegraphing off clears every telegraph flag at once, since Update stops
            // touching them; turning it on leaves the flags to the next Update.
            if (!updateTelegraphing && Animator != null)
            {
                for (int i = 0; i < StatType.Values.Count; i++)
                {
                    string parameter = StatType.Values[i].TelegraphAnimatorParameter;
                    if (!string.IsNullOrEmpty(parameter))
                    {
                        Animator.SetBool(parameter, false);
                    }
                }
            }
        }

        public void SetAllowAudio(bool allowAudio)
        {
            this.allowAudio = allowAudio;
            if (TamagotchiBehaviour != null)
            {
                TamagotchiBehaviour.SetAllowAudio(allowAudio);
            }
        }

        public void SetAllowInteracting(bool allowInteracting)
        {
            this.allowInteracting = allowInteracting;
            if (!allowInteracting)
            {
                // Ends any rub in progress, so happiness stops rising even if the drag goes on.
                SetRubbing(false);
            }
        }

        public void FocusEyes(Vector3 position, TrackingOptions trackingOptions)
        {
            TamagotchiBehaviour.FocusEyes(position, trackingOptions);
        }

        public void ResetEyes()
        {
            TamagotchiBehaviour.ResetEyes();
        }

        /// <summary>
        /// Plays the effect's prefab (Resources "Effects/" and the effect's name) on the pet; it
        /// removes itself after a while. Without the prefab nothing shows.
        /// </summary>
        public void ShowEffect(VisualEffect effect)
        {
            GameObject prefab = Resources.Load<GameObject>(EFFECTS_PATH + effect);
            if (prefab != null)
            {
                // The copy is parented to the pet, so it follows the pet until it is destroyed
                // after EFFECT_LIFETIME seconds.
                Destroy(Instantiate(prefab, transform), EFFECT_LIFETIME);
            }
        }

        /// <summary>
        /// Takes over the model an evolution sequence made for the new species, in place of the
        /// current one.
        /// </summary>
        public void ReplaceVisualByEvolve(GameObject newInstance, TamagotchiID tamagotchiID)
        {
            GameObject previous = CurrentInstance;
            // The evolved model starts with no costume.
            SetInstance(newInstance, tamagotchiID, CostumeItem.None);
            // Applies the stored audio setting to the new model's behaviour.
            TamagotchiBehaviour.SetAllowAudio(allowAudio);
            // The old model is destroyed only after the swap and only if it differs, so passing
            // the current model back keeps it.
            if (previous != null && previous != newInstance)
            {
                Destroy(previous);
            }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (!allowInteracting)
            {
                return;
            }

            // The counter rises only while interacting is allowed; WaitForTap watches it.
            TapCount++;
            TamagotchiAnimatorParameters.InteractionTap.Set();
            StatType.Happiness.SetValue(StatType.Happiness.Value + GeneralSheet.Instance[0].HappinessIncreasePerTap);
        }

        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            if (allowInteracting)
            {
                SetRubbing(true);
            }
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
        }

        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            // Not gated by allowInteracting, so a rub always ends when its drag does.
            SetRubbing(false);
        }

        private void SetRubbing(bool isRubbing)
        {
            this.isRubbing = isRubbing;
            // Keeps the animator's rub flag matched to the field that Update reads.
            TamagotchiAnimatorParameters.InteractionRub.Set(isRubbing);
        }
    }
}

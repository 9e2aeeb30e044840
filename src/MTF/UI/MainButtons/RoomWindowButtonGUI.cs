/*
 * Controls one room button on the main screen: an icon that opens its room window, plus a fill bar
 * that tracks a tamagotchi stat. Initialize sets the icon and click handler, binds the room's
 * stat, and subscribes to a gating tutorial so the button appears once that tutorial completes.
 * Stat changes and the parent list's periodic polls call UpdateValue, which tweens the fill from
 * the last drawn fraction to the current value. Particles play while the fill rises, and for
 * recharging stats on every change. Despawn and destroy drop the stat subscription.
 */
using DG.Tweening;
using Pelsara.Framework.Services;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Statistics;
using Pelsara.MTF.General;
using Pelsara.MTF.UI.Generic;
using Pelsara.MTF.UI.Windows;
using Pelsara.Pooling;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.MTF.UI.MainButtons
{
    public class RoomWindowButtonGUI : MonoBehaviour, IItemGUI<RoomWindowID>, IOnDespawn, IOnWindowInitialized, IOnWindowShow
    {
        [SerializeField]
        private StatType statType;
    
        [SerializeField]
        private IconGenericButton iconGenericButton;

        [SerializeField]
        private Image fillImage;
        
        [SerializeField]
        private Image fillbackground;
        
        [SerializeField]
        private Gradient fillbackgroundGradient;
        
        [SerializeField]
        private ParticleSystem particleSystem;
        
        private RoomWindowID roomWindowID;
        private Stat stat; 
        private DG.Tweening.Tweener updateFillTweener;
        private bool playParticles = false;
        
        /// <summary>
        /// This stays negative until UpdateFill first runs, so no real fraction compares equal to
        /// it.
        /// </summary>
        private float prevFraction = -1f;

        void IItemGUI<RoomWindowID>.Initialize(RoomWindowID targetItem)
        {
            roomWindowID = targetItem;
            
            iconGenericButton.SetIconSprite(targetItem.ActionIcon, true, true);
            // A standalone button is initialized on every show: it subscribes once.
            iconGenericButton.OnClickEvent -= OnButtonClick;
            iconGenericButton.OnClickEvent += OnButtonClick;

            // The room ID's stat type is used here; if it is null, any stat bound earlier stays
            // bound.
            InitializeStatType(roomWindowID.StatType);
            
            if (roomWindowID != null && roomWindowID.ShowAfterTutorial != null)
            {
                // Removing before adding keeps a single subscription when Initialize runs again
                // for the same tutorial.
                roomWindowID.ShowAfterTutorial.OnCompleteEvent -= OnTutorialComplete;
                roomWindowID.ShowAfterTutorial.OnCompleteEvent += OnTutorialComplete;
            }
        }

        private void OnTutorialComplete()
        {
            // The handler is one-shot: it unsubscribes itself before revealing the button.
            roomWindowID.ShowAfterTutorial.OnCompleteEvent -= OnTutorialComplete;
            
            UpdateVisibility(CanShow);
        }

        private void InitializeStatType(StatType statType)
        {   
            if (statType != null)
            {
                stat = Singleton<ActiveTamagotchi>.Instance.Stats[statType];
                // The remove-then-add pair leaves one handler on this stat when it is bound again,
                // which can happen through both window initialization and Initialize.
                stat.OnValueSet -= OnStatValueSet;
                stat.OnValueSet += OnStatValueSet;
            }
            
            if (stat != null)
            {  
                // The fill is set immediately without a tween, and the value is recorded in
                // prevFraction.
                UpdateFill(stat.Value);
            }
        }

        void IOnDespawn.OnDespawn()
        {
            if (stat != null)
            {
                stat.OnValueSet -= OnStatValueSet;
            }
            
            stat = null;
        }

        private void OnDestroy()
        {
            if (stat != null)
            {
                stat.OnValueSet -= OnStatValueSet;
            }
            
            stat = null;
        }

        private void OnButtonClick()
        {
            Window focussedWindow = Services.WindowService.FocussedWindow;

            if (focussedWindow.ID == roomWindowID)
            {
                return;
            }
            
            NavigationGUI.Open(roomWindowID);
        }

        private void OnStatValueSet()
        {
            if (updateFillTweener != null)
            {
                // Killing the running tween is needed because UpdateValue skips while a tween
                // plays; the new tween then starts from the partly drawn fill.
                updateFillTweener.Kill();
            }
            
            UpdateValue();
        }
        
        public void UpdateValue()
        {
            if (updateFillTweener != null && updateFillTweener.IsPlaying())
            {
                return;
            }

            // Stats flagged to update only when visible are skipped while this object is inactive;
            // a later call made while it is active catches up.
            if (!isActiveAndEnabled && stat != null && stat.OnlyUpdateGUIWhenVisible)
            {
                return;
            }
            
            if (stat == null)
            {
                UpdateFill(1f);
                return;
            }

            var value = stat.Value;

            // The stat value is compared with the last drawn fraction, so polls that find no
            // change start no tween.
            if (Mathf.Approximately(prevFraction, value))
            {
                return;
            }

            if (stat.FillType == StatFillType.Recharging)
            {
                playParticles = true;
                // Recharging stats take a quarter second for any change and play particles even
                // when the value drops.
                updateFillTweener = DG.Tweening.DOVirtual.Float(prevFraction, value, 0.25f, UpdateFill).OnStart(UpdateParticles).OnComplete(StopParticles);
            }
            else
            {
                playParticles = value > prevFraction;
                // Other stats take two seconds per full bar, so a change from 0.2 to 0.7 lasts 1
                // second. Particles play only when the value rises.
                var duration = Mathf.Abs(prevFraction - value) * 2f;
                updateFillTweener = DG.Tweening.DOVirtual.Float(prevFraction, value, duration, UpdateFill).OnStart(UpdateParticles).OnComplete(StopParticles);
            }
        }

        private void StopParticles()
        {
            particleSystem.Stop(false);
        }

        private void UpdateParticles()
        {
            if (playParticles)
            {
                particleSystem.Play(false);
            }
        }

        private void UpdateFill(float fraction)
        {
            // Every tween step lands here, so prevFraction follows the drawn value.
            prevFraction = fraction;
            fillImage.fillAmount = fraction;
            fillbackground.color = fillbackgroundGradient.Evaluate(fraction);
        }
        
        void IOnWindowInitialized.OnWindowInitialized(Window window)
        {
            if (statType != null)
            {
                InitializeStatType(statType);
            }
        }
        
        public bool CanShow
        {
            get
            {
                if (roomWindowID == null || roomWindowID.ShowAfterTutorial == null)
                {
                    return true;
                }

                return roomWindowID.ShowAfterTutorial.IsComplete;
            }
        }

        void IOnWindowShow.OnWindowShow()
        {
            UpdateVisibility(CanShow);
        }
        
        public void ForceShow()
        {
            UpdateVisibility(true);
        }

        private void UpdateVisibility(bool visible)
        {
            iconGenericButton.gameObject.SetActive(visible);
            particleSystem.gameObject.SetActive(visible);
        }
    }
}

/*
 * Defines the shared behaviour of a photographable "memorable moment" item that lives in an enum
 * registry. Each instance combines serialized asset fields (description key, owner id, location
 * id) with two lazily fetched sources: persisted per-player data for activation, completion, end
 * time, retries and sharing, and a sheet record for rewards. Callers activate a moment to start
 * its timer, show and hide it through overridable sequence hooks, store or share its photo, and
 * mark it complete. Analytics events are sent when a new moment is shown and when a photo is
 * taken. A static region resolves every concrete moment from the registry by a fixed id string and
 * caches it in its own static field.
 */
using UnityEngine;
using System;
using Pelsara.Framework.ResourceAssets.Loading;
using Pelsara.MTF.Player;
using Pelsara.Framework.Playables;
using Pelsara.MTF.Gameplay.Photos;
using Pelsara.MTF.Sheets;
using Pelsara.MTF.Frameworks.UI;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Environments;
using Pelsara.MTF.Entities;
using static Pelsara.MTF.Events;
using Pelsara.Localizations;
using Pelsara.Framework.Enums;
using Pelsara.Sharing;
using Pelsara.MTF.General;
using Pelsara.Framework.Services;
using Pelsara.MTF.UI.Generic;
using Pelsara.Framework.ResourceAssets;
using Pelsara.MTF.Currencies;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Analytics;

namespace Pelsara.MTF.Memories
{
    /// <summary>
    /// Abstract base for every moment type; subclasses supply the scene, the incomplete-state
    /// texture, the not-discovered text and any visual sequence, while this class owns the state,
    /// timing, photo and sharing logic. State exposes only Incomplete or Complete, derived from the
    /// persisted completion flag.
    /// </summary>
    public abstract class MemorableMoment : EnumItem, IStateful<MemorableMoment.CompletionState>
    {
        /// <summary>
        /// Holds a localization key rather than display text; Description localizes it again on
        /// every read, so a language change shows up without any cache to clear.
        /// </summary>
        [SerializeField, LocalizationKey]
        protected string descriptionKey;
        
        /// <summary>
        /// The single owner id compared by the base IsTamagotchiInvolved and reported in analytics
        /// events by its Name.
        /// </summary>
        [SerializeField]
        protected TamagotchiID tamagotchiID;
        
        /// <summary>
        /// Only read by CameraPosition, which goes through this id's Location to reach its camera
        /// component.
        /// </summary>
        [SerializeField]
        protected MemorableMomentLocationID memorableMomentLocationID;
        
        /// <summary>
        /// Cached sheet row for this moment; marked NonSerialized so a fetched record is never
        /// written back into the asset.
        /// </summary>
        [NonSerialized]
        private MemorableMomentsRecord memorableMomentsRecord;

        public string Description
        {
            get { return descriptionKey.Localized(); }
        }
        
        public TamagotchiID TamagotchiID
        {
            get { return tamagotchiID; }
        }

        /// <summary>
        /// Fetches the row when nothing is cached yet, and fetches it again on every read while
        /// SheetDownloader.HasDownloadedSheets is true, so values from a newly downloaded sheet
        /// replace the ones read earlier. Once that flag is set, each reward lookup repeats the
        /// indexer call.
        /// </summary>
        MemorableMomentsRecord MemorableMomentsRecord
        {
            get
            {
                if (memorableMomentsRecord == null || SheetDownloader.HasDownloadedSheets)
                {
                    memorableMomentsRecord = MemorableMomentsSheet.Instance[this];
                }
                return memorableMomentsRecord;
            }
        }

        /// <summary>
        /// Per-player persisted record for this moment; fetched once and then reused for the
        /// lifetime of this instance.
        /// </summary>
        [NonSerialized]
        MemorableMomentData data;

        /// <summary>
        /// Lazily asks the player's collection data for this moment's record on first access. Every
        /// state-changing method below writes through this property, so those writes land in the
        /// persisted player data.
        /// </summary>
        protected MemorableMomentData Data
        {
            get
            {
                if (data == null)
                {
                    data = PlayerData.MemorableMomentsCollectionData.GetDataForMoment(this);
                }
                return data;
            }
        }

        /// <summary>
        /// Transient activation flag kept in memory only; it lets a moment count as active during
        /// the photo tutorial, before activation is allowed to be persisted.
        /// </summary>
        [NonSerialized]
        bool isActive;
        
        public bool IsActive
        {
            // True if either the in-memory flag or the persisted flag is set. A moment that was
            // persisted as active therefore still reads as active after the in-memory flag is
            // cleared, unless the setter also cleared the persisted value.
            get { return isActive || Data.IsActive; }
            // Writes the persisted flag only after the TakePhoto tutorial is complete; before
            // that, the change lives only in the in-memory field. For example, Deactivate during
            // the tutorial clears isActive but leaves Data.IsActive as it was.
            private set
            {
                if (TutorialID.TakePhoto.IsComplete)
                {
                    Data.IsActive = value;
                }
                isActive = value;
            }
        }
        
        public enum CompletionState { Incomplete, Complete }

        /// <summary>
        /// Depends only on completion, so an active but unfinished moment and an inactive
        /// unfinished moment both report Incomplete.
        /// </summary>
        public CompletionState State
        {
            get { return IsComplete ? CompletionState.Complete : CompletionState.Incomplete; }
        }

        public abstract EnvironmentScene Scene
        {
            get;
        }
                
        /// <summary>
        /// Guards Show and Hide so that each sequence hook runs once per transition, no matter how
        /// many times those methods are called.
        /// </summary>
        [NonSerialized]
        bool isShowing = false;      
        
        public bool IsShowing
        {
            get { return isShowing; }
        }

        /// <summary>
        /// Texture that subclasses provide for the moment's not-yet-completed look.
        /// </summary>
        public abstract ILoadableTexture IncompleteTexture { get; }

		/// <summary>
		/// Hook run by Show after isShowing has been set. The base does nothing and never invokes
		/// the callback, so any caller waiting on it depends on a subclass override to call it.
		/// </summary>
		protected virtual void SetupSequence(Action<MemorableMoment> callback)
		{
		}

        /// <summary>
        /// Hook run by Hide after isShowing has been cleared; the base has nothing to tear down.
        /// </summary>
        protected virtual void HideSequence()
        {

        }

        /// <summary>
        /// Resolves the camera placement from the serialized location id each time it is read;
        /// nothing is cached here.
        /// </summary>
        public CameraPositionComponentBase CameraPosition
        {
            get { return memorableMomentLocationID.Location.Camera; }
        }
        
        public abstract string NotDiscoveredDescription { get; }

		/// <summary>
		/// Only forwards to the base validation; there are no checks of its own.
		/// </summary>
		protected override void OnValidate()
		{
			base.OnValidate();
		}

        /// <summary>
        /// Reads the persisted completion flag, so it stays set across sessions once SetComplete
        /// has run.
        /// </summary>
        public bool IsComplete
        {
            get { return Data.IsComplete; }
        }

        /// <summary>
        /// Persists completion before dispatching OnCompleted, so listeners that read IsComplete or
        /// State inside the event already see Complete. EndTime is not touched here; OnPictureTaken
        /// and Activate are what set it.
        /// </summary>
        public void SetComplete()
        {
            Data.IsComplete = true;
            Events.Game.MemorableMoments.OnCompleted.Dispatch(this);
        }

        /// <summary>
        /// Marks the moment active and sets its expiry from its completion state. A moment already
        /// complete gets a limited window, while an unfinished one is announced to analytics and
        /// left open with no expiry until a photo is taken.
        /// </summary>
        public void Activate()
        {
            IsActive = true;
            if (IsComplete)
            {
                // Example: with CompletedMomentDurationMinutes at 30 and activation at 12:00 UTC,
                // EndTime becomes 12:30 UTC, and RemainingActiveDuration then counts down from
                // about 1800 seconds.
                Data.EndTime = DateTime.UtcNow.AddMinutes(GeneralSheet.Moments.CompletedMomentDurationMinutes);
            }
            else
            {
                // The show event is sent only on this branch, so reactivating a completed moment
                // does not report it as new.
                SendShowNewMomentEvent();
                // DateTime.MaxValue acts as "no expiry"; OnPictureTaken later pulls it back to a
                // finite time.
                Data.EndTime = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Reports a newly shown moment. Only town moments carry a town item, so other subclasses
        /// send an empty string in that slot; the inherited order value is passed along as it is.
        /// </summary>
        void SendShowNewMomentEvent()
        {
            // An 'as' cast yields null for any moment type that is not a TamaTownMemorableMoment,
            // which is what selects the empty-string case below.
            var townMemorableMoment = this as TamaTownMemorableMoment;
            string townItemName = string.Empty;
            if (townMemorableMoment != null)
            {
                townItemName = townMemorableMoment.TownItem.Name;
            }
            
            ShowMomentEvent.Send(Name, townItemName, TamagotchiID.Name, order);
        }

        /// <summary>
        /// Sends the photo analytics event with the same name, town item and order fields as the
        /// show event, plus the retry count, whether the moment has been shared, its completion
        /// state and the caller's replace flag.
        /// </summary>
        public void SendPhotoTakenEvent(bool isReplacing)
        {
            var townMemorableMoment = this as TamaTownMemorableMoment;
            string townItemName = string.Empty;
            if (townMemorableMoment != null)
            {
                townItemName = townMemorableMoment.TownItem.Name;
            }
            
            TakeMomentEvent.Send(Name, townItemName, TamagotchiID.Name, order, Data.PhotoRetries, Data.HasShared, IsComplete, isReplacing);
        }

        /// <summary>
        /// Only clears the active flag through the tutorial-gated setter; EndTime and completion
        /// are left unchanged, so a later Activate recomputes the expiry.
        /// </summary>
        public void Deactivate()
        {
            IsActive = false;
        }

        /// <summary>
        /// Ignores repeated calls while already showing. The flag is set before SetupSequence runs,
        /// so a Show triggered from inside the setup returns early rather than starting a second
        /// sequence.
        /// </summary>
        public void Show(Action<MemorableMoment> callback)
        {
            if (isShowing) { return; }

            isShowing = true;

            SetupSequence(callback);
        }

        /// <summary>
        /// Ignores calls when the moment is not showing, so HideSequence never runs without a
        /// matching Show. The flag is cleared before the hook runs.
        /// </summary>
        public void Hide()
        {
            if (!isShowing) { return; }

            isShowing = false;

            HideSequence();
        }

        /// <summary>
        /// Caps the end time at now plus DurationAfterCompletionMinutes and never extends it.
        /// Example: with a 10 minute setting, an open-ended EndTime of DateTime.MaxValue becomes
        /// now + 10 minutes, while an EndTime only 4 minutes away stays where it is.
        /// </summary>
        public void OnPictureTaken()
        {
            long endTimeTicks = Data.EndTime.Ticks;
            // The cap is worked out in ticks so the comparison below is a plain long comparison.
            long maxTicks = DateTime.UtcNow.AddMinutes(GeneralSheet.Moments.DurationAfterCompletionMinutes).Ticks;
            if (endTimeTicks > maxTicks)
            {
                Data.EndTime = new DateTime(maxTicks);
            }
            else
            {
                // This branch keeps the same instant, rebuilt from the ticks read above.
                Data.EndTime = new DateTime(endTimeTicks);
            }
        }

        /// <summary>
        /// Seconds left before the moment expires. Unfinished moments return the fixed value 99999
        /// whatever EndTime holds. Completed moments return the truncated seconds until EndTime,
        /// which go negative once it has passed: an EndTime 90.7 seconds ahead gives 90, and one 5
        /// seconds in the past gives -5.
        /// </summary>
        public int RemainingActiveDuration
        {
            get
            {
                if (!IsComplete)
                {
                    return 99999;
                }
                return (int)(Data.EndTime - DateTime.UtcNow).TotalSeconds;
            }
        }

        /// <summary>
        /// Saves the photo under this moment's Name and EnumItemGuid, then reports it. Passing
        /// IsComplete as isReplacing means a photo taken for an already completed moment counts as
        /// a replacement. Callers that want the moment to be complete on its first photo must call
        /// SetComplete after this, not before, or the first photo would also be reported as
        /// replacing.
        /// </summary>
        public void StorePhoto(Texture2D photoTexture)
        {
            Singleton<PhotoStorageService>.Instance.StorePhoto(photoTexture, Name, EnumItemGuid);
            SendPhotoTakenEvent(IsComplete);
        }

        /// <summary>
        /// Looks the photo up by the same EnumItemGuid that StorePhoto passes, so each moment has
        /// at most one photo found this way, and the result is null before any photo has been
        /// stored.
        /// </summary>
        public StoredPhoto GetPhoto()
        {
            return Singleton<PhotoStorageService>.Instance.FindStoredPhotoWithFilename(EnumItemGuid);
        }

        /// <summary>
        /// Base rule: a moment involves only its one serialized owner. It is virtual so subclasses
        /// can widen the match to more characters.
        /// </summary>
        public virtual bool IsTamagotchiInvolved(TamagotchiID tamagotchiID)
        {
            return this.tamagotchiID == tamagotchiID;
        }

        /// <summary>
        /// Reward values come from the sheet record, so they follow the re-fetch rule of
        /// MemorableMomentsRecord after a sheet download.
        /// </summary>
        public int GetRewardCurrencyAmount()
        {
            return MemorableMomentsRecord.RewardAmount;
        }

        public CurrencyID GetRewardCurrencyID()
        {
            return MemorableMomentsRecord.RewardCurrencyID;
        }

        /// <summary>
        /// Shares either a caller-supplied texture or the moment's own stored photo. The photo must
        /// be loaded first because the share plugin is given a file path. Any failure to get or
        /// load the photo logs an error and returns before analytics, sharing or HasShared are
        /// touched.
        /// </summary>
        public void Share(Texture2D overridePhoto = null)
        {
            StoredPhoto photo;
            if (overridePhoto != null)
            {
                // An override texture is stored under fixed "shared" names instead of the moment's
                // own id, so it never replaces the photo that GetPhoto returns for this moment.
                photo = Singleton<PhotoStorageService>.Instance.StorePhoto(overridePhoto, "shared", "shared");
            }
            else
            {
                photo = GetPhoto();
            }

            // Covers both a moment with no stored photo yet and a StorePhoto call that returned
            // nothing.
            if (photo == null)
            {
                Debug.LogError("Unable to get photo");
                return;
            }

            // The earlier load state is remembered so that only a load this method caused is
            // undone at the end.
            bool wasAlreadyLoaded = photo.IsLoaded;
            if (!wasAlreadyLoaded)
            {
                // Loads synchronously because the file must be ready before the plugin call below,
                // within this same call.
                photo.LoadInstantly();
            }

            // If loading did not succeed, the method stops here rather than handing the plugin a
            // path to a photo that is not ready.
            if (!photo.IsLoaded)
            {
                Debug.LogError("Tried to share photo that was not yet loaded.");
                return;
            }

            // The UI interaction is recorded before the share call and only after the photo checks
            // have passed, so failed attempts are not counted.
            Services.AnalyticsService.SendUiInteractionEvent("share");
            // Hands the localized request and title text, the moment's localized description and
            // the photo's file path to the share plugin.
            SharePlugin.Instance.Share(LocalizationKeys.MemorableMomentShareRequest.Localized, Description, LocalizationKeys.MemorableMomentShareTitle.Localized, photo.FilePath);

            // Set as soon as the plugin call returns; no result from the plugin is checked, so any
            // share attempt that reaches this point counts as shared in later photo events.
            Data.HasShared = true;

            // Only an override photo that this call loaded is unloaded again. The moment's own
            // stored photo is left loaded even when this method was the one that loaded it.
            if (overridePhoto != null && !wasAlreadyLoaded)
            {
                photo.UnloadInstantly();
            }
        }
        
        /// <summary>
        /// Counts retakes; the running total is persisted and reported as PhotoRetries in
        /// SendPhotoTakenEvent.
        /// </summary>
        public void OnPhotoRetry()
        {
            Data.PhotoRetries++;
        }

        #region values

        /// <summary>
        /// Cached registry of all moments; stays null until Values finds it in the EnumRegistry.
        /// </summary>
        static MemorableMoments values;

        /// <summary>
        /// Each static field below caches one resolved moment for its matching public property;
        /// they start null and are filled by GetMoment on first successful lookup.
        /// </summary>
        static TamaTownMemorableMoment memorableMomentChamametchi01;
        static TamaTownMemorableMoment memorableMomentChamametchi02;
        static TamaTownMemorableMoment memorableMomentChamametchi03;
        static TamaTownMemorableMoment memorableMomentChamametchi04;
        static TamaTownMemorableMoment memorableMomentChamametchi05;
        static TamaTownMemorableMoment memorableMomentChamametchi06;
        static TamaTownMemorableMoment memorableMomentGozarutchi01;
        static TamaTownMemorableMoment memorableMomentGozarutchi02;
        static TamaTownMemorableMoment memorableMomentGozarutchi03;
        static TamaTownMemorableMoment memorableMomentGozarutchi04;
        static TamaTownMemorableMoment memorableMomentGozarutchi05;
        static TamaTownMemorableMoment memorableMomentGozarutchi06;
        static TamaTownMemorableMoment memorableMomentHinatchi01;
        static TamaTownMemorableMoment memorableMomentHinatchi02;
        static TamaTownMemorableMoment memorableMomentHinatchi03;
        static TamaTownMemorableMoment memorableMomentHinatchi04;
        static TamaTownMemorableMoment memorableMomentHoshitchi01;
        static TamaTownMemorableMoment memorableMomentHoshitchi02;
        static TamaTownMemorableMoment memorableMomentKuchipatchi01;
        static TamaTownMemorableMoment memorableMomentKuchipatchi02;
        static TamaTownMemorableMoment memorableMomentKuchipatchi03;
        static TamaTownMemorableMoment memorableMomentKuchipatchi04;
        static TamaTownMemorableMoment memorableMomentKuchipatchi05;
        static TamaTownMemorableMoment memorableMomentKuchipatchi06;
        static TamaTownMemorableMoment memorableMomentKuromametchi01;
        static TamaTownMemorableMoment memorableMomentKuromametchi02;
        static TamaTownMemorableMoment memorableMomentKuromametchi03;
        static TamaTownMemorableMoment memorableMomentKuromametchi04;
        static TamaTownMemorableMoment memorableMomentKuromametchi05;
        static TamaTownMemorableMoment memorableMomentKuromametchi06;
        static TamaTownMemorableMoment memorableMomentLovelitchi01;
        static TamaTownMemorableMoment memorableMomentLovelitchi02;
        static TamaTownMemorableMoment memorableMomentLovelitchi03;
        static TamaTownMemorableMoment memorableMomentLovelitchi04;
        static TamaTownMemorableMoment memorableMomentLovelitchi05;
        static TamaTownMemorableMoment memorableMomentLovelitchi06;
        static TamaTownMemorableMoment memorableMomentMametchi01;
        static TamaTownMemorableMoment memorableMomentMametchi02;
        static TamaTownMemorableMoment memorableMomentMametchi03;
        static TamaTownMemorableMoment memorableMomentMametchi04;
        static TamaTownMemorableMoment memorableMomentMametchi05;
        static TamaTownMemorableMoment memorableMomentMametchi06;
        static TamaTownMemorableMoment memorableMomentMeganetchi01;
        static TamaTownMemorableMoment memorableMomentMeganetchi02;
        static TamaTownMemorableMoment memorableMomentMemetchi01;
        static TamaTownMemorableMoment memorableMomentMemetchi02;
        static TamaTownMemorableMoment memorableMomentMemetchi03;
        static TamaTownMemorableMoment memorableMomentMemetchi04;
        static TamaTownMemorableMoment memorableMomentMemetchi05;
        static TamaTownMemorableMoment memorableMomentMemetchi06;
        static TamaTownMemorableMoment memorableMomentMokokotchi01;
        static TamaTownMemorableMoment memorableMomentMokokotchi02;
        static TamaTownMemorableMoment memorableMomentMokokotchi03;
        static TamaTownMemorableMoment memorableMomentMokokotchi04;
        static TamaTownMemorableMoment memorableMomentNikatchi01;
        static TamaTownMemorableMoment memorableMomentNikatchi02;
        static TamaTownMemorableMoment memorableMomentNikatchi03;
        static TamaTownMemorableMoment memorableMomentNikatchi04;
        static TamaTownMemorableMoment memorableMomentSebiretchi01;
        static TamaTownMemorableMoment memorableMomentSebiretchi02;
        static TamaTownMemorableMoment memorableMomentSebiretchi03;
        static TamaTownMemorableMoment memorableMomentSebiretchi04;
        static TamaTownMemorableMoment memorableMomentSebiretchi05;
        static TamaTownMemorableMoment memorableMomentSebiretchi06;
        static TamaTownMemorableMoment memorableMomentSoyofuwatchi01;
        static TamaTownMemorableMoment memorableMomentSoyofuwatchi02;
        static TamaTownMemorableMoment memorableMomentSoyofuwatchi03;
        static TamaTownMemorableMoment memorableMomentSoyofuwatchi04;
        /// <summary>
        /// Career moments are typed separately, so the cast inside GetMoment checks that each
        /// resolved item really is a CareerMemorableMoment.
        /// </summary>
        static CareerMemorableMoment memorableMomentSebiretchiCareerWitch;
        static CareerMemorableMoment memorableMomentSebiretchiCareerPilot;
        static CareerMemorableMoment memorableMomentSebiretchiCareerSailor;
        static CareerMemorableMoment memorableMomentMemetchiSinger;
        static CareerMemorableMoment memorableMomentMemetchiGardener;
        static CareerMemorableMoment memorableMomentMemetchiFashionista;
        static CareerMemorableMoment memorableMomentMametchiPirate;
        static CareerMemorableMoment memorableMomentMametchiDetective;
        static CareerMemorableMoment memorableMomentMametchiSuperhero;
        static CareerMemorableMoment memorableMomentLovelitchiSkater;
        static CareerMemorableMoment memorableMomentLovelitchiReporter;
        static CareerMemorableMoment memorableMomentLovelitchiPrincess;
        static CareerMemorableMoment memorableMomentKuromametchiDJ;
        static CareerMemorableMoment memorableMomentKuromametchiSporty;
        static CareerMemorableMoment memorableMomentKuromametchiPunk;
        static CareerMemorableMoment memorableMomentKuchipatchiAstronaut;
        static CareerMemorableMoment memorableMomentKuchipatchiGentleman;
        static CareerMemorableMoment memorableMomentKuchipatchiHippy;
        static CareerMemorableMoment memorableMomentGozarutchiHula;
        static CareerMemorableMoment memorableMomentGozarutchiKnight;
        static CareerMemorableMoment memorableMomentGozarutchiChef;
        static CareerMemorableMoment memorableMomentChamametchiBunny;
        static CareerMemorableMoment memorableMomentChamametchiFighter;
        static CareerMemorableMoment memorableMomentChamametchiExplorer;

        /// <summary>
        /// Fetches the registry enum by its fixed id on first use and casts it to MemorableMoments.
        /// A null result is not cached, so the lookup is tried again on the next read.
        /// </summary>
        public static MemorableMoments Values
        {
            get
            {
                if (values == null)
                {
                    values = (MemorableMoments)EnumRegistry.GetEnum("fd68efcb5f9100a4ba267cf67f0fdaee");
                }
                return values;
            }
        }

        /// <summary>
        /// Shared lazy resolver for the static accessors. It writes the found item back through the
        /// ref parameter so the next call returns the cached value directly. When the registry is
        /// missing, or the id finds nothing, it returns null and leaves the field null, so a later
        /// call retries. The cast to T throws an InvalidCastException if the registry item exists
        /// but is a different moment subtype.
        /// </summary>
        static T GetMoment<T>(ref T moment, string guid) where T : MemorableMoment
        {
            if (moment == null && Values != null)
            {
                moment = (T)Values.GetEnumItem(guid);
            }
            return moment;
        }

        /// <summary>
        /// Each accessor pairs one static cache field with one fixed id string. Adding a moment
        /// means adding both a field and a property, and the id must match the registry item's id
        /// or the property returns null.
        /// </summary>
        public static TamaTownMemorableMoment MemorableMomentChamametchi01 { get { return GetMoment(ref memorableMomentChamametchi01, "6d5e01c58fc9df3419519a3067f396e3"); } }
        public static TamaTownMemorableMoment MemorableMomentChamametchi02 { get { return GetMoment(ref memorableMomentChamametchi02, "8c0d2947a33b586478466356e1f1a9ee"); } }
        public static TamaTownMemorableMoment MemorableMomentChamametchi03 { get { return GetMoment(ref memorableMomentChamametchi03, "1b9466c37cf99f3429a990c6faf92626"); } }
        public static TamaTownMemorableMoment MemorableMomentChamametchi04 { get { return GetMoment(ref memorableMomentChamametchi04, "cb231ee33a96c024abfa39870b161a37"); } }
        public static TamaTownMemorableMoment MemorableMomentChamametchi05 { get { return GetMoment(ref memorableMomentChamametchi05, "98e00fd2025b26c4f973dfc47792e661"); } }
        public static TamaTownMemorableMoment MemorableMomentChamametchi06 { get { return GetMoment(ref memorableMomentChamametchi06, "b0426c0294248bf4c96ad64ed81ae393"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi01 { get { return GetMoment(ref memorableMomentGozarutchi01, "eb9e06249bc113844b8f70f0e88c31fc"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi02 { get { return GetMoment(ref memorableMomentGozarutchi02, "af9c6a9256f036d4da66ecc08364df11"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi03 { get { return GetMoment(ref memorableMomentGozarutchi03, "d6f377e7e1638174bbdc5a2a714ea728"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi04 { get { return GetMoment(ref memorableMomentGozarutchi04, "8d40e677d72d00f4eb47e1274f26b3cc"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi05 { get { return GetMoment(ref memorableMomentGozarutchi05, "837b6879119aa564e8a6fb28386f0be9"); } }
        public static TamaTownMemorableMoment MemorableMomentGozarutchi06 { get { return GetMoment(ref memorableMomentGozarutchi06, "4fb97fb2e1dbece4196ba8a8e2b89a1d"); } }
        public static TamaTownMemorableMoment MemorableMomentHinatchi01 { get { return GetMoment(ref memorableMomentHinatchi01, "565d404af5df79142b21d2362d1e72d9"); } }
        public static TamaTownMemorableMoment MemorableMomentHinatchi02 { get { return GetMoment(ref memorableMomentHinatchi02, "2fff7d7796abaa442a1865daf7d0b30e"); } }
        public static TamaTownMemorableMoment MemorableMomentHinatchi03 { get { return GetMoment(ref memorableMomentHinatchi03, "caea7554cd1105b49981108541923484"); } }
        public static TamaTownMemorableMoment MemorableMomentHinatchi04 { get { return GetMoment(ref memorableMomentHinatchi04, "73449313e8562004ca2691f736196da7"); } }
        public static TamaTownMemorableMoment MemorableMomentHoshitchi01 { get { return GetMoment(ref memorableMomentHoshitchi01, "78eba533785fd4245a311995985dbeb2"); } }
        public static TamaTownMemorableMoment MemorableMomentHoshitchi02 { get { return GetMoment(ref memorableMomentHoshitchi02, "7cd6e5a034f3c4c408ed1311dd876534"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi01 { get { return GetMoment(ref memorableMomentKuchipatchi01, "5fdc2ec2ac864484ab5d78d39dd839e8"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi02 { get { return GetMoment(ref memorableMomentKuchipatchi02, "e84843183d235254fb4eddc39c3984eb"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi03 { get { return GetMoment(ref memorableMomentKuchipatchi03, "68e5ad27ff54c5c4e8c67d12340bf4dd"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi04 { get { return GetMoment(ref memorableMomentKuchipatchi04, "200adb231aea66a40941b69d43cdc682"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi05 { get { return GetMoment(ref memorableMomentKuchipatchi05, "02c06a7b5e9b9b2438dc38e95f314939"); } }
        public static TamaTownMemorableMoment MemorableMomentKuchipatchi06 { get { return GetMoment(ref memorableMomentKuchipatchi06, "1ad131b268aaa304dbf14819411d4998"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi01 { get { return GetMoment(ref memorableMomentKuromametchi01, "6b78f094b7a6ff64dae658eed9557ec1"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi02 { get { return GetMoment(ref memorableMomentKuromametchi02, "1c71543544b45bf42a2829014353cb07"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi03 { get { return GetMoment(ref memorableMomentKuromametchi03, "076aec76f54e95d44b17ddf868b968c0"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi04 { get { return GetMoment(ref memorableMomentKuromametchi04, "315a8e7df91bdd147be0aeacc219875a"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi05 { get { return GetMoment(ref memorableMomentKuromametchi05, "746ed9d08681d234a907353e6e6ab64a"); } }
        public static TamaTownMemorableMoment MemorableMomentKuromametchi06 { get { return GetMoment(ref memorableMomentKuromametchi06, "273254e4ac884384fab534ee845e4b44"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi01 { get { return GetMoment(ref memorableMomentLovelitchi01, "a892f0ed81f668b48a7e098fbbc56ced"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi02 { get { return GetMoment(ref memorableMomentLovelitchi02, "a849c0fc230d34d43b3a0b1e4f18ac26"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi03 { get { return GetMoment(ref memorableMomentLovelitchi03, "5686ffccbec8be740ab634bd80b43ab2"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi04 { get { return GetMoment(ref memorableMomentLovelitchi04, "6b5eeac618e705542aa4f2f936116347"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi05 { get { return GetMoment(ref memorableMomentLovelitchi05, "385c04789da4c5944a2a366c37dab42e"); } }
        public static TamaTownMemorableMoment MemorableMomentLovelitchi06 { get { return GetMoment(ref memorableMomentLovelitchi06, "5a1ffe0dde239d541a1c9e42deb295c6"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi01 { get { return GetMoment(ref memorableMomentMametchi01, "b8568e27a0c7e7f43a9bbf67352dd487"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi02 { get { return GetMoment(ref memorableMomentMametchi02, "a00300f7dfd9b5b4298b4da4644ec737"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi03 { get { return GetMoment(ref memorableMomentMametchi03, "767521ab716134345975c67e4b55b9c9"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi04 { get { return GetMoment(ref memorableMomentMametchi04, "1716861677556854f81f1e140df7039c"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi05 { get { return GetMoment(ref memorableMomentMametchi05, "d7303cb52de6d244fbd2b4d02c26e0a5"); } }
        public static TamaTownMemorableMoment MemorableMomentMametchi06 { get { return GetMoment(ref memorableMomentMametchi06, "3bbb280b347f3f54d9c0d11710c02955"); } }
        public static TamaTownMemorableMoment MemorableMomentMeganetchi01 { get { return GetMoment(ref memorableMomentMeganetchi01, "c537986c15801624b9c38d442a732553"); } }
        public static TamaTownMemorableMoment MemorableMomentMeganetchi02 { get { return GetMoment(ref memorableMomentMeganetchi02, "c7bd18e11bb8c754cadebd1e3f3a2161"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi01 { get { return GetMoment(ref memorableMomentMemetchi01, "7fc6aa0f1f61fb84b862f9cbad446ae2"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi02 { get { return GetMoment(ref memorableMomentMemetchi02, "2fc90b900b9f90848b747305421402f5"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi03 { get { return GetMoment(ref memorableMomentMemetchi03, "875ca3c332cfcf24b904cca61a95f0e5"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi04 { get { return GetMoment(ref memorableMomentMemetchi04, "7add2d8c66d1a6c4b9848d0e6fc5da7f"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi05 { get { return GetMoment(ref memorableMomentMemetchi05, "0e117acb7c4f35a4ca8a474b959af0ac"); } }
        public static TamaTownMemorableMoment MemorableMomentMemetchi06 { get { return GetMoment(ref memorableMomentMemetchi06, "d837f84c1f923be4b883cfc9de76f3bd"); } }
        public static TamaTownMemorableMoment MemorableMomentMokokotchi01 { get { return GetMoment(ref memorableMomentMokokotchi01, "ab684d7d194a40f4fa8b283ab56f39a6"); } }
        public static TamaTownMemorableMoment MemorableMomentMokokotchi02 { get { return GetMoment(ref memorableMomentMokokotchi02, "093b1874b4954654b876fcb9a4fe150b"); } }
        public static TamaTownMemorableMoment MemorableMomentMokokotchi03 { get { return GetMoment(ref memorableMomentMokokotchi03, "f314256b9db70e1478389c0d9780e062"); } }
        public static TamaTownMemorableMoment MemorableMomentMokokotchi04 { get { return GetMoment(ref memorableMomentMokokotchi04, "5a2ace561bd7abc4f884fd50e7844eee"); } }
        public static TamaTownMemorableMoment MemorableMomentNikatchi01 { get { return GetMoment(ref memorableMomentNikatchi01, "a62716395c9c30f44a3fa94f36ba959f"); } }
        public static TamaTownMemorableMoment MemorableMomentNikatchi02 { get { return GetMoment(ref memorableMomentNikatchi02, "0b51f747aa65bc748a55b4475bb21dd3"); } }
        public static TamaTownMemorableMoment MemorableMomentNikatchi03 { get { return GetMoment(ref memorableMomentNikatchi03, "01636490bcf04814292ca40e9100a074"); } }
        public static TamaTownMemorableMoment MemorableMomentNikatchi04 { get { return GetMoment(ref memorableMomentNikatchi04, "95df526b47fcfef40be8f090e3f8f82e"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi01 { get { return GetMoment(ref memorableMomentSebiretchi01, "8ffed8fadb30260499ccf262a44fc805"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi02 { get { return GetMoment(ref memorableMomentSebiretchi02, "ac32eee7b54220e428f27145d012da33"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi03 { get { return GetMoment(ref memorableMomentSebiretchi03, "ed07520b2ede0c049a5996d2098edb94"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi04 { get { return GetMoment(ref memorableMomentSebiretchi04, "9898c25486b25454a83df0138d6c536a"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi05 { get { return GetMoment(ref memorableMomentSebiretchi05, "20d6aac6a5b7ed14dad6c83267a37be8"); } }
        public static TamaTownMemorableMoment MemorableMomentSebiretchi06 { get { return GetMoment(ref memorableMomentSebiretchi06, "952926ef75e05c14287e682746d7b038"); } }
        public static TamaTownMemorableMoment MemorableMomentSoyofuwatchi01 { get { return GetMoment(ref memorableMomentSoyofuwatchi01, "197b21d335619514fa21e71ccdb39319"); } }
        public static TamaTownMemorableMoment MemorableMomentSoyofuwatchi02 { get { return GetMoment(ref memorableMomentSoyofuwatchi02, "00a3527a0f0a856448dbad7b93554012"); } }
        public static TamaTownMemorableMoment MemorableMomentSoyofuwatchi03 { get { return GetMoment(ref memorableMomentSoyofuwatchi03, "63a74cb48b7f89b4c928d731d0826de9"); } }
        public static TamaTownMemorableMoment MemorableMomentSoyofuwatchi04 { get { return GetMoment(ref memorableMomentSoyofuwatchi04, "ef28ae413366df942b2dad137e8544fa"); } }
        /// <summary>
        /// Same pattern as the town accessors, but resolved as CareerMemorableMoment; a registry
        /// item of any other type at one of these ids makes the cast in GetMoment throw on first
        /// access.
        /// </summary>
        public static CareerMemorableMoment MemorableMomentSebiretchiCareerWitch { get { return GetMoment(ref memorableMomentSebiretchiCareerWitch, "a2f873862431a274e94027ed08515e7c"); } }
        public static CareerMemorableMoment MemorableMomentSebiretchiCareerPilot { get { return GetMoment(ref memorableMomentSebiretchiCareerPilot, "ea506a1edf97e524db783f2837d5f3f4"); } }
        public static CareerMemorableMoment MemorableMomentSebiretchiCareerSailor { get { return GetMoment(ref memorableMomentSebiretchiCareerSailor, "e0eb44d5f7f690646ade29caf4addbcb"); } }
        public static CareerMemorableMoment MemorableMomentMemetchiSinger { get { return GetMoment(ref memorableMomentMemetchiSinger, "9ffa239f04a922d4b8cbccc8641e963e"); } }
        public static CareerMemorableMoment MemorableMomentMemetchiGardener { get { return GetMoment(ref memorableMomentMemetchiGardener, "49455a9439a65a14b9c0464aa446dac5"); } }
        public static CareerMemorableMoment MemorableMomentMemetchiFashionista { get { return GetMoment(ref memorableMomentMemetchiFashionista, "73dce9993d8dd26449d688a21ec334d9"); } }
        public static CareerMemorableMoment MemorableMomentMametchiPirate { get { return GetMoment(ref memorableMomentMametchiPirate, "d7d2cd5301855ad459995805fcd52ef1"); } }
        public static CareerMemorableMoment MemorableMomentMametchiDetective { get { return GetMoment(ref memorableMomentMametchiDetective, "93d3c1c1e3fdcb142a6062d1a3ad3659"); } }
        public static CareerMemorableMoment MemorableMomentMametchiSuperhero { get { return GetMoment(ref memorableMomentMametchiSuperhero, "79d7bfe824defa74f895c6ec41b517c4"); } }
        public static CareerMemorableMoment MemorableMomentLovelitchiSkater { get { return GetMoment(ref memorableMomentLovelitchiSkater, "8472995fe1f90a54ab2e49a6e48a4a03"); } }
        public static CareerMemorableMoment MemorableMomentLovelitchiReporter { get { return GetMoment(ref memorableMomentLovelitchiReporter, "58cae817659cfd443b38283258d07954"); } }
        public static CareerMemorableMoment MemorableMomentLovelitchiPrincess { get { return GetMoment(ref memorableMomentLovelitchiPrincess, "7fd169b4e97f2964b9c83bd4916dc9cc"); } }
        public static CareerMemorableMoment MemorableMomentKuromametchiDJ { get { return GetMoment(ref memorableMomentKuromametchiDJ, "7247168102b60ae4ea584d32fde512eb"); } }
        public static CareerMemorableMoment MemorableMomentKuromametchiSporty { get { return GetMoment(ref memorableMomentKuromametchiSporty, "f0fe600b2643a784893610703541aded"); } }
        public static CareerMemorableMoment MemorableMomentKuromametchiPunk { get { return GetMoment(ref memorableMomentKuromametchiPunk, "5fd00a1778c4973429e52ffae1767729"); } }
        public static CareerMemorableMoment MemorableMomentKuchipatchiAstronaut { get { return GetMoment(ref memorableMomentKuchipatchiAstronaut, "2606ecbbebb6a704e979b56d0aba5e03"); } }
        public static CareerMemorableMoment MemorableMomentKuchipatchiGentleman { get { return GetMoment(ref memorableMomentKuchipatchiGentleman, "f16929bfbaedc7845bd7b47057f5aaa8"); } }
        public static CareerMemorableMoment MemorableMomentKuchipatchiHippy { get { return GetMoment(ref memorableMomentKuchipatchiHippy, "4546d01466bca1e4e88773805796f6f9"); } }
        public static CareerMemorableMoment MemorableMomentGozarutchiHula { get { return GetMoment(ref memorableMomentGozarutchiHula, "dd075b95beae4064e962fa64d7e9c692"); } }
        public static CareerMemorableMoment MemorableMomentGozarutchiKnight { get { return GetMoment(ref memorableMomentGozarutchiKnight, "3013cddf595a452458a995c32216033c"); } }
        public static CareerMemorableMoment MemorableMomentGozarutchiChef { get { return GetMoment(ref memorableMomentGozarutchiChef, "1cf8b2853e4b536478a945771327f984"); } }
        public static CareerMemorableMoment MemorableMomentChamametchiBunny { get { return GetMoment(ref memorableMomentChamametchiBunny, "872f55b127e17834985eade068525b8b"); } }
        public static CareerMemorableMoment MemorableMomentChamametchiFighter { get { return GetMoment(ref memorableMomentChamametchiFighter, "59437265cf9052242816d65fdd2ef59b"); } }
        public static CareerMemorableMoment MemorableMomentChamametchiExplorer { get { return GetMoment(ref memorableMomentChamametchiExplorer, "fa78dbb9d96cc6c44a00794592b2b2e2"); } }

        #endregion
    }
}

/*
 * Gives game code one static place to reach each shared service. Every property of Services reads
 * the Reference member of the static field with the same name in the nested References class.
 * Nothing is cached or checked here, and every access goes through that field, so what comes back,
 * and from when, is decided by ServiceReference. Properties and fields come in matching pairs of
 * name and type, so a new service needs both a field in References and a property in Services.
 */
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Social.Facebook;
using Pelsara.Framework.UserInterface;
using Pelsara.MTF.Activities.Sleeping;
using Pelsara.MTF.Ads;
using Pelsara.MTF.AR;
using Pelsara.MTF.Analytics;
using Pelsara.MTF.Camera;
using Pelsara.MTF.Environments;
using Pelsara.MTF.GameActivities;
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Gameplay.Evolution;
using Pelsara.MTF.Gameplay.Gifts;
using Pelsara.MTF.Gameplay.Tamatown;
using Pelsara.MTF.Memories;
using Pelsara.MTF.Notifications;
using Pelsara.MTF.Onboarding;
using Pelsara.MTF.Player;
using Pelsara.MTF.Store;
using Pelsara.MTF.UI.Floaters;

namespace Pelsara.Framework.Services
{
	/// <summary>
	/// The getters are expression-bodied, so the lookup through References runs again on every read
	/// rather than once.
	/// </summary>
	public static class Services
	{
		#region Properties

        /// <summary>
        /// Each property has the same shape and differs only in type and field, so changing how
        /// lookups work means changing ServiceReference, not these lines.
        /// </summary>
        public static SleepingService SleepingService => References.SleepingService.Reference;

        public static AdsService AdsService => References.AdsService.Reference;

        public static AnalyticsService AnalyticsService => References.AnalyticsService.Reference;

        public static PlaneAnchorService PlaneAnchorService => References.PlaneAnchorService.Reference;

        /// <summary>
        /// Typed as the IAudioService interface, so callers see only interface members.
        /// CareerPathService, DailyChallengeService, FacebookService and WindowService are exposed
        /// the same way, through interfaces.
        /// </summary>
        public static IAudioService AudioService => References.AudioService.Reference;

        /// <summary>
        /// CameraController, ActiveTamagotchi and PlayerData go through the same reference
        /// mechanism as the classes named Service.
        /// </summary>
        public static CameraController CameraController => References.CameraController.Reference;

        public static EnvironmentService EnvironmentService => References.EnvironmentService.Reference;

        public static TamagotchiGameActivitiesService TamagotchiGameActivitiesService => References.TamagotchiGameActivitiesService.Reference;

        public static ActiveTamagotchi ActiveTamagotchi => References.ActiveTamagotchi.Reference;

        public static ICareerPathService CareerPathService => References.CareerPathService.Reference;

        public static InterruptingWindowScheduler InterruptingWindowScheduler => References.InterruptingWindowScheduler.Reference;

        public static GiftsService GiftsService => References.GiftsService.Reference;

        public static TamatownTamagotchiService TamatownTamagotchiService => References.TamatownTamagotchiService.Reference;

        public static TakePhotoService TakePhotoService => References.TakePhotoService.Reference;

		public static TamatownMemorableMomentService TamatownMemorableMomentService => References.TamatownMemorableMomentService.Reference;

		public static NotificationService NotificationService => References.NotificationService.Reference;

		public static OnboardingService OnboardingService => References.OnboardingService.Reference;

        public static IDailyChallengeService DailyChallengeService => References.DailyChallengeService.Reference;

        public static PlayerData PlayerData => References.PlayerData.Reference;

		public static IFacebookService FacebookService => References.FacebookService.Reference;

        public static StoreService StoreService => References.StoreService.Reference;

        public static FloaterService FloaterService => References.FloaterService.Reference;

        public static IWindowService WindowService => References.WindowService.Reference;

		#endregion


        /// <summary>
        /// Public, so code can read a handle itself instead of the resolved object that a Services
        /// property returns.
        /// </summary>
        public static class References
        {
            #region Fields

            /// <summary>
            /// Each field is static readonly and is set once during static initialization to the
            /// default value of its ServiceReference type. It can never be reassigned afterwards,
            /// so whatever Reference yields comes from ServiceReference's own logic, not from
            /// swapping the field.
            /// </summary>
            public static readonly ServiceReference<SleepingService> SleepingService = default(ServiceReference<SleepingService>);

            public static readonly ServiceReference<AdsService> AdsService = default(ServiceReference<AdsService>);

            public static readonly ServiceReference<AnalyticsService> AnalyticsService = default(ServiceReference<AnalyticsService>);

            public static readonly ServiceReference<PlaneAnchorService> PlaneAnchorService = default(ServiceReference<PlaneAnchorService>);

            public static readonly ServiceReference<IAudioService> AudioService = default(ServiceReference<IAudioService>);

            public static readonly ServiceReference<CameraController> CameraController = default(ServiceReference<CameraController>);

            public static readonly ServiceReference<EnvironmentService> EnvironmentService = default(ServiceReference<EnvironmentService>);

            public static readonly ServiceReference<TamagotchiGameActivitiesService> TamagotchiGameActivitiesService = default(ServiceReference<TamagotchiGameActivitiesService>);

            public static readonly ServiceReference<ActiveTamagotchi> ActiveTamagotchi = default(ServiceReference<ActiveTamagotchi>);

            public static readonly ServiceReference<ICareerPathService> CareerPathService = default(ServiceReference<ICareerPathService>);

            public static readonly ServiceReference<InterruptingWindowScheduler> InterruptingWindowScheduler = default(ServiceReference<InterruptingWindowScheduler>);

            public static readonly ServiceReference<GiftsService> GiftsService = default(ServiceReference<GiftsService>);

            public static readonly ServiceReference<TamatownTamagotchiService> TamatownTamagotchiService = default(ServiceReference<TamatownTamagotchiService>);

            public static readonly ServiceReference<TakePhotoService> TakePhotoService = default(ServiceReference<TakePhotoService>);

            public static readonly ServiceReference<TamatownMemorableMomentService> TamatownMemorableMomentService = default(ServiceReference<TamatownMemorableMomentService>);

            public static readonly ServiceReference<NotificationService> NotificationService = default(ServiceReference<NotificationService>);

            public static readonly ServiceReference<OnboardingService> OnboardingService = default(ServiceReference<OnboardingService>);

            public static readonly ServiceReference<IDailyChallengeService> DailyChallengeService = default(ServiceReference<IDailyChallengeService>);

            public static readonly ServiceReference<PlayerData> PlayerData = default(ServiceReference<PlayerData>);

             public static readonly ServiceReference<IFacebookService> FacebookService = default(ServiceReference<IFacebookService>);

            public static readonly ServiceReference<StoreService> StoreService = default(ServiceReference<StoreService>);

            public static readonly ServiceReference<FloaterService> FloaterService = default(ServiceReference<FloaterService>);

            /// <summary>
            /// Like every field here, this one must keep the same name and type argument as its
            /// property in Services, or the property above will not compile.
            /// </summary>
            public static readonly ServiceReference<IWindowService> WindowService = default(ServiceReference<IWindowService>);

            #endregion
        }
	}
}

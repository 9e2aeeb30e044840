namespace Pelsara.MTF.Tools
{
    /// <summary>
    /// Switches for development builds, kept in the save file; all are off unless set.
    /// </summary>
    public static class DevelopmentSettings
    {
        public static readonly SavedData<bool> SkipDownloadingReleaseNotesInEditor = new SavedData<bool>("DevelopmentSettings.SkipDownloadingReleaseNotesInEditor");

        public static readonly SavedData<bool> DisableAllMemorableMoments = new SavedData<bool>("DevelopmentSettings.DisableAllMemorableMoments");

        public static readonly SavedData<bool> LogAnalyticsEvents = new SavedData<bool>("DevelopmentSettings.LogAnalyticsEvents");

        public static readonly SavedData<bool> SimulateAdsInEditor = new SavedData<bool>("DevelopmentSettings.SimulateAdsInEditor");
    }
}

/*
 * Declares six saved boolean player options as readonly SavedData<bool> fields, each built from a
 * string key and a bool argument.
 */
namespace Pelsara.MTF.Player
{
    /// <summary>
    /// The player's options, each kept in the save file under its own key.
    /// </summary>
    public class PlayerSettings
    {
        /// <summary>
        /// Changing a key string points the option at a different saved entry than earlier saves
        /// used.
        /// </summary>
        public readonly SavedData<bool> SendNotifications = new SavedData<bool>("Settings.SendNotifications", true);
        public readonly SavedData<bool> EnableSoundEffects = new SavedData<bool>("Settings.EnableSoundEffects", true);
        public readonly SavedData<bool> EnableMusic = new SavedData<bool>("Settings.EnableMusic", true);
        public readonly SavedData<bool> EnableVoices = new SavedData<bool>("Settings.EnableVoices", true);
        /// <summary>
        /// These two are passed false where the four above are passed true.
        /// </summary>
        public readonly SavedData<bool> DisableAnalytics = new SavedData<bool>("Settings.DisableAnalytics", false);
        public readonly SavedData<bool> DisableInterestBasedAds = new SavedData<bool>("Settings.DisableInterestBasedAds", false);
    }
}

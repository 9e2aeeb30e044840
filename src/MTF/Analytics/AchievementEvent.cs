/*
 * Builds an achievement analytics event that carries the achievement's kind and name as two
 * parameters; the static Send creates it and passes it to SendInternal in one call.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when the user gets new achievements
    /// </summary>
    public class AchievementEvent : AnalyticsEvent
    {
        /// <summary>
        /// The chosen member is handed to AddParam as an enum value and is not turned into a string
        /// here.
        /// </summary>
        public enum AchievmentType
        {
            level_up,
            career_objective,
            career_completed,
            daily_challenge,
            moment_unlocked,
            moment_page_unlocked
        }


        public AchievementEvent( AchievmentType achievmentType, string achievmentName )
            : base( AnalyticsEventName.achievement.ToString() )
        {
            AddParam( AnalyticsEventParamName.achievmentType.ToString(), achievmentType );
            AddParam( AnalyticsEventParamName.achievmentName.ToString(), achievmentName );
        }


        public static new void Send( AchievmentType achievmentType, string achievmentName )
        {
            new AchievementEvent( achievmentType, achievmentName ).SendInternal();
        }
    }
}

/*
 * Reports a finished mission with eleven parameters: tutorial flag, ID, name, highscore, score and
 * level at an intermediate point and at the end, and ad shown, clicked and placement. Its first
 * four keys are the same ones MissionStartedEvent sends.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a mission in a game is completed by the user
    /// </summary>
    public class MissionCompletedEvent : AnalyticsEvent
    {
        /// <summary>
        /// The intermediate and final values are separate ints, for example intermediateScore 120
        /// and finalScore 300. Nothing here requires the final value to be at least the
        /// intermediate one, or compares either with highscore.
        /// </summary>
        public MissionCompletedEvent( bool isTutorial, string missionID, string missionName, int highscore,
            int intermediateScore, int finalScore, int intermediateLevelReached, int finalLevelReached, bool adShow,
            bool adClick, string adPlacement ) : base( AnalyticsEventName.missionCompleted.ToString() )
        {
            AddParam( AnalyticsEventParamName.isTutorial.ToString(), isTutorial );
            AddParam( AnalyticsEventParamName.missionID.ToString(), missionID );
            AddParam( AnalyticsEventParamName.missionName.ToString(), missionName );
            AddParam( AnalyticsEventParamName.highscore.ToString(), highscore );

            AddParam( AnalyticsEventParamName.intermediateScore.ToString(), intermediateScore );
            AddParam( AnalyticsEventParamName.finalScore.ToString(), finalScore );
            AddParam( AnalyticsEventParamName.intermediateLevelReached.ToString(), intermediateLevelReached );
            AddParam( AnalyticsEventParamName.finalLevelReached.ToString(), finalLevelReached );
            // adShow and adClick are independent bools, and adPlacement is added even when both
            // are false.
            AddParam( AnalyticsEventParamName.adShow.ToString(), adShow );
            AddParam( AnalyticsEventParamName.adClick.ToString(), adClick );
            AddParam( AnalyticsEventParamName.adPlacement.ToString(), adPlacement );
        }


        public static new void Send( bool isTutorial, string missionID, string missionName, int highscore,
            int intermediateScore, int finalScore, int intermediateLevelReached, int finalLevelReached, bool adShow,
            bool adClick, string adPlacement )
        {
            new MissionCompletedEvent( isTutorial, missionID, missionName, highscore, intermediateScore, finalScore,
                intermediateLevelReached, finalLevelReached, adShow, adClick, adPlacement ).SendInternal();
        }
    }
}

/*
 * Reports the start of a mission with its tutorial flag, mission ID, name and highscore;
 * MissionCompletedEvent begins with these same four keys.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a mission is played by the user
    /// </summary>
    public class MissionStartedEvent : AnalyticsEvent
    {
        /// <summary>
        /// missionID and missionName are adjacent strings, so swapping them still compiles;
        /// highscore is sent exactly as passed.
        /// </summary>
        public MissionStartedEvent( bool isTutorial, string missionID, string missionName, int highscore )
            : base( AnalyticsEventName.missionStarted.ToString() )
        {
            AddParam( AnalyticsEventParamName.isTutorial.ToString(), isTutorial );
            AddParam( AnalyticsEventParamName.missionID.ToString(), missionID );
            AddParam( AnalyticsEventParamName.missionName.ToString(), missionName );
            AddParam( AnalyticsEventParamName.highscore.ToString(), highscore );
        }


        public static new void Send( bool isTutorial, string missionID, string missionName, int highscore )
        {
            new MissionStartedEvent( isTutorial, missionID, missionName, highscore ).SendInternal();
        }
    }
}

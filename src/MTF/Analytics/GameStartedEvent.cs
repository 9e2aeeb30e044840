/*
 * Puts a start-of-session snapshot into one gameStarted event with twelve parameters: the daily
 * mission state, six care values recorded at the last pause, and the number of moments available.
 * The static Send builds the event into a local variable and then sends it.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a app starts, i.e. when the “Play” button is pressed
    /// </summary>
    public class GameStartedEvent : AnalyticsEvent
    {
        /// <summary>
        /// The parameters run bool, two strings, two ints, six floats, then one int. Neighbours of
        /// the same type, such as dailyMissionObjective and dailyMissionCompletion or the six
        /// LastPause floats, can be swapped by a caller without a compile error.
        /// </summary>
        public GameStartedEvent( bool newDailyMission, string dailyMissionGame, string dailyMissionName,
            int dailyMissionObjective, int dailyMissionCompletion, float dirtyLastPauseValue,
            float happinessLastPauseValue, float hungerLastPauseValue, float hygieneLastPauseValue,
            float sleepinessLastPauseValue, float urgencyLastPauseValue, int momentsAvailable )
            : base( AnalyticsEventName.gameStarted.ToString() )
        {
            // newDailyMission is only a flag from the caller; the daily mission fields that follow
            // are added whatever its value.
            AddParam( AnalyticsEventParamName.newDailyMission.ToString(), newDailyMission );
            AddParam( AnalyticsEventParamName.dailyMissionGame.ToString(), dailyMissionGame );
            AddParam( AnalyticsEventParamName.dailyMissionName.ToString(), dailyMissionName );
            AddParam( AnalyticsEventParamName.dailyMissionObjective.ToString(), dailyMissionObjective );
            AddParam( AnalyticsEventParamName.dailyMissionCompletion.ToString(), dailyMissionCompletion );
            AddParam( AnalyticsEventParamName.dirtyLastPauseValue.ToString(), dirtyLastPauseValue );
            AddParam( AnalyticsEventParamName.happinessLastPauseValue.ToString(), happinessLastPauseValue );
            AddParam( AnalyticsEventParamName.hungerLastPauseValue.ToString(), hungerLastPauseValue );
            AddParam( AnalyticsEventParamName.hygieneLastPauseValue.ToString(), hygieneLastPauseValue );
            AddParam( AnalyticsEventParamName.sleepinessLastPauseValue.ToString(), sleepinessLastPauseValue );
            AddParam( AnalyticsEventParamName.urgencyLastPauseValue.ToString(), urgencyLastPauseValue );
            AddParam( AnalyticsEventParamName.momentsAvailable.ToString(), momentsAvailable );
        }


        public static new void Send( bool newDailyMission, string dailyMissionGame, string dailyMissionName,
            int dailyMissionObjective, int dailyMissionCompletion, float dirtyLastPauseValue,
            float happinessLastPauseValue, float hungerLastPauseValue, float hygieneLastPauseValue,
            float sleepinessLastPauseValue, float urgencyLastPauseValue, int momentsAvailable )
        {
            // Keeping the event in a named local has the same effect as the one-line
            // construct-and-send form used by the other events.
            GameStartedEvent instance = new GameStartedEvent( newDailyMission, dailyMissionGame, dailyMissionName,
                dailyMissionObjective, dailyMissionCompletion, dirtyLastPauseValue, happinessLastPauseValue,
                hungerLastPauseValue, hygieneLastPauseValue, sleepinessLastPauseValue, urgencyLastPauseValue,
                momentsAvailable );
            instance.SendInternal();
        }
    }
}

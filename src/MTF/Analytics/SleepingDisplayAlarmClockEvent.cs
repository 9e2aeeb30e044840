namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 41 is a flag step named display_alarm_clock, in the sleeping level.
    /// </summary>
    public class SleepingDisplayAlarmClockEvent : TutorialEvent
    {
        public SleepingDisplayAlarmClockEvent( float stepCompletion = 1 )
            : base( 41, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.display_alarm_clock, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingDisplayAlarmClockEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Sends the step as fully complete, with stepCompletion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

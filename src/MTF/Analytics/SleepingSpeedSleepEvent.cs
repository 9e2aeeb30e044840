namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 42 is a click step named speed_sleep, in the sleeping level.
    /// </summary>
    public class SleepingSpeedSleepEvent : TutorialEvent
    {
        public SleepingSpeedSleepEvent( float stepCompletion = 1 )
            : base( 42, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.speed_sleep, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingSpeedSleepEvent( stepCompletion ).SendInternal();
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

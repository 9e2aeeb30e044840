namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 35 is a flag step named sleepy, in the sleeping_intro level.
    /// </summary>
    public class SleepingIntroSleepyEvent : TutorialEvent
    {
        public SleepingIntroSleepyEvent( float stepCompletion = 1 )
            : base( 35, AnalyticsFTUEStepLevel.sleeping_intro, AnalyticsFTUEStepName.sleepy, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingIntroSleepyEvent( stepCompletion ).SendInternal();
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

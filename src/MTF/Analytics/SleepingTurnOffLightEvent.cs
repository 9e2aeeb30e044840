namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 38 is a click step named turn_off_light, in the sleeping level.
    /// </summary>
    public class SleepingTurnOffLightEvent : TutorialEvent
    {
        public SleepingTurnOffLightEvent( float stepCompletion = 1 )
            : base( 38, AnalyticsFTUEStepLevel.sleeping, AnalyticsFTUEStepName.turn_off_light, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new SleepingTurnOffLightEvent( stepCompletion ).SendInternal();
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

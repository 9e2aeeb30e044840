namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 29 is a click step named go_bath, in the bathing level.
    /// </summary>
    public class BathingGoBathEvent : TutorialEvent
    {
        public BathingGoBathEvent( float stepCompletion = 1 )
            : base( 29, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.go_bath, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingGoBathEvent( stepCompletion ).SendInternal();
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

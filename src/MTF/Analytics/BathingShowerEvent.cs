namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 33 is a flag step named shower, in the bathing level.
    /// </summary>
    public class BathingShowerEvent : TutorialEvent
    {
        public BathingShowerEvent( float stepCompletion = 1 )
            : base( 33, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.shower, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingShowerEvent( stepCompletion ).SendInternal();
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

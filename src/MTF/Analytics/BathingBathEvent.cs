namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 30 is a flag step named bath, in the bathing level.
    /// </summary>
    public class BathingBathEvent : TutorialEvent
    {
        public BathingBathEvent( float stepCompletion = 1 )
            : base( 30, AnalyticsFTUEStepLevel.bathing, AnalyticsFTUEStepName.bath, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new BathingBathEvent( stepCompletion ).SendInternal();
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

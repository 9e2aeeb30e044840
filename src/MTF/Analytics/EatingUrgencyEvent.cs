namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 20 is a flag step named urgency. It is the last step of the eating level.
    /// </summary>
    public class EatingUrgencyEvent : TutorialEvent
    {
        public EatingUrgencyEvent( float stepCompletion = 1 )
            : base( 20, AnalyticsFTUEStepLevel.eating, AnalyticsFTUEStepName.urgency, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new EatingUrgencyEvent( stepCompletion ).SendInternal();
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

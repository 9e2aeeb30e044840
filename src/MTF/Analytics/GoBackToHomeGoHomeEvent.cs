namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 72 is a click step named go_home, in the go_back_to_home level.
    /// </summary>
    public class GoBackToHomeGoHomeEvent : TutorialEvent
    {
        public GoBackToHomeGoHomeEvent( float stepCompletion = 1 )
            : base( 72, AnalyticsFTUEStepLevel.go_back_to_home, AnalyticsFTUEStepName.go_home, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoBackToHomeGoHomeEvent( stepCompletion ).SendInternal();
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

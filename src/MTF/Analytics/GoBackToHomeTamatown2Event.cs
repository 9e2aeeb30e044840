namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Step 71 is a flag step named tamatown_2, in the go_back_to_home level.
    /// </summary>
    public class GoBackToHomeTamatown2Event : TutorialEvent
    {
        public GoBackToHomeTamatown2Event( float stepCompletion = 1 )
            : base( 71, AnalyticsFTUEStepLevel.go_back_to_home, AnalyticsFTUEStepName.tamatown_2, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new GoBackToHomeTamatown2Event( stepCompletion ).SendInternal();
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

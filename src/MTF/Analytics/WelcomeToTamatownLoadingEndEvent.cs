/*
 * Reports tutorial step 7, the loading_end flag, which is the last number in the
 * welcome_to_tamatown stage; the other step data is fixed here.
 */
namespace Pelsara.MTF.Analytics
{
    public class WelcomeToTamatownLoadingEndEvent : TutorialEvent
    {
        public WelcomeToTamatownLoadingEndEvent( float stepCompletion = 1 )
            : base( 7, AnalyticsFTUEStepLevel.welcome_to_tamatown, AnalyticsFTUEStepName.loading_end, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new WelcomeToTamatownLoadingEndEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which reports completion 1, matching the constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

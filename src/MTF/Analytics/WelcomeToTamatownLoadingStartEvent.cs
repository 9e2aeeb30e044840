/*
 * Reports tutorial step 6, the loading_start flag, which is numbered just before loading_end (7)
 * in the welcome_to_tamatown stage, through TutorialEvent.
 */
namespace Pelsara.MTF.Analytics
{
    public class WelcomeToTamatownLoadingStartEvent : TutorialEvent
    {
        public WelcomeToTamatownLoadingStartEvent( float stepCompletion = 1 )
            : base( 6, AnalyticsFTUEStepLevel.welcome_to_tamatown, AnalyticsFTUEStepName.loading_start, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new WelcomeToTamatownLoadingStartEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which builds the event with completion 1 and sends it.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

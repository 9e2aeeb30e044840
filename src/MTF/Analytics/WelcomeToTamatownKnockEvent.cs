/*
 * Reports tutorial step 4, the knock click of the welcome_to_tamatown stage, whose steps in these
 * classes are numbered 3 to 7.
 */
namespace Pelsara.MTF.Analytics
{
    public class WelcomeToTamatownKnockEvent : TutorialEvent
    {
        public WelcomeToTamatownKnockEvent( float stepCompletion = 1 )
            : base( 4, AnalyticsFTUEStepLevel.welcome_to_tamatown, AnalyticsFTUEStepName.knock, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new WelcomeToTamatownKnockEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which gives the same completion as the constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

/*
 * Reports tutorial step 5, the flag whose step name is the same as its stage name,
 * welcome_to_tamatown; the caller supplies only the completion value.
 */
namespace Pelsara.MTF.Analytics
{
    public class WelcomeToTamatownWelcomeToTamatownEvent : TutorialEvent
    {
        public WelcomeToTamatownWelcomeToTamatownEvent( float stepCompletion = 1 )
            : base( 5, AnalyticsFTUEStepLevel.welcome_to_tamatown, AnalyticsFTUEStepName.welcome_to_tamatown,
                stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new WelcomeToTamatownWelcomeToTamatownEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, so this overload reports the step at completion 1, the constructor's
        /// default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

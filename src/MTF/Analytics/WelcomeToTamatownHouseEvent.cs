/*
 * Reports tutorial step 3, the house flag, which is the first number in the welcome_to_tamatown
 * stage; only completion comes from the caller.
 */
namespace Pelsara.MTF.Analytics
{
    public class WelcomeToTamatownHouseEvent : TutorialEvent
    {
        public WelcomeToTamatownHouseEvent( float stepCompletion = 1 )
            : base( 3, AnalyticsFTUEStepLevel.welcome_to_tamatown, AnalyticsFTUEStepName.house, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new WelcomeToTamatownHouseEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which reports the step at completion 1, the constructor's default
        /// value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

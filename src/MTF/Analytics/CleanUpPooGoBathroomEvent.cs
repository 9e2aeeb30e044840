/*
 * Reports tutorial step 21, the go_bathroom click, which is the first number in the clean_up_poo
 * stage; the caller supplies only the completion value.
 */
namespace Pelsara.MTF.Analytics
{
    public class CleanUpPooGoBathroomEvent : TutorialEvent
    {
        public CleanUpPooGoBathroomEvent( float stepCompletion = 1 )
            : base( 21, AnalyticsFTUEStepLevel.clean_up_poo, AnalyticsFTUEStepName.go_bathroom, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CleanUpPooGoBathroomEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which sends completion 1, matching the constructor's default
        /// value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

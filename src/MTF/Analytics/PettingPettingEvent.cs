/*
 * Reports tutorial step 9, the petting click, which sits between pet_me (8) and hungry (10) in the
 * petting stage.
 */
namespace Pelsara.MTF.Analytics
{
    public class PettingPettingEvent : TutorialEvent
    {
        public PettingPettingEvent( float stepCompletion = 1 )
            : base( 9, AnalyticsFTUEStepLevel.petting, AnalyticsFTUEStepName.petting, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PettingPettingEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which reports the step at completion 1.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

/*
 * Reports tutorial step 27, the tap_wc click, which is the last number in the pooping stage, as a
 * TutorialEvent.
 */
namespace Pelsara.MTF.Analytics
{
    public class PoopingTapWcEvent : TutorialEvent
    {
        public PoopingTapWcEvent( float stepCompletion = 1 )
            : base( 27, AnalyticsFTUEStepLevel.pooping, AnalyticsFTUEStepName.tap_wc, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PoopingTapWcEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which sends completion 1, the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

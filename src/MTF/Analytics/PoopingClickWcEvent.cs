/*
 * Reports tutorial step 25, the click_wc click, which is the first number in the pooping stage;
 * the other step data is fixed here.
 */
namespace Pelsara.MTF.Analytics
{
    public class PoopingClickWcEvent : TutorialEvent
    {
        public PoopingClickWcEvent( float stepCompletion = 1 )
            : base( 25, AnalyticsFTUEStepLevel.pooping, AnalyticsFTUEStepName.click_wc, stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PoopingClickWcEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which matches the constructor's default completion.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

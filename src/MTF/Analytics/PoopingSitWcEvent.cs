/*
 * Reports tutorial step 26, the sit_wc flag of the pooping stage, whose steps in these classes are
 * numbered 25 to 27.
 */
namespace Pelsara.MTF.Analytics
{
    public class PoopingSitWcEvent : TutorialEvent
    {
        public PoopingSitWcEvent( float stepCompletion = 1 )
            : base( 26, AnalyticsFTUEStepLevel.pooping, AnalyticsFTUEStepName.sit_wc, stepCompletion, UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new PoopingSitWcEvent( stepCompletion ).SendInternal();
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

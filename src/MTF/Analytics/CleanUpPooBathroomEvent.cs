/*
 * Reports tutorial step 22, the bathroom flag of the clean_up_poo stage, whose steps in these
 * classes are numbered 21 to 24.
 */
namespace Pelsara.MTF.Analytics
{
    public class CleanUpPooBathroomEvent : TutorialEvent
    {
        public CleanUpPooBathroomEvent( float stepCompletion = 1 )
            : base( 22, AnalyticsFTUEStepLevel.clean_up_poo, AnalyticsFTUEStepName.bathroom, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CleanUpPooBathroomEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which reports the step with completion 1, the same as the
        /// constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

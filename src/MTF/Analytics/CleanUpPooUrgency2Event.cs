/*
 * Reports tutorial step 24, the urgency_2 flag, which is the highest number in the clean_up_poo
 * stage, as a TutorialEvent with fixed step data.
 */
namespace Pelsara.MTF.Analytics
{
    public class CleanUpPooUrgency2Event : TutorialEvent
    {
        public CleanUpPooUrgency2Event( float stepCompletion = 1 )
            : base( 24, AnalyticsFTUEStepLevel.clean_up_poo, AnalyticsFTUEStepName.urgency_2, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CleanUpPooUrgency2Event( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which gives the same completion as the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

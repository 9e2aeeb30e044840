/*
 * Reports tutorial step 23, the collect_poo click in the clean_up_poo stage; step, stage, name and
 * UI type are fixed here.
 */
namespace Pelsara.MTF.Analytics
{
    public class CleanUpPooCollectPooEvent : TutorialEvent
    {
        public CleanUpPooCollectPooEvent( float stepCompletion = 1 )
            : base( 23, AnalyticsFTUEStepLevel.clean_up_poo, AnalyticsFTUEStepName.collect_poo, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new CleanUpPooCollectPooEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, so this overload always reports the step at full completion.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

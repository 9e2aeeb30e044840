/*
 * Reports the terms_of_service click in the stage of the same name as step 2, which it shares with
 * accept_and_continue and privacy_policy.
 */
namespace Pelsara.MTF.Analytics
{
    public class TermsOfServiceTermsOfServiceEvent : TutorialEvent
    {
        public TermsOfServiceTermsOfServiceEvent( float stepCompletion = 1 )
            : base( 2, AnalyticsFTUEStepLevel.terms_of_service, AnalyticsFTUEStepName.terms_of_service, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TermsOfServiceTermsOfServiceEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which builds the event with completion 1 and sends it.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

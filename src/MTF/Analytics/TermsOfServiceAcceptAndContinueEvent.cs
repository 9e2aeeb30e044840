/*
 * Reports the accept_and_continue click in the terms_of_service stage as step 2. Other terms steps
 * also use that number, so stepName is what tells them apart.
 */
namespace Pelsara.MTF.Analytics
{
    public class TermsOfServiceAcceptAndContinueEvent : TutorialEvent
    {
        public TermsOfServiceAcceptAndContinueEvent( float stepCompletion = 1 )
            : base( 2, AnalyticsFTUEStepLevel.terms_of_service, AnalyticsFTUEStepName.accept_and_continue,
                stepCompletion, UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TermsOfServiceAcceptAndContinueEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() calls Send(1), which reports completion 1, the constructor's default value.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

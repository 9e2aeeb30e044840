/*
 * Reports the privacy_policy click of the terms_of_service stage; it shares step number 2 with two
 * other terms steps, so stepName separates them.
 */
namespace Pelsara.MTF.Analytics
{
    public class TermsOfServicePrivacyPolicyEvent : TutorialEvent
    {
        public TermsOfServicePrivacyPolicyEvent( float stepCompletion = 1 )
            : base( 2, AnalyticsFTUEStepLevel.terms_of_service, AnalyticsFTUEStepName.privacy_policy, stepCompletion,
                UIType.click )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TermsOfServicePrivacyPolicyEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() forwards 1, which gives the same completion as the constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

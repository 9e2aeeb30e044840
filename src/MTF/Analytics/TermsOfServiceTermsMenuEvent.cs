/*
 * Reports step 1, the terms_menu flag, which is the lowest step number of any tutorial class here,
 * in the terms_of_service stage.
 */
namespace Pelsara.MTF.Analytics
{
    public class TermsOfServiceTermsMenuEvent : TutorialEvent
    {
        public TermsOfServiceTermsMenuEvent( float stepCompletion = 1 )
            : base( 1, AnalyticsFTUEStepLevel.terms_of_service, AnalyticsFTUEStepName.terms_menu, stepCompletion,
                UIType.flag )
        {
        }


        public static new void Send( float stepCompletion )
        {
            new TermsOfServiceTermsMenuEvent( stepCompletion ).SendInternal();
        }


        /// <summary>
        /// Send() goes to Send(1), which reports the step at completion 1, matching the
        /// constructor's default.
        /// </summary>
        public static new void Send()
        {
            Send( 1 );
        }
    }
}

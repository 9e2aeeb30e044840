/*
 * Acts as the base of the per-step tutorial classes: it stores step number, stage, step name,
 * completion and UI type as five parameters, and the subclasses fix all but completion. DebugID
 * joins the event name with stage and step name, which tells apart steps that share a number, such
 * as the three terms_of_service steps numbered 2.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a step in the tutorial is carried out or completed by a user
    /// </summary>
    public class TutorialEvent : AnalyticsEvent
    {
        public enum UIType
        {
            click,
            flag
        }


        public TutorialEvent( int step, AnalyticsFTUEStepLevel stepLevel, AnalyticsFTUEStepName stepName,
            float stepCompletion, UIType uIType )
            : base( AnalyticsEventName.tutorial.ToString() )
        {
            AddParam( AnalyticsEventParamName.step.ToString(), step );
            AddParam( AnalyticsEventParamName.stepLevel.ToString(), stepLevel );
            AddParam( AnalyticsEventParamName.stepName.ToString(), stepName );
            AddParam( AnalyticsEventParamName.stepCompletion.ToString(), stepCompletion );
            AddParam( AnalyticsEventParamName.UIType.ToString(), uIType );
        }


        /// <summary>
        /// Reads stepLevel and stepName back by the same key strings the constructor used; for
        /// TermsOfServicePrivacyPolicyEvent it joins Name, the stage and the step name with dashes.
        /// </summary>
        public override string DebugID
        {
            get
            {
                return Name + "-" + Parameters.AsDictionary()[AnalyticsEventParamName.stepLevel.ToString()] + "-" +
                       Parameters.AsDictionary()[AnalyticsEventParamName.stepName.ToString()];
            }
        }


        /// <summary>
        /// This Send takes all five values directly, instead of the fixed ones a subclass supplies.
        /// </summary>
        public static void Send( int step, AnalyticsFTUEStepLevel stepLevel, AnalyticsFTUEStepName stepName,
            float stepCompletion, UIType uIType )
        {
            new TutorialEvent( step, stepLevel, stepName, stepCompletion, uIType ).SendInternal();
        }
    }
}

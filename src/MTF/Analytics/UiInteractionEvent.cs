/*
 * Reports a UI interaction with nine parameters: where it came from (source, subSource,
 * sourceIndex), what it went to (target, subTarget, targetIndex), and the UI element's name,
 * action and type. DebugID joins the event name with source and target.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when a user interacts with Main User Interface elements, e.g. button pressed, navigation, etc.
    /// </summary>
    public class UiInteractionEvent : AnalyticsEvent
    {
        /// <summary>
        /// uIType here is a free string rather than TutorialEvent.UIType, although both are stored
        /// under the UIType key.
        /// </summary>
        public UiInteractionEvent( string source, string subSource, int sourceIndex, string target, string subTarget,
            int targetIndex, string uIName, string uIAction, string uIType )
            : base( AnalyticsEventName.uiInteraction.ToString() )
        {
            AddParam( AnalyticsEventParamName.source.ToString(), source );
            AddParam( AnalyticsEventParamName.subSource.ToString(), subSource );
            AddParam( AnalyticsEventParamName.sourceIndex.ToString(), sourceIndex );
            AddParam( AnalyticsEventParamName.target.ToString(), target );
            AddParam( AnalyticsEventParamName.subTarget.ToString(), subTarget );
            AddParam( AnalyticsEventParamName.targetIndex.ToString(), targetIndex );

            AddParam( AnalyticsEventParamName.UIName.ToString(), uIName );
            AddParam( AnalyticsEventParamName.UIAction.ToString(), uIAction );
            AddParam( AnalyticsEventParamName.UIType.ToString(), uIType );
        }


        /// <summary>
        /// Reads values back by the constructor's keys; for example, source "home" and target
        /// "shop" give Name followed by "-home-shop".
        /// </summary>
        public override string DebugID
        {
            get
            {
                return Name + "-" + Parameters.AsDictionary()[AnalyticsEventParamName.source.ToString()] + "-" +
                       Parameters.AsDictionary()[AnalyticsEventParamName.target.ToString()];
            }
        }


        /// <summary>
        /// Seven of the nine arguments are strings, so their order must follow the signature; each
        /// int follows its own source or target group.
        /// </summary>
        public static void Send(
            string source,
            string subSource,
            int sourceIndex,
            string target,
            string subTarget,
            int targetIndex,
            string uIName,
            string uIAction,
            string uIType )
        {
            new UiInteractionEvent( source, subSource, sourceIndex, target, subTarget, targetIndex, uIName, uIAction,
                uIType ).SendInternal();
        }
    }
}

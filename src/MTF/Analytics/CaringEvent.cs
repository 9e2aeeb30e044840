/*
 * Reports one care action on the character together with a value before and after it, as three
 * parameters on the caring event.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Sent when the user interacts with the character
    /// </summary>
    public class CaringEvent : AnalyticsEvent
    {
        public enum ActionName
        {
            petting,
            collect_poo,
            pooping,
            bathing_soap,
            bathing_shower,
            sleeping,
            eating
        }


        /// <summary>
        /// lastValue and newValue are passed through unchanged; for example, petting that moves a
        /// value from 0.4 to 0.6 reports both numbers, and nothing here computes the difference
        /// between them.
        /// </summary>
        public CaringEvent( ActionName actionName, float lastValue, float newValue )
            : base( AnalyticsEventName.caring.ToString() )
        {
            AddParam( AnalyticsEventParamName.actionName.ToString(), actionName );
            AddParam( AnalyticsEventParamName.lastValue.ToString(), lastValue );
            AddParam( AnalyticsEventParamName.newValue.ToString(), newValue );
        }


        public static new void Send( ActionName actionName, float lastValue, float newValue )
        {
            new CaringEvent( actionName, lastValue, newValue ).SendInternal();
        }
    }
}

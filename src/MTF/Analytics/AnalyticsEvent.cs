using DeltaDNA;
using Pelsara.Framework.Services;
using Pelsara.MTF.Player;

namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// Base of every analytics event: a named game event whose subclass adds its parameters in the
    /// constructor and sends itself through its own static Send.
    /// </summary>
    public abstract class AnalyticsEvent : GameEvent
    {
        protected AnalyticsEvent( string name )
            : base( name )
        {
        }


        /// <summary>
        /// The label used in the debug log and tweak panel; the event name unless a subclass adds
        /// detail.
        /// </summary>
        public virtual string DebugID
        {
            get { return Name; }
        }


        /// <summary>
        /// Hands the event to the analytics service. Nothing is sent before the service is ready,
        /// or while the player has opted out of analytics in the settings.
        /// </summary>
        protected void SendInternal()
        {
            if ( !Services.References.AnalyticsService.IsReady || PlayerData.Settings.DisableAnalytics.Value )
            {
                return;
            }

            Services.AnalyticsService.Send( this );
        }
    }
}

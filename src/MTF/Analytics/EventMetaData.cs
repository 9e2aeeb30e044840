namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// By its summaries, eventUUID identifies the event for requests and analytics, while eventName
    /// is only for display.
    /// </summary>
    public struct EventMetaData
    {
        /// <summary>
        /// UUID - for making requests and triggering analytics
        /// </summary>
        public string eventUUID;

        /// <summary>
        /// Name - Used in tweak panel and dev logs
        /// </summary>
        public string eventName;
    }
}

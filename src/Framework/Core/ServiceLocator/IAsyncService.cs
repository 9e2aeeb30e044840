namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// A service that is registered before it can be used. The locator counts it Ready only while
    /// IsServiceReady is true; the service then calls ServiceLocator.ReportInstanceReady so that
    /// waiting callers run.
    /// </summary>
    public interface IAsyncService
    {
        bool IsServiceReady { get; }
    }
}

namespace Pelsara.Framework.Core.ServiceLocator
{
    /// <summary>
    /// Builds a service the first time its registration is asked for it.
    /// </summary>
    public interface IServiceFactory
    {
        object Create();
    }
}

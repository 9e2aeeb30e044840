namespace Pelsara.MTF.General
{
    /// <summary>
    /// Marks <see cref="Singleton{T}"/> and <see cref="SingletonBehaviour{T}"/> types, so that a
    /// dependency on one is waited for through its static WaitFor rather than the service locator.
    /// </summary>
    public interface ISingleton
    {
    }
}

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// A loadable asset that lists other loadables it depends on.
    /// </summary>
    public interface ILoadableWithDependencies : ILoadable
    {
        ILoadable[] LoadingDependencies { get; }
    }
}

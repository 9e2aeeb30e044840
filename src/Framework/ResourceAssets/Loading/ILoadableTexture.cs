using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Framework.ResourceAssets.Loading
{
    /// <summary>
    /// A loadable asset that yields a texture or sprite once loaded.
    /// </summary>
    public interface ILoadableTexture : ILoadable
    {
        TextureOrSprite Texture { get; }
    }
}

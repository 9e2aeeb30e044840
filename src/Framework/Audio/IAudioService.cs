using Pelsara.Framework.Services;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// The game's audio manager, found through the service locator; the game casts it to its own
    /// manager type for the sounds it plays.
    /// </summary>
    [ServiceInterface]
    public interface IAudioService
    {
    }
}

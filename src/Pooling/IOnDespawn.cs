/*
 * Callback run when an object is despawned.
 */
namespace Pelsara.Pooling
{
    public interface IOnDespawn
    {
        void OnDespawn();
    }
}

/*
 * Callback run when the store has been initialized.
 */
using UnityEngine;

namespace Pelsara.MTF.Store
{
    public interface IOnStoreInitialized
    {
        void OnStoreInitialized();
    }
}

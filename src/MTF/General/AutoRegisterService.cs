namespace Pelsara.MTF.General
{
    using Pelsara.Framework.Services;
    using UnityEngine;

    /// <summary>
    /// Component service that registers itself under its [ServiceInterface] types in Awake and
    /// removes those registrations when destroyed.
    /// </summary>
    public abstract class AutoRegisterService<T> : MonoBehaviour where T : AutoRegisterService<T>
    {
        protected virtual void Awake()
        {
            ServiceUtility.RegisterServices(this);
        }

        protected virtual void OnDestroy()
        {
            ServiceUtility.UnregisterServices(this);
        }
    }
}

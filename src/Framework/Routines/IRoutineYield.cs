/*
 * Handle on a running routine that can be queried and stopped.
 */
using UnityEngine;

namespace Pelsara.Framework.Routines
{
    public interface IRoutineYield
    {
        bool Running { get; }
        bool Stopped { get; }
        void Stop();
    }
}

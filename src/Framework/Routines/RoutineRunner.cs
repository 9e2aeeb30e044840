using UnityEngine;

namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// Hidden component that runs the routines started without an owner.
    /// </summary>
    public class RoutineRunner : MonoBehaviour
    {
    }
}

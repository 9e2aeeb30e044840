/*
 * Camera position that also gives a pan intro type and forward direction.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    public interface IPanIntroCameraPosition : ICameraPosition
    {
        CameraPanIntroType PanIntroType { get; }
        Vector3 Forward { get; }
    }
}

/*
 * Camera position whose rotation can be set from Euler angles.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    public interface IRotatableCameraPosition
    {
        void SetRotation(Vector3 rotation);
    }
}

/*
 * Adds an entry pan to the base position, with the pan direction read from the object's own
 * facing.
 */
using UnityEngine;

namespace Pelsara.MTF.Camera
{
    /// <summary>
    /// A single fixed camera position.
    /// </summary>
    public class CameraPositionComponent : CameraPositionComponentBase, IPanIntroCameraPosition
    {
        [SerializeField]
        private CameraPanIntroType panIntroType = CameraPanIntroType.None;

        public CameraPanIntroType PanIntroType => panIntroType;

        /// <summary>
        /// Read anew on each access.
        /// </summary>
        public Vector3 Forward => transform.forward;
    }
}

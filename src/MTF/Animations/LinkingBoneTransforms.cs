using UnityEngine;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// Links the bones of a pet model that effects and held objects attach to.
    /// </summary>
    public class LinkingBoneTransforms : MonoBehaviour
    {
        [SerializeField]
        private Transform hip;

        [SerializeField]
        private Transform leftHand;

        [SerializeField]
        private Transform rightHand;

        /// <summary>
        /// Root is the model's own transform.
        /// </summary>
        public Transform GetBoneTransform(Bone bone)
        {
            switch (bone)
            {
                case Bone.Hip:
                    return hip;
                case Bone.LeftHand:
                    return leftHand;
                case Bone.RightHand:
                    return rightHand;
                default:
                    return transform;
            }
        }
    }
}

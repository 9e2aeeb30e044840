using Pelsara.Framework.SubPrefab;
using UnityEngine;

namespace Pelsara.MTF.Animations
{
    /// <summary>
    /// A nested prefab reached through its Animator, such as the bed or the toilet.
    /// </summary>
    public class AnimatorSubPrefab : SubPrefab<Animator>
    {
    }
}

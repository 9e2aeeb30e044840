using Pelsara.MTF.Timelines;
using UnityEngine;

namespace Pelsara.MTF.Gameplay.Tamatown
{
    /// <summary>
    /// A sequence that animates one pet, such as the active pet walking out of the house.
    /// </summary>
    public class TamagotchiSequenceController : SequenceController<GameObject>
    {
        public override void Setup(GameObject tamagotchiGO)
        {
            GetBindersByType<TamagotchiInSequence>()[0].Setup(tamagotchiGO);
        }
    }
}

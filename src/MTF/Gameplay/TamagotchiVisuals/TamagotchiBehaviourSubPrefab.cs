/*
 * Binds the generic SubPrefab base to TamagotchiBehaviour and adds nothing of its own.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    public class TamagotchiBehaviourSubPrefab : SubPrefab<TamagotchiBehaviour>
    {
    }
}

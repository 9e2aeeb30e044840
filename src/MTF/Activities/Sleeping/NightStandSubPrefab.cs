/*
 * Typed sub-prefab holder whose instance is a Nightstand.
 */
namespace Pelsara.MTF.Activities.Sleeping
{
    using Pelsara.Framework.SubPrefab;

    public class NightStandSubPrefab : SubPrefab<Nightstand>
    {
    }
}

/*
 * A sub prefab holding an AmountIcon; it adds no members.
 */
using Pelsara.Framework.SubPrefab;

namespace Pelsara.MTF.UI
{
    public class AmountIconSubPrefab : SubPrefab<AmountIcon>
    {
    }
}

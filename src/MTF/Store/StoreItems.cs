/*
 * Asset type that lists the StoreItem entries. StoreItem.Values loads it from the enum registry,
 * and StoreService iterates it to register products.
 */
using Pelsara.Framework.Enums;
using UnityEngine;

namespace Pelsara.MTF.Store
{
    [CreateAssetMenu(menuName = "Database/Store/StoreItems", fileName = "StoreItems")]
    public class StoreItems : Enum<StoreItem>
    {
    }
}

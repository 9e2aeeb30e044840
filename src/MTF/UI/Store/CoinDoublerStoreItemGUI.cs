/*
 * Plain StoreItemGUI subtype that StoreItemGUIs spawns for coin doubler items.
 */
namespace Pelsara.MTF.UI.Store
{
    public class CoinDoublerStoreItemGUI : StoreItemGUI
    {
    }
}

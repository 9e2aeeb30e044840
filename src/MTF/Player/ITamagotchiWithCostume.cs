/*
 * Pairs a Tamagotchi id with the costume it wears.
 */
using Pelsara.MTF.Gameplay;
using Pelsara.MTF.Items.Costumes;

namespace Pelsara.MTF.Player
{
    public interface ITamagotchiWithCostume
    {
        TamagotchiID TamagotchiID { get; }
        CostumeItem CostumeItem { get; }
    }
}

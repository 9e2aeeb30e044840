/*
 * What an objective targets: costume, food, minigame or town item.
 */
namespace Pelsara.MTF.Objectives
{
    public enum ObjectiveType
    {
        CostumeItem,
        FoodItem,
        Minigame,
        TownItem
    }
}

/*
 * Gender of a Tamagotchi: male or female.
 */
namespace Pelsara.MTF.Gameplay.TamagotchiVisuals
{
    public enum Gender
    {
        Male,
        Female
    }
}

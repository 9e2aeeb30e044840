/*
 * Growth phase used to pick a Tamagotchi animator.
 */
namespace Pelsara.MTF.Animations
{
    public enum TamagotchiAnimatorPhaseType
    {
        Baby,
        Toddler,
        Teen,
        Adult
    }
}

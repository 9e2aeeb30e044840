/*
 * Switches scenery between day and night, instantly or through a transition.
 */
namespace Pelsara.MTF.Gameplay.DayNightSwitching
{
    public interface ISwitchToDayOrNight
    {
        void SetToDayInstantly();
        void SetToNightInstantly();

        void SwitchToDay();
        void SwitchToNight();

    }
}

/*
 * Each member must keep its exact lower-case spelling, since renaming one changes the event name
 * the analytics backend receives.
 */
namespace Pelsara.MTF.Analytics
{
    /// <summary>
    /// The event names, sent as spelled through ToString.
    /// </summary>
    public enum AnalyticsEventName
    {
        achievement,
        adClick,
        adShown,
        caring,
        clientDevice,
        evolution,
        gameStarted,
        missionCompleted,
        missionStarted,
        newPlayer,
        notificationOpened,
        notificationSent,
        showMoment,
        socialConnect,
        takeMoment,
        transaction,
        tutorial,
        uiInteraction,
        virtualTransaction
    }
}

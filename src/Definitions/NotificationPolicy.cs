namespace Definitions
{
    // ModelAlertPolicy.NotificationPolicy; values from the frmAlertPolicy list "0 - Every trigger" .. "3 - Never"
    public enum NotificationPolicy
    {
        EVERY_TRIGGER = 0,
        EVERY_HOUR = 1,
        ONCE_PER_DAY = 2,
        NEVER = 3
    }
}

namespace Definitions
{
    // Detector BaseSeverity (ModelAlertPolicy.BaseSeverity); names and values from the frmAlertPolicy severity list "0 - NO_SEVERITY" .. "4 - URGENT"
    public enum EventSeverityLevel
    {
        NO_SEVERITY = 0,
        LOW = 1,
        MEDIUM = 2,
        HIGH = 3,
        URGENT = 4
    }
}

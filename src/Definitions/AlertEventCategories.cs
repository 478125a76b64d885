namespace Definitions
{
    // Index into the calibration forms' per-status event counts (eventsTypeCount[EventStatus]); rows of the
    // result table in this order (frmEventCalibration fills rows 0..3 with counts 0..3)
    public enum AlertEventCategories
    {
        FalsePositiveCategory = 0,
        MaxLengthCategory = 1,
        UndefinedEventCategory = 2,
        NotDetectEventCategory = 3,
        DetectedEventCategory = 4
    }
}

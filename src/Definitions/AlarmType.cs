namespace Definitions
{
    // Detector types, stored as AlarmTypeKey. Bit values: frmAlertPolicy stores 2^(combo index - 1),
    // the combo lists the names in this order, and the reports test (AlarmFlages & type).
    public enum AlarmType
    {
        NO_ALARM = 0,
        VAR_OUT_OF_USER_LIMITS = 1,
        VAR_OUT_OF_STATSTICAL_LIMITS = 2,
        VAR_FIXED = 4,
        VAR_LONG_TREND = 8,
        VAR_ROC = 16,
        RULE_VIOLATION = 32,
        NO_SIMILARITY = 64,
        BAD_SIMILARITY = 128,
        DYNAMIC_CHANGE_RARE = 256,
        DYNAMIC_CHANGE_BAD = 512,
        NODATA = 1024,
        SPATIAL_LINK_DIF = 2048,
        DOMESTIC_SENSOR_DIF = 4096
    }
}

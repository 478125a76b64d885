namespace Definitions
{
    // ModelEvents.UserClassification: 0 not classified, then False, Ignor, Other, True as in ReportsViewer and DetectorsPerformence
    public enum UserClassification
    {
        NC = 0,
        FP = 1,
        FN = 2,
        OT = 3,
        TP = 4
    }
}

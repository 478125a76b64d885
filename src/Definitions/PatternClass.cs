namespace Definitions
{
    // Pattern shapes, in the order of the frmPatterns / frmEditPattern shape lists
    public enum PatternClass
    {
        POSITIVE_SPIKE,
        NEGATIVE_SPIKE,
        POSITIVE_AND_NEGATIVE_SPIKE,
        NEGATIVE_AND_POSITIVE_SPIKE,
        POSITIVE_PYRAMID,
        NEGATIVE_PYRAMID,
        POSITIVE_PLATO,
        NEGATIVE_PLATO,
        LEFT_SIDE_POSITIVE_HUMP,
        RIGTH_SIDE_POSITIVE_HUMP,
        LEFT_SIDE_NEGATIVE_HUMP,
        RIGTH_SIDE_NEGATIVE_HUMP,
        POSITIVE_TIER,
        NEGATIVE_TIER,
        POSITIVE_RAMP,
        NEGATIVE_RAMP
    }
}

namespace Definitions
{
    // One row of table VarColorScale (VarName, VarColor, MinScale, MaxScale)
    public struct VarColorScale
    {
        public string VarName;
        public string VarColor;
        public double MinValue;
        public double MaxValue;
    }
}

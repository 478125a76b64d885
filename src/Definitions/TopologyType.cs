namespace Definitions
{
    // Variable TopologyType of the model XML; goes with TopologyTarget (VarTarget) and TopologyGoodLow/High
    public enum TopologyType
    {
        /// <summary>
        /// NONE is zero, so a TopologyType field that was never set reads as NONE.
        /// </summary>
        NONE = 0,
        TARGET = 1,
        RANGE = 2
    }
}

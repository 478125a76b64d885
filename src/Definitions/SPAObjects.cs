namespace Definitions
{
    // SPAObjects.SPAObjectType: 1 = pair (joined with PublishPairs, written by SM_Pair), 2 = triplet (PublishTriplets)
    public enum SPAObjects
    {
        /// <summary>
        /// NONE is zero, so an SPAObjectType field that was never set reads as NONE.
        /// </summary>
        NONE = 0,
        PAIR = 1,
        TRIPLET = 2
    }
}

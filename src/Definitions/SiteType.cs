namespace Definitions
{
    // ModelsList.SiteType; only UNKNOWN (0) is named in the code, other stored values print as numbers
    public enum SiteType
    {
        /// <summary>
        /// Enums default to zero, so a SiteType field that was never assigned reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0
    }
}

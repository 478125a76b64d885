/*
 * Declares a static class in the Reports namespace that has no members.
 */
namespace DetectorThinClient.Reports
{
    public static class Alarms
    {
    }
}

namespace DetectorThinClient
{
    // Variable.VarRole from the model XML (0..3, 1 when out of range); role 0 variables are left out of the chart lists
    public enum varRole_Enum
    {
        Disable = 0,
        Enable = 1
    }
}

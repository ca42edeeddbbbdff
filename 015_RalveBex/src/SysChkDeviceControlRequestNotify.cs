namespace RalveBex
{
    /// <summary>
    /// システムチェックから外部機器への制御要求
    /// The standard sample injection step requests the LC pump stop.
    /// </summary>
    public enum SysChkDeviceControlRequestNotify
    {
        None = 0,

        StartStandardSampleInjection = 1,
        LCPumpStop = StartStandardSampleInjection,
    }
}

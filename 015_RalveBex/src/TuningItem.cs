namespace RalveBex
{
    /// <summary>
    /// オートチューニングの項目
    /// The factory, the initial adjustment and the system check name the same three items
    /// differently.
    /// </summary>
    public enum TuningItem
    {
        Sensitivity = 0,
        SensorAdjust = Sensitivity,

        Resolution = 1,
        ResolutionAdjust = Resolution,

        MzCorrect = 2,
        Mzcalibration = MzCorrect,
        Misalignment = MzCorrect,
    }
}

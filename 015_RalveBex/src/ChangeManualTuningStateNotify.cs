namespace RalveBex
{
    /// <summary>
    /// マニュアルチューニング状態の変更通知
    /// InstrumentCommonFunctions sends NONE/BASELEVEL/STOP; the engine reads them as
    /// None, Request/StartManualTuning and Finish/Complete.
    /// </summary>
    public enum ChangeManualTuningStateNotify
    {
        None = 0,
        NONE = None,

        // マニュアルチューニング開始
        Request = 1,
        StartManualTuning = Request,
        BASELEVEL = Request,

        // マニュアルチューニング終了
        Finish = 2,
        Complete = Finish,
        STOP = Finish,

        Cancel = 3,
        StartMultiInjectProcess = 4,
    }
}

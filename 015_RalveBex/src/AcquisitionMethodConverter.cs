/*
 * Builds the device acquisition parameter from a method stream. Only events of type Acquisition
 * are kept, sorted by EventNo, and each becomes one EventParameter carrying its m/z range, scan
 * speed and time window. No other field of the result is set here.
 */
using System.Linq;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 分析メソッドから装置の取込パラメータを作る
    /// </summary>
    public static class AcquisitionMethodConverter
    {
        /// <summary>
        /// メソッドの取込イベント (Method.EventType.Acquisition) を、イベント番号順に装置のイベントパラメータにする。
        /// 電圧テーブル・アナログ出力・安定待ち時間は別のコマンドで装置に送るため、ここでは使わない。
        /// </summary>
        public static AcquisitionParameter ConvertToDeviceAcquisitionParameters(MethodStream methodStream, VoltageTable tablePositive, VoltageTable tableNegative, bool isAnalogOutUse, int settlingTimeMsec)
        {
            var parameter = new AcquisitionParameter();
            // Any polarity other than Positive selects the negative voltage table. OrderBy is
            // stable, so events with equal EventNo keep their list order, and a method with no
            // acquisition events yields an empty list.
            parameter.EventParameterList.Add(methodStream.Method.EventList
                .Where(x => x.EventType == (int)Method.EventType.Acquisition)
                .OrderBy(x => x.EventNo)
                .Select(x => new AcquisitionParameter.Types.EventParameter
                {
                    EventNo = x.EventNo,
                    VoltageTableNumber = x.Polarity == Polarity.Positive ? VoltageTableNumber.POSITIVE : VoltageTableNumber.NEGATIVE,
                    StartMz10Mu = x.StartMz10Mu,
                    EndMz10Mu = x.EndMz10Mu,
                    ScanSpeed = x.ScanSpeed,
                    StartTimeMsec = x.StartTimeMsec,
                    EndTimeMsec = x.EndTimeMsec,
                }));
            return parameter;
        }
    }
}

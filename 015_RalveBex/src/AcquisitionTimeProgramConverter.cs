/*
 * Copies every item of the method time program into a new device time program, sorted by TimeMsec
 * with a stable sort, carrying Parameter over unchanged and casting Value to float.
 */
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// メソッドのタイムプログラムを装置のタイムプログラムにする
    /// </summary>
    public static class AcquisitionTimeProgramConverter
    {
        /// <summary>
        /// 時刻順 (同じ時刻は記述順) の装置タイムプログラム。チューニングの値は使わない。
        /// </summary>
        public static TimeProgram ConvertToDeviceTimeProgram(MethodTimeProgram timeProgram, TuningParameter tuning)
        {
            var deviceTimeProgram = new TimeProgram();
            deviceTimeProgram.ItemList.Add(timeProgram.Item
                .OrderBy(x => x.TimeMsec)
                .Select(x => new TimeProgram.Types.Item { TimeMsec = x.TimeMsec, Parameter = x.Parameter, Value = (float)x.Value }));
            return deviceTimeProgram;
        }
    }
}

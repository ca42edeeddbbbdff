/*
 * Lets one voltage be switched to a constant value: the entry with the given id is found or
 * created, then marked constant with the given voltage.
 */
using System.Linq;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 取込電圧テーブル
    /// </summary>
    public partial class MS_VoltageTable
    {
        /// <summary>
        /// 電圧を定数として使うよう設定する。その電圧が無ければ追加する。
        /// </summary>
        public void SetConstVoltage(CoMSVoltageID id, float voltageV)
        {
            var entry = VoltageMzScanOrConstList.FirstOrDefault(x => x.Id == id);
            if (entry == null)
            {
                entry = new MzScanOrConstVoltage { Id = id, VoltageDependedMz = new VoltageTable_Depended_Mz() };
                VoltageMzScanOrConstList.Add(entry);
                // The count is refreshed only when an entry is added, keeping it equal to the list
                // length.
                ArraySizeConstOrDependentMz = (uint)VoltageMzScanOrConstList.Count;
            }
            entry.ScanOrConstUse = MzScanOrConst.Const;
            entry.ConstVoltageV = voltageV;
        }
    }
}

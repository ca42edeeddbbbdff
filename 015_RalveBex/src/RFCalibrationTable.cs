/*
 * Looks up and edits per-scan-speed entries of a calibration table whose scan speed list,
 * resolution tables and RF tables are parallel lists. The position of a scan speed in
 * ScanSpeedupersList indexes the other two. Resolution reads and writes go through FindResolution,
 * which throws when either the speed or the m/z has no entry.
 */
using System;
using System.Linq;

namespace RalveBex
{
    /// <summary>
    /// 分解能・RF 校正テーブル (スキャンスピードごとに ResolutionTableUnitList と RfTableList を 1 つずつ持つ)
    /// </summary>
    public partial class RFCalibrationTable
    {
        /// <summary>
        /// スキャンスピードの位置 (無ければ -1)
        /// </summary>
        public int GetScanSpeedIndex(uint scanSpeed)
        {
            // IndexOf returns the first match, so a repeated speed resolves to its first position.
            return ScanSpeedupersList.IndexOf(scanSpeed);
        }

        /// <summary>
        /// 有効なスキャンスピードの数 (先頭から 0 でない値が続く数)
        /// </summary>
        public int GetEffectiveScanSpeedCount()
        {
            // Counting stops at the first zero, e.g. {125, 250, 0, 500} gives 2.
            return ScanSpeedupersList.TakeWhile(x => x != 0).Count();
        }

        /// <summary>
        /// スキャンスピードの RF テーブル (コピーではなくテーブルそのもの。無ければ null)
        /// </summary>
        public RFVoltageTable GetRFVoltageTableRef(uint scanSpeed)
        {
            int index = GetScanSpeedIndex(scanSpeed);
            // A speed that is absent or has no RF table at its position returns null instead of
            // throwing.
            return (0 <= index && index < RfTableList.Count) ? RfTableList[index] : null;
        }

        /// <summary>
        /// スキャンスピードと m/z の分解能 DA 値
        /// </summary>
        public uint GetResolutionDA(uint scanSpeedup, uint mz10mu)
        {
            var (table, mzIndex) = FindResolution(scanSpeedup, mz10mu);
            return table.ResolutionList[mzIndex];
        }

        public void SetResolutionDA(uint scanSpeedup, uint mz10mu, uint rda)
        {
            var (table, mzIndex) = FindResolution(scanSpeedup, mz10mu);
            // The value is written into the table held by this object, so the change is seen
            // through every reference to that table.
            table.ResolutionList[mzIndex] = rda;
        }

        private (RalveBex.Device.ResolutionVoltageTable, int) FindResolution(uint scanSpeedup, uint mz10mu)
        {
            int speedIndex = GetScanSpeedIndex(scanSpeedup);
            if (speedIndex < 0 || ResolutionTableUnitList.Count <= speedIndex)
            {
                throw new ArgumentOutOfRangeException(nameof(scanSpeedup), $"No resolution table for scan speed {scanSpeedup}.");
            }
            var table = ResolutionTableUnitList[speedIndex];
            // The m/z must match a list entry exactly in 10mu, e.g. 25615, and the resolution list
            // must be long enough for that position.
            int mzIndex = table.Mz10MuList.IndexOf(mz10mu);
            if (mzIndex < 0 || table.ResolutionList.Count <= mzIndex)
            {
                throw new ArgumentOutOfRangeException(nameof(mz10mu), $"No resolution for m/z {mz10mu} (10mu) at scan speed {scanSpeedup}.");
            }
            return (table, mzIndex);
        }
    }
}

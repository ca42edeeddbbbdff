/*
 * Runs the peak-monitor part of the system check, either before tuning or after it depending on
 * the constructor flag, and stores a timestamped result set. Execute first asks IsExecute whether
 * this run applies, then takes wide and narrow peak-monitor measurements in positive mode and then
 * in negative mode. Each narrow measurement is repeated until every judged peak meets the
 * configured mass-shift, width and intensity criteria, or until the attempt limit is reached. In
 * positive mode each attempt first scans a bias voltage and sets both bias entries to the
 * strongest step. The tuned first peak is then swapped into a measurement taken with the
 * initialized table. Convert turns the raw wrapper data into protobuf result sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Reactive.Bindings;
using RalveBex;
using RalveBex.Device;

namespace RalveBex
{
    /// <summary>
    /// 前チューニング及び後チューニング MS CHECK 処理、SYS CHECK 処理
    /// </summary>
    internal class SystemCheckCommandMsCheck : SystemCheckCommandBase, ISystemCheckCommand
    {
        /// <summary>
        /// 前チューニングかどうか
        /// </summary>
        private bool _isBeforeTuning { get; set; }
        /// <summary>
        /// m/z 一致判定のマージン値
        /// </summary>
        private readonly uint MZ_COMPARE_MARGIN_10MU = 200;
        /// <summary>
        /// DL Scan開始値
        /// </summary>
        private readonly float DL_START_V = 40.0F;
        /// <summary>
        /// DL Scan終了値
        /// </summary>
        private readonly float DL_END_V = 100.0F;
        /// <summary>
        /// DL Scanステップ値
        /// </summary>
        private readonly float DL_STEP_V = 5.0F;
        /// <summary>
        /// DL Scan時のスキャンスピード
        /// </summary>
        private readonly uint SCAN_SPEED = 15;
        /// <summary>
        /// InSourceCID バイアス
        /// </summary>
        private float InSourceCID_DLQABias = 60.0F;
        /// <summary>
        /// MSCheck 最大試行回数
        /// </summary>
        private readonly int MAX_ATTEMPT_COUNT = 20;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="prop">プロパティ群</param>
        /// <param name="isBeforeTuning">前チューニングかどうか</param>
        public SystemCheckCommandMsCheck(SystemCheckCommandProperties prop, bool isBeforeTuning) : base(prop)
        {
            // The flag decides both the skip rule in IsExecute and whether Execute fills the
            // before-tuning or the after-tuning result slot.
            _isBeforeTuning = isBeforeTuning;
        }

        /// <summary>
        /// 処理を実行する。
        /// </summary>
        /// <returns>実行結果</returns>
        public ErrorCodeDefinition.ErrorCode Execute()
        {
            // A skipped run still reports SUCCEED, so the engine moves on to the next command and
            // the matching result slot keeps whatever it held.
            if (!IsExecute())
            {
                return ErrorCodeDefinition.ErrorCode.SUCCEED;
            }
            SystemCheckPeakMonitorResultSet setPeakMonitorResult = new SystemCheckPeakMonitorResultSet();
            // The result timestamp is taken in UTC and only year to second are copied, so
            // sub-second time is dropped.
            DateTime dt = DateTime.Now.ToUniversalTime();
            setPeakMonitorResult.DateTimeUtc = new DateTimeFW();
            setPeakMonitorResult.DateTimeUtc.Year = dt.Year;
            setPeakMonitorResult.DateTimeUtc.Month = dt.Month;
            setPeakMonitorResult.DateTimeUtc.Day = dt.Day;
            setPeakMonitorResult.DateTimeUtc.Hour = dt.Hour;
            setPeakMonitorResult.DateTimeUtc.Minute = dt.Minute;
            setPeakMonitorResult.DateTimeUtc.Second = dt.Second;
            // Measurements run in this fixed order: wide positive, narrow positive, wide negative,
            // narrow negative. The narrow lists hold one data set per configured scan speed.
            setPeakMonitorResult.WidePositive = ExecutePeakMonitorWide(true);
            setPeakMonitorResult.NarrowPositive.AddRange(ExecutePeakMonitorNarrow(true));
            setPeakMonitorResult.WideNegative = ExecutePeakMonitorWide(false);
            setPeakMonitorResult.NarrowNegative.AddRange(ExecutePeakMonitorNarrow(false));

            if (_isBeforeTuning)
            {
                Prop.Result.Measured.PeakMonitorResultBeforeTuning = setPeakMonitorResult;
            }
            else
            {
                Prop.Result.Measured.PeakMonitorResultAfterTuning = setPeakMonitorResult;
            }
            // The base level is copied from the instrument helper after all four measurements,
            // whichever tuning slot was filled.
            Prop.Result.Measured.BaseLevel = Prop.Inst.BaseLevel;
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// 予想実行時間を取得する（ミリ秒）
        /// </summary>
        /// <returns>実行時間(ミリ秒)</returns>
        public uint GetEstimatedTime()
        {
            // This fixed estimate is summed with the other commands' estimates by
            // SystemCheckTimeCalculator, whether or not IsExecute later skips the run.
            return 70000; // 70sec
        }

        /// <summary>
        /// 前チューニング MS CHECK であるかどうか
        /// </summary>
        /// <returns>前チューニング MS CHECK であるかどうか</returns>
        private bool IsExecute()
        {
            // Before tuning, the check is skipped only when auto tuning is disabled. After tuning,
            // it runs only when the tuning step reported Succeeded, so a failed or skipped tuning
            // leaves no after-tuning peak data.
            if (_isBeforeTuning)
            {
                if (Prop.Condition.AutoTuningExec == AutoTuningExecution.Disable)
                {
                    return false;
                }
            }
            else
            {
                if (Prop.Result.TuningExecutionResult != TuningExecutionResult.Succeeded)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// PM Wide 測定を行う
        /// </summary>
        /// <param name="isPositive">正モードならtrue、負モードならfalse</param>
        /// <returns>測定結果</returns>
        private PeakMonitorDataSet ExecutePeakMonitorWide(bool isPositive)
        {
            // The wide scan speed and mass range come from the result's PeakMonitorWideConditions.
            // The start and end masses are converted with MzConverter.From10000uTo10Mu before
            // SetWideCondition receives them.
            PeakMonitorCondition pmCondition = new PeakMonitorCondition();
            pmCondition.SetWideCondition(isPositive,
                Prop.Result.Conditions.PeakMonitorWideConditions.ScanSpeedUSec,
                MzConverter.From10000uTo10Mu(Prop.Result.Conditions.PeakMonitorWideConditions.StartMass00001U),
                MzConverter.From10000uTo10Mu(Prop.Result.Conditions.PeakMonitorWideConditions.EndMass00001U));

            PeakMonitorDataWrapper wrapped;
            // The status code from DoPeakMonitor goes through the base class CheckError before the
            // output data is converted.
            CheckError(Prop.Inst.DoPeakMonitor(pmCondition, Prop.ChangeManualTuningStateNotifyStatus, out wrapped, Prop.CancelToken, false, true));
            return Convert(wrapped);
        }

        /// <summary>
        /// PM Narrow 測定を行う
        /// </summary>
        /// <param name="isPositive">正モードならtrue、負モードならfalse</param>
        /// <returns>測定結果</returns>
        private IEnumerable<PeakMonitorDataSet> ExecutePeakMonitorNarrow(bool isPositive)
        {
            List<PeakMonitorDataSet> list = new List<PeakMonitorDataSet>();
            // The configured target m/z list for the chosen polarity is mapped lazily through
            // MzConverter.From10000uTo10Mu. The same sequence is passed to every
            // SetNarrowCondition call below.
            IEnumerable<uint> m10buList = (isPositive ? Prop.Result.Conditions.PeakMonitorNarrowConditions.PositiveMz00001U : Prop.Result.Conditions.PeakMonitorNarrowConditions.NegativeMz00001U).Select(x => MzConverter.From10000uTo10Mu(x));
            // retryCount counts attempts. retry is set by the first failed check in the current
            // attempt.
            int retryCount = 0;
            bool retry = false;

            // Each configured narrow scan speed adds one converted data set to the returned list,
            // in the same order.
            foreach (var scanUsec in Prop.Result.Conditions.PeakMonitorNarrowConditions.ScanSpeedUSec)
            {
                PeakMonitorDataWrapper wrapped, wrapped2;

                PeakMonitorCondition pmCondition = new PeakMonitorCondition();
                do
                {
                    retry = false;
                    /*--------------------------------------
                     * 正の場合は以下の手順で取得する
                     * ① 890.5mz と 1681mz の電圧を 130V、InSourceCID_DLQA をバイアス値に設定
                     * ② DLQA を Scan して最大強度を持つ電圧値を決め、InSourceCID_DLQA に設定
                     * ③ 上の設定値で Peak Monitor Narrow 正 を取得
                     * ④ 電圧テーブルを初期化して Peak Monitor Narrow 正 を再取得
                     * ⑤ ④ の 1 個目のデータを ③ のデータで置き換えて格納
                     *-------------------------------------*/
                    if (isPositive)
                    {
                        // Each positive attempt starts from the positive table returned by
                        // InitializeVoltageTable, cloned before it is edited.
                        var tableCpy = Prop.Inst.InitializeVoltageTable(false).Item2.TablePositive.Clone();
                        // Step ① of the block above: the per-m/z DLQraPoleBias points matching the
                        // two given masses are set to 130 V. Points are matched within
                        // MZ_COMPARE_MARGIN_10MU by IsEqualMz, and a mass with no matching point
                        // leaves the table unchanged.
                        SetVoltageTableValue(tableCpy, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(890500), 130.0F);
                        SetVoltageTableValue(tableCpy, CoMSVoltageID.DLQraPoleBias, MzConverter.From10000uTo10Mu(1681000), 130.0F);

                        // DLQBias and QArrayBias both start at InSourceCID_DLQABias, and the table
                        // is sent before the scan. That value is 60 V on first use and the last
                        // scan peak afterwards.
                        SetVoltageTableValue(tableCpy, CoMSVoltageID.DLQBias, InSourceCID_DLQABias);
                        SetVoltageTableValue(tableCpy, CoMSVoltageID.QArrayBias, InSourceCID_DLQABias);
                        Prop.Inst.SetAcquisitionVoltageTable(true, tableCpy);

                        SetVoltageTableValue(tableCpy, CoMSVoltageID.QArrayBias, DL_START_V);

                        // Scans DLQBias from DL_START_V to DL_END_V in DL_STEP_V steps at
                        // SCAN_SPEED, with QArrayBias passed in the voltage ID array. The per-step
                        // intensities come back in result.Item2.DataList.
                        var result = Prop.Inst.DoScanMeasurement(Prop.CancelToken, Prop.ChangeManualTuningStateNotifyStatus, SCAN_SPEED,
                                CoMSVoltageID.DLQBias, true, DL_START_V, DL_END_V, DL_STEP_V, MzConverter.From10000uTo10Mu(450500),
                                new CoMSVoltageID[] { CoMSVoltageID.QArrayBias });

                        // The peak voltage is kept in the field, so later attempts, later scan
                        // speeds and later Execute calls on this object start from it. For
                        // example, a peak at the third step gives 40 + 5 × 2 = 50 V.
                        InSourceCID_DLQABias = GetPeakVoltage(result.Item2.DataList, DL_START_V, DL_STEP_V);

                        SetVoltageTableValue(tableCpy, CoMSVoltageID.DLQBias, InSourceCID_DLQABias);
                        SetVoltageTableValue(tableCpy, CoMSVoltageID.QArrayBias, InSourceCID_DLQABias);

                        Prop.Inst.SetAcquisitionVoltageTable(true, tableCpy);

                        // Step ③: the first measurement uses the tuned bias table. Only its first
                        // data entry is used later, through pmd.
                        pmCondition.SetNarrowCondition(isPositive, scanUsec, m10buList);
                        CheckError(Prop.Inst.DoPeakMonitor(pmCondition, Prop.ChangeManualTuningStateNotifyStatus, out wrapped, Prop.CancelToken, false, true));
                        CheckAbort();

                        var pmd = wrapped;
                        // Step ④: the table is reinitialized and sent again, so the second narrow
                        // measurement runs on the initialized positive table rather than the tuned
                        // one.
                        tableCpy = Prop.Inst.InitializeVoltageTable(false).Item2.TablePositive.Clone();
                        Prop.Inst.SetAcquisitionVoltageTable(true, tableCpy);

                        pmCondition = new PeakMonitorCondition();
                        pmCondition.SetNarrowCondition(isPositive, scanUsec, m10buList);
                        CheckError(Prop.Inst.DoPeakMonitor(pmCondition, Prop.ChangeManualTuningStateNotifyStatus, out wrapped, Prop.CancelToken, false, true));
                        CheckAbort();
                        wrapped2 = wrapped;
                        // Step ⑤: the first entry of the second measurement is replaced by the
                        // first entry of the tuned measurement, and the other entries stay from
                        // the second measurement. Both wrappers must hold at least one entry.
                        wrapped2.Data[0] = pmd.Data[0];
                    }
                    else
                    {
                        // Negative mode has no bias scan: each attempt is one measurement with the
                        // current acquisition table.
                        pmCondition.SetNarrowCondition(isPositive, scanUsec, m10buList);
                        CheckError(Prop.Inst.DoPeakMonitor(pmCondition, Prop.ChangeManualTuningStateNotifyStatus, out wrapped, Prop.CancelToken, false, true));
                        CheckAbort();
                        wrapped2 = wrapped;
                    }

                    // Entries are judged in order, and the first failing check sets retry and
                    // stops judging this attempt.
                    foreach (var item in wrapped2.Data.Select((Value, Index) => new { Value, Index }))
                    {
                        // In negative mode only indexes 0 and 1 are judged.
                        if (!isPositive && item.Index == 2)
                        {
                            break;
                        }

                        uint centerMz10, chkCenterMz10 = 0;
                        double chkFullwidth = 0L;
                        uint chkIntensity = 0;

                        // centerMz10 is the entry's center m/z in MzConverter.To10000u units. It
                        // selects the low-mass or high-mass criteria and the intensity target
                        // below.
                        centerMz10 = MzConverter.To10000u(item.Value.CenterMz_u);

                        // With no centroids, the shift becomes the absolute center m/z and the
                        // width becomes 0, so the width test below always asks for a retry for
                        // such an entry.
                        if (item.Value.CentroidIntensityList.Count == 0)
                        {
                            chkCenterMz10 = MzConverter.To10000u((Math.Round(Math.Abs((0.0) - (item.Value.CenterMz_u)) * 100) / 100)); // 値の丸め処理
                            chkFullwidth = 0.0;
                            chkIntensity = 0;
                        }
                        else
                        {
                            /*-------------------------------------------------------------
                             *  最大ピークの 66% を超える強度を持つ最初のセントロイド値を使用する
                             *--------------------------------------------------------------*/
                            int cntToUse = 0;
                            // Threshold example: a max peak-top intensity of 1000 gives 660, so
                            // for centroid intensities 100, 700, 900 the entry at index 1 is used.
                            // The test is strict and uses the threshold truncated by the uint
                            // cast.
                            double intensity66Per = (double)item.Value.MaxPeakTopCentroid.Item2 * 0.66;
                            // If no centroid exceeds the threshold, cntToUse stays 0 and the first
                            // centroid is used.
                            for (int i = 0; i < item.Value.CentroidIntensityList.Count; i++)
                            {
                                if (item.Value.CentroidIntensityList[i] > (uint)intensity66Per)
                                {
                                    cntToUse = i;
                                    break;
                                }
                            }
                            uint chckCenterMz = MzConverter.To10000u(item.Value.CentroidMzList_u[cntToUse]);
                            // The shift is the absolute distance between the chosen centroid and
                            // the center, rounded to two decimals before unit conversion. For
                            // example, 0.034 becomes 0.03.
                            chkCenterMz10 = MzConverter.To10000u((Math.Round(Math.Abs((item.Value.CentroidMzList_u[cntToUse]) - (item.Value.CenterMz_u)) * 100) / 100)); // 値の丸め処理
                            // The full width at half maximum of the same centroid index is rounded
                            // to two decimals, so a width of 0.004 rounds to 0 and counts as a
                            // failure.
                            chkFullwidth = Math.Round(item.Value.FullWidthAtHalfMaximum[cntToUse].fullWidth * 100) / 100;
                            chkIntensity = item.Value.CentroidIntensityList[cntToUse];
                        }

                        // A zero width always forces a retry, and it is tested before any of the
                        // optional checks.
                        if (0.0 == chkFullwidth)
                        {
                            retry = true;
                            break;
                        }

                        // Each of the three optional checks is enabled by a flag in the result's
                        // Settings and compares against values from SystemCheckInformation.
                        if (Prop.Result.Conditions.Settings.IsMassAxisMisalignment)
                        {
                            // Masses below this bound use MsShiftLowCriteria10Mu and the rest use
                            // MsShiftHighCriteria10Mu. Both are converted with From10muTo100uu
                            // before they are compared with the shift.
                            if (16031500 > centerMz10) // 1603.15 未満
                            {
                                if (chkCenterMz10 > MzConverter.From10muTo100uu(Prop.Result.Conditions.Config.SystemCheckInformation.MsShiftLowCriteria10Mu))
                                {
                                    retry = true;
                                    break;
                                }
                            }
                            else
                            {
                                if (chkCenterMz10 > MzConverter.From10muTo100uu(Prop.Result.Conditions.Config.SystemCheckInformation.MsShiftHighCriteria10Mu))
                                {
                                    retry = true;
                                    break;
                                }
                            }
                        }
                        // Resolution is judged only for masses below the same bound, so higher
                        // masses never fail this check.
                        if (Prop.Result.Conditions.Settings.IsResolution)
                        {
                            if (16031500 > centerMz10) // 1603.15 未満
                            {
                                // The width must lie within 0.7 ± ResolutionCriteria. With a
                                // criterion of 0.1, widths of 0.65 and 0.75 pass and 0.85 fails.
                                if (chkFullwidth < 0.7F - Prop.Result.Conditions.Config.SystemCheckInformation.ResolutionCriteria
                                    || chkFullwidth > 0.7F + Prop.Result.Conditions.Config.SystemCheckInformation.ResolutionCriteria)
                                {
                                    retry = true;
                                    break;
                                }
                            }
                        }
                        // Intensity is judged only in positive mode, and only for an entry whose
                        // converted center equals this value exactly.
                        if (Prop.Result.Conditions.Settings.IsStrength)
                        {
                            if (isPositive)
                            {
                                if (5643500 == centerMz10)
                                {
                                    if (chkIntensity < Prop.Result.Conditions.Config.SystemCheckInformation.IntensityCriteria)
                                    {
                                        retry = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The loop ends when an attempt passes every check, or once retryCount exceeds
                    // MAX_ATTEMPT_COUNT.
                    retryCount += 1;
                } while (retryCount <= MAX_ATTEMPT_COUNT && retry != false);
                // The last attempt's data is stored whether or not it passed.
                list.Add(Convert(wrapped2));
            }

            return list;
        }

        /// <summary>
        /// PeakMonitorDataWrapper を PeakMonitorDataSet に変換する
        /// </summary>
        /// <param name="wrapper">PeakMonitorDataWrapper</param>
        /// <returns>PeakMonitorDataSet</returns>
        private PeakMonitorDataSet Convert(PeakMonitorDataWrapper wrapper)
        {
            // Entries rejected by SystemCheckResult.IsValid are dropped before numbering, so
            // EventNo counts from 1 over the kept entries only. For example, valid, invalid, valid
            // gives events 1 and 2.
            PeakMonitorDataSet set = new PeakMonitorDataSet();
            // Each kept entry is serialized with GetByteString and parsed back into a
            // PeakMonitorData message.
            set.EventList.AddRange(wrapper.Data.Where(x => SystemCheckResult.IsValid(x)).Select((x, i) => new PeakMonitorEventData()
            {
                EventHeader = new PeakMonitorEventDataHeader()
                {
                    EventNo = (uint)i + 1
                },
                Data = PeakMonitorData.Parser.ParseFrom(x.GetByteString())
            }));
            // The header's EventNo holds the number of kept events, which is 0 when none are
            // valid.
            set.Header = new PeakMonitorDataHeader();
            set.Header.EventNo = (uint)set.EventList.Count;

            return set;
        }

        /// <summary>
        /// 安定化ステップの指定電圧テーブルの取得
        /// </summary>
        /// <param name="table">電圧テーブルセット</param>
        /// <param name="voltageId">電圧ID</param>
        /// <returns>安定化ステップの指定電圧テーブル</returns>
        private MzScanOrConstVoltage GetStdTable(VoltageTable table, CoMSVoltageID voltageId)
        {
            // Returns the first entry with the given voltage ID, or null when the table has none.
            // Both callers use the result without a null check, so the ID must be present.
            return table.MsVoltageTable.VoltageMzScanOrConstList.FirstOrDefault(x => x.Id == voltageId);
        }

        /// <summary>
        /// m/z 10μが等しいかどうか判定する
        /// </summary>
        /// <param name="mz10mu1">判定対象の m/z 10mu</param>
        /// <param name="mz10mu2">判定対象の m/z 10mu</param>
        /// <returns>等しい: true, 以外: false</returns>
        private bool IsEqualMz(uint mz10mu1, uint mz10mu2)
        {
            // Accepts mz10mu1 within ±MZ_COMPARE_MARGIN_10MU of mz10mu2, inclusive. For mz10mu2 =
            // 100000 the accepted range is 99800 to 100200.
            return ((mz10mu2 - MZ_COMPARE_MARGIN_10MU <= mz10mu1) && (mz10mu1 <= mz10mu2 + MZ_COMPARE_MARGIN_10MU));
        }

        /// <summary>
        /// 全 m/z 固定電圧設定値変更
        /// </summary>
        /// <param name="table">変更前の電圧テーブルセット</param>
        /// <param name="voltageId">変更する電圧への分解能情報ID</param>
        /// <param name="valueV">設定する固定電圧値（V）</param>
        private void SetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, float valueV)
        {
            // Sets the constant voltage and every per-m/z voltage of the entry to the same value,
            // so the voltage no longer varies with m/z.
            MzScanOrConstVoltage mzScanOrCV = GetStdTable(table, voltageId);
            mzScanOrCV.ConstVoltageV = valueV;
            for (uint i = 0; i < mzScanOrCV.VoltageDependedMz.ArraySize; i++)
            {
                mzScanOrCV.VoltageDependedMz.VoltageVList[(int)i].FloatType = valueV;
            }
        }

        /// <summary>
        /// 指定 m/z 固定電圧設定値変更
        /// </summary>
        /// <param name="table">変更前の電圧テーブルセット</param>
        /// <param name="voltageId">変更する電圧への分解能情報ID</param>
        /// <param name="mz10mu">設定する m/z</param>
        /// <param name="valueV">設定する固定電圧値（V）</param>
        private void SetVoltageTableValue(VoltageTable table, CoMSVoltageID voltageId, uint mz10mu, float valueV)
        {

            // Only the first per-m/z point matching within the margin is changed, and the constant
            // voltage is left as it is. With no match the table is unchanged.
            MzScanOrConstVoltage mzScanOrCV = GetStdTable(table, voltageId);

            for (uint i = 0; i < mzScanOrCV.VoltageDependedMz.ArraySize; i++)
            {
                if (IsEqualMz(mzScanOrCV.VoltageDependedMz.Mz10MuList[(int)i], mz10mu))
                {
                    mzScanOrCV.VoltageDependedMz.VoltageVList[(int)i].FloatType = valueV;
                    return;
                }
            }

        }

        /// <summary>
        /// DL Scan の結果から、ピーク値の DLQA 設定値を返す
        /// </summary>
        /// <param name="intensities">各電圧ステップの強度</param>
        /// <param name="startV">Scan開始電圧（V）</param>
        /// <param name="stepV">Scanステップ電圧（V）</param>
        /// <returns>ピーク値の電圧（V）</returns>
        private float GetPeakVoltage(RepeatedField<uint> intensities, float startV, float stepV)
        {
            // Collects every index holding the highest intensity and returns the voltage of the
            // middle one.
            uint maxIntensity = 0;
            List<int> index = new List<int>();
            for (int i = 0; i < intensities.Count; i++)
            {
                // Because maxIntensity starts at 0, zero intensities count as ties, so an all-zero
                // scan still returns a voltage.
                if (intensities[i] > maxIntensity)
                {
                    index.Clear();
                    index.Add(i);
                    maxIntensity = intensities[i];
                }
                else if (intensities[i] == maxIntensity)
                {
                    index.Add(i);
                }
            }

            // Only an empty intensity list returns 0 V.
            if (!index.Any())
            {
                return 0.0f;
            }
            // Example: intensities 3, 8, 8, 8, 2 give indexes 1, 2, 3, and Count / 2 = 1 picks
            // index 2, so the result is 40 + 5 × 2 = 50 V. Thirteen zeros give index 6, which is
            // 70 V.
            return ((float)startV) + (stepV * ((float)index[index.Count / 2]));
        }
    }
}

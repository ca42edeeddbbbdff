/*
 * Converts the positive and negative voltage tables to and from a delimited text layout, and
 * applies text-form parameters taken from a method. DownloadATParameter fetches both current
 * tables and the tuning condition. It has ParseVoltageTableFromString rewrite the tables in place
 * from the method's Posi and Nega strings, then sets and saves the tables and the tuning
 * condition, in that order. SaveVoltageTableToFile goes the other way: GetStringVoltageTable
 * formats each table into Resolution, Voltage and Calibration sections, which is the section
 * layout the parser reads. Both public methods hold _syncObject for their whole body.
 */
using System;
using RalveBex.Device;
using Google.Protobuf.Collections;
using RalveBex.Debugger;
using System.IO;
using System.Linq;
using RalveBex.Parameter;

namespace RalveBex
{
    public partial class CommunicationEngine : IDisposable
    {
        /// <summary>
        /// Rewrites tablePosi and tableNega in place from two text blocks and returns them with
        /// true. Any parse error, missing section or index overrun is caught and yields (false,
        /// null, null). The passed objects are changed as parsing proceeds, so a failure partway
        /// leaves them partly rewritten even though nulls are returned. Scan speeds and voltage
        /// item IDs are read from the positive text only and reused for the negative side, whose
        /// rows are matched by position.
        /// </summary>
        private static (bool, VoltageTable, VoltageTable) ParseVoltageTableFromString(VoltageTable tablePosi, VoltageTable tableNega, string paramPosi, string paramNega, DateTimeFW date)
        {
            try
            {
                // Each section runs from its keyword to the next keyword, so the keywords must
                // appear in the order Resolution, Voltage, Calibration. A missing keyword gives
                // -1, and a wrong order gives a negative length; either makes Substring throw and
                // ends in the catch.
                int posiResIndex = paramPosi.IndexOf("Resolution");
                int posiVolIndex = paramPosi.IndexOf("Voltage");
                int posiCalIndex = paramPosi.IndexOf("Calibration");
                int negaResIndex = paramNega.IndexOf("Resolution");
                int negaVolIndex = paramNega.IndexOf("Voltage");
                int negaCalIndex = paramNega.IndexOf("Calibration");

                var strPosiRes = paramPosi.Substring(posiResIndex, posiVolIndex - posiResIndex);
                var strPosiVol = paramPosi.Substring(posiVolIndex, posiCalIndex - posiVolIndex);
                // The Calibration section takes the rest of the string.
                var strPosiCal = paramPosi.Substring(posiCalIndex, paramPosi.Count() - posiCalIndex);
                var strNegaRes = paramNega.Substring(negaResIndex, negaVolIndex - negaResIndex);
                var strNegaVol = paramNega.Substring(negaVolIndex, negaCalIndex - negaVolIndex);
                var strNegaCal = paramNega.Substring(negaCalIndex, paramNega.Count() - negaCalIndex);

                // These are the live lists inside the tables, so the clearing and adding below
                // change the caller's objects directly.
                RepeatedField<ResolutionVoltageTable> resTablePosi = tablePosi.MsVoltageTable.CalibrationTable.ResolutionTableUnitList;
                RepeatedField<MzScanOrConstVoltage> volTablePosi = tablePosi.MsVoltageTable.VoltageMzScanOrConstList;
                RepeatedField<RFVoltageTable> calibTablePosi = tablePosi.MsVoltageTable.CalibrationTable.RfTableList;
                RepeatedField<ResolutionVoltageTable> resTableNega = tableNega.MsVoltageTable.CalibrationTable.ResolutionTableUnitList;
                RepeatedField<MzScanOrConstVoltage> volTableNega = tableNega.MsVoltageTable.VoltageMzScanOrConstList;
                RepeatedField<RFVoltageTable> calibTableNega = tableNega.MsVoltageTable.CalibrationTable.RfTableList;

                // Row 0 of each parsed section is read as the header holding the m/z values and
                // later rows as data; every index below relies on this.
                var arrayResPosi = Get2DArray(strPosiRes);
                var arrayVolPosi = Get2DArray(strPosiVol);
                var arrayCalPosi = Get2DArray(strPosiCal);
                var arrayResNega = Get2DArray(strNegaRes);
                var arrayVolNega = Get2DArray(strNegaVol);
                var arrayCalNega = Get2DArray(strNegaCal);

                // Calibration rows are paired with resolution rows by index in the loop below, so
                // the row counts must match per polarity. A mismatch fails before anything is
                // cleared.
                if (arrayCalPosi.Count != arrayResPosi.Count) return (false, null, null);
                if (arrayCalNega.Count != arrayResNega.Count) return (false, null, null);

                // Resolution
                // Resolution = ScanSpeed
                var scanSpeedList = arrayResPosi.Skip(1).Select(x => int.Parse(x[0])).ToList();
                // The first cell of each positive resolution data row is the scan speed. The same
                // list is written to both polarities and sets how many data rows are read from
                // every section.
                tablePosi.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Clear();
                scanSpeedList.ForEach(x => tablePosi.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Add((uint)x));
                tableNega.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Clear();
                scanSpeedList.ForEach(x => tableNega.MsVoltageTable.CalibrationTable.ScanSpeedupersList.Add((uint)x));

                // Mz
                var mzList = arrayResPosi[0].Skip(2).ToList();      // Posi only
                // Resolution headers carry ScanSpeed and Unit before the m/z cells, hence Skip(2);
                // calibration headers carry only ScanSpeed, hence Skip(1).
                var mzListRes = arrayResNega[0].Skip(2).ToList();
                var mzListVol = arrayCalPosi[0].Skip(1).ToList();
                var mzListVolNega = arrayCalNega[0].Skip(1).ToList();
                resTablePosi.Clear();
                resTableNega.Clear();
                calibTablePosi.Clear();
                calibTableNega.Clear();

                // Resolution
                // Resolution = ScanSpeed
                for (int i = 0; i < scanSpeedList.Count(); i++)
                {
                    var resPosi = new ResolutionVoltageTable();
                    resPosi.ArraySize = (uint)mzList.Count;
                    resPosi.Mz10MuList.Clear();
                    resPosi.ResolutionList.Clear();
                    for (int j = 0; j < resPosi.ArraySize; j++)
                    {
                        // m/z is stored in hundredths, so 12.5 becomes 1250. The two-decimal round
                        // comes before the uint cast, which drops any fraction that is left.
                        double mzRound = Math.Round(float.Parse(mzList[j]) * 100, 2, MidpointRounding.AwayFromZero);
                        resPosi.Mz10MuList.Add((uint)mzRound);
                        // The stored resolution is the row's Unit cell plus this column's offset
                        // cell, then converted; Unit 5000 and offset -12 pass 4988 to the
                        // converter. A negative sum wraps when cast to uint.
                        resPosi.ResolutionList.Add(UnitConverter.Convert_OffsetShowParameterTo_FWOffset_Digit((uint)(int.Parse(arrayResPosi[i + 1][1]) + int.Parse(arrayResPosi[i + 1][j + 2]))));
                    }
                    resTablePosi.Add(resPosi);

                    var resNega = new ResolutionVoltageTable();
                    // The negative side uses its own m/z header but the shared row index i, so it
                    // needs at least as many data rows as the positive side.
                    resNega.ArraySize = (uint)mzListRes.Count;
                    resNega.Mz10MuList.Clear();
                    resNega.ResolutionList.Clear();
                    for (int k = 0; k < resNega.ArraySize; k++)
                    {
                        double mzRound = Math.Round(float.Parse(mzListRes[k]) * 100, 2, MidpointRounding.AwayFromZero);
                        resNega.Mz10MuList.Add((uint)mzRound);
                        resNega.ResolutionList.Add(UnitConverter.Convert_OffsetShowParameterTo_FWOffset_Digit((uint)(int.Parse(arrayResNega[i + 1][1]) + int.Parse(arrayResNega[i + 1][k + 2]))));
                    }
                    resTableNega.Add(resNega);

                    // Calibration
                    RFVoltageTable dstCalibPosi = new RFVoltageTable();
                    dstCalibPosi.ArraySize = (uint)mzListVol.Count;
                    dstCalibPosi.Mz10MuList.Clear();
                    dstCalibPosi.RfDigitList.Clear();
                    mzListVol.ForEach(x => dstCalibPosi.Mz10MuList.Add((uint)Math.Round(float.Parse(x) * 100, 2, MidpointRounding.AwayFromZero)));
                    // Calibration cells are offsets from the header m/z. Each offset is added to
                    // its column's m/z before conversion to an RF digit, so m/z 100 with offset
                    // 0.3 converts 100.3. A row longer than the header throws on the m/z lookup.
                    var rfOffsetListPosi = arrayCalPosi[i + 1].Skip(1).ToList();
                    for (int k = 0; k < rfOffsetListPosi.Count; k++)
                    {
                        dstCalibPosi.RfDigitList.Add((uint)UnitConverter.Convert_CalibrationMz_uTo_RFDigit(double.Parse(rfOffsetListPosi[k]) + double.Parse(mzListVol[k])));
                    }
                    calibTablePosi.Add(dstCalibPosi);

                    RFVoltageTable dstCalibNega = new RFVoltageTable();
                    dstCalibNega.ArraySize = (uint)mzListVolNega.Count;
                    dstCalibNega.Mz10MuList.Clear();
                    dstCalibNega.RfDigitList.Clear();
                    mzListVolNega.ForEach(x => dstCalibNega.Mz10MuList.Add((uint)Math.Round(float.Parse(x) * 100, 2, MidpointRounding.AwayFromZero)));
                    var rfOffsetListNega = arrayCalNega[i + 1].Skip(1).ToList();
                    for (int k = 0; k < rfOffsetListNega.Count; k++)
                    {
                        dstCalibNega.RfDigitList.Add((uint)UnitConverter.Convert_CalibrationMz_uTo_RFDigit(double.Parse(rfOffsetListNega[k]) + double.Parse(mzListVolNega[k])));
                    }
                    calibTableNega.Add(dstCalibNega);
                }

                // Voltage
                var mzListVoltageItem = arrayVolPosi[0].Skip(3).ToList();
                var mzListVoltageItemNega = arrayVolNega[0].Skip(3).ToList();
                // Item names must be CoMSVoltageID names or Enum.Parse throws. This positive list
                // also drives the negative rows by position.
                var items = arrayVolPosi.Skip(1).Select(x => (CoMSVoltageID)Enum.Parse(typeof(CoMSVoltageID), x[0])).ToList();
                volTablePosi.Clear();
                volTableNega.Clear();
                for (int i = 0; i < items.Count(); i++)
                {
                    // After Skip(1), cell 0 is the Const/Scan flag, cell 1 is the constant
                    // voltage, and the rest are per-m/z voltages.
                    var mzValuesPosi = arrayVolPosi[i + 1].Skip(1).ToList();
                    var mzValuesNega = arrayVolNega[i + 1].Skip(1).ToList();
                    MzScanOrConstVoltage dstPosi = new MzScanOrConstVoltage { VoltageDependedMz = new VoltageTable_Depended_Mz() };
                    MzScanOrConstVoltage dstNega = new MzScanOrConstVoltage { VoltageDependedMz = new VoltageTable_Depended_Mz() };
                    dstPosi.Id = items[i];
                    dstNega.Id = items[i];
                    // Only an exact match of the Scan name selects Scan; any other text gives
                    // Const.
                    dstPosi.ScanOrConstUse = mzValuesPosi[0] == MzScanOrConst.Scan.ToString() ? MzScanOrConst.Scan : MzScanOrConst.Const;
                    dstNega.ScanOrConstUse = mzValuesNega[0] == MzScanOrConst.Scan.ToString() ? MzScanOrConst.Scan : MzScanOrConst.Const;
                    dstPosi.ConstVoltageV = float.Parse(mzValuesPosi[1]);
                    dstPosi.VoltageDependedMz.ArraySize = (uint)mzListVoltageItem.Count;
                    dstPosi.VoltageDependedMz.Mz10MuList.Clear();
                    mzListVoltageItem.ForEach(x => dstPosi.VoltageDependedMz.Mz10MuList.Add((uint)Math.Round(float.Parse(x) * 100, 2, MidpointRounding.AwayFromZero)));
                    dstPosi.VoltageDependedMz.VoltageVList.Clear();
                    var voltagePosi = mzValuesPosi.Skip(2).ToList();
                    voltagePosi.ForEach(x => dstPosi.VoltageDependedMz.VoltageVList.Add(new UnionType_32bit { FloatType = float.Parse(x) }));
                    // A row with no per-m/z voltages is filled with the constant voltage, once per
                    // header m/z.
                    if (voltagePosi.Count == 0)
                    {
                        mzListVoltageItem.ForEach(x => dstPosi.VoltageDependedMz.VoltageVList.Add(new UnionType_32bit { FloatType = dstPosi.ConstVoltageV }));
                    }
                    dstNega.ConstVoltageV = float.Parse(mzValuesNega[1]);
                    dstNega.VoltageDependedMz.ArraySize = (uint)mzListVoltageItemNega.Count;
                    dstNega.VoltageDependedMz.Mz10MuList.Clear();
                    mzListVoltageItemNega.ForEach(x => dstNega.VoltageDependedMz.Mz10MuList.Add((uint)Math.Round(float.Parse(x) * 100, 2, MidpointRounding.AwayFromZero)));
                    dstNega.VoltageDependedMz.VoltageVList.Clear();
                    var voltageNega = mzValuesNega.Skip(2).ToList();
                    voltageNega.ForEach(x => dstNega.VoltageDependedMz.VoltageVList.Add(new UnionType_32bit { FloatType = float.Parse(x) }));
                    if (voltageNega.Count == 0)
                    {
                        mzListVoltageItemNega.ForEach(x => dstNega.VoltageDependedMz.VoltageVList.Add(new UnionType_32bit { FloatType = dstNega.ConstVoltageV }));
                    }

                    volTablePosi.Add(dstPosi);
                    volTableNega.Add(dstNega);
                }
                tablePosi.MsVoltageTable.ArraySizeConstOrDependentMz = (uint)tablePosi.MsVoltageTable.VoltageMzScanOrConstList.Count;
                tableNega.MsVoltageTable.ArraySizeConstOrDependentMz = (uint)tableNega.MsVoltageTable.VoltageMzScanOrConstList.Count;

                // Both tables get the same caller-supplied timestamp and are marked applied.
                tablePosi.DateTimeFw = date;
                tableNega.DateTimeFw = date;
                tablePosi.TuningState = TuningState.TuningStateApplied;
                tableNega.TuningState = TuningState.TuningStateApplied;
            }
            catch (Exception)
            {
                return (false, null, null);
            }
            return (true, tablePosi, tableNega);
        }

        #region SaveVoltageTableToFile
        /// <summary>
        /// 電圧テーブルの保存
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        public ErrorCodeDefinition.ErrorCode SaveVoltageTableToFile(string filePath)
        {
            // An empty path skips saving and still reports success. A null path reaches
            // File.WriteAllText, whose exception is logged and returned as E_COMMAND_FAIL.
            if (filePath == "") return ErrorCodeDefinition.ErrorCode.SUCCEED;
            lock (_syncObject)
            {
                string voltageTableString = "";
                // Only the table part of each result is used and its status code is ignored. A
                // table that can't be formatted contributes an empty string, leaving just its Posi
                // or Nega line.
                var voltageTablePosi = GetAcquisitionVoltageTable(true).Item2;
                var voltageTableNega = GetAcquisitionVoltageTable(false).Item2;

                voltageTableString += "Posi\r\n";
                voltageTableString += GetStringVoltageTable(voltageTablePosi);
                voltageTableString += "Nega\r\n";
                voltageTableString += GetStringVoltageTable(voltageTableNega);

                try
                {
                    // Missing parent folders are created first. A bare file name has no folder
                    // part and is written relative to the current directory.
                    var folder = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    File.WriteAllText(filePath, voltageTableString);
                }
                catch (Exception ex)
                {
                    DebugLog.OutputDebug($"{ex}");
                    return ErrorCodeDefinition.ErrorCode.E_COMMAND_FAIL;
                }
            }
            return ErrorCodeDefinition.ErrorCode.SUCCEED;
        }

        /// <summary>
        /// Formats one table into Resolution, Voltage and Calibration sections, using _delimiter
        /// between cells and CRLF line ends. Any exception, such as First() on an empty list,
        /// discards everything built so far and returns an empty string.
        /// </summary>
        private static string GetStringVoltageTable(VoltageTable volTable)
        {
            string str = "";
            try
            {
                str += "Resolution\r\n";
                var resTable = volTable.MsVoltageTable.CalibrationTable.ResolutionTableUnitList;
                // The header m/z row comes from the first resolution unit only, and every data row
                // is written under it.
                var mzList = resTable.First().Mz10MuList.ToList();
                str += "ScanSpeed" + _delimiter + "Unit" + _delimiter;
                for (int i = 0; i < mzList.Count; i++)
                {
                    // Hundredths go back to m/z, so 1250 becomes 12.5. ToString follows the
                    // current culture, as float.Parse does when reading.
                    double mzX10 = Math.Round((float)mzList[i] / 100, 2, MidpointRounding.AwayFromZero);
                    string mzStr = mzX10.ToString();
                    str += mzStr;
                    str += i == (mzList.Count - 1) ? "\r\n" : _delimiter;
                }
                var scanSpeedList = volTable.MsVoltageTable.CalibrationTable.ScanSpeedupersList.ToList();
                for (int j = 0; j < scanSpeedList.Count; j++)
                {
                    // The Unit column is always written as 5000, and each converted offset below
                    // has 5000 subtracted. The parser then adds Unit back, so it passes the
                    // converter the same sum. resTable[j] requires a resolution unit for every
                    // scan speed.
                    str += scanSpeedList[j] + _delimiter + "5000" + _delimiter;
                    var resOffsetList = resTable[j].ResolutionList.ToList();
                    for (int k = 0; k < resOffsetList.Count; k++)
                    {
                        str += ((int)UnitConverter.Convert_FWOffset_DigitTo_OffsetShowParameter((uint)resOffsetList[k]) - 5000).ToString();        //Output_format
                        str += k == (resOffsetList.Count - 1) ? "\r\n" : _delimiter;
                    }
                }
                str += "Voltage\r\n";
                // The voltage header m/z row comes from the first voltage item.
                var mzListVol = volTable.MsVoltageTable.VoltageMzScanOrConstList.First().VoltageDependedMz.Mz10MuList.ToList();
                str += "Item" + _delimiter + "Const/Scan" + _delimiter + "Const" + _delimiter;
                mzListVol.ForEach(x =>
                {
                    string str100 = Math.Round((float)x / 100, 2, MidpointRounding.AwayFromZero).ToString();
                    str += str100;
                    // The line break is chosen by comparing values with the last m/z, so an
                    // earlier entry equal to it also ends the line.
                    str += x == mzListVol.Last() ? "\r\n" : _delimiter;
                });
                var volList = volTable.MsVoltageTable.VoltageMzScanOrConstList.ToList();
                volList.ForEach(x =>
                {
                    var voltList = x.VoltageDependedMz.VoltageVList.ToList();
                    // Enum names are written for Id and ScanOrConstUse, which is the form the
                    // parser's Enum.Parse and Scan-name comparison read back.
                    str += x.Id + _delimiter + x.ScanOrConstUse + _delimiter + x.ConstVoltageV + _delimiter;
                    for (int i = 0; i < mzListVol.Count; i++)
                    {
                        // Items with fewer voltages than header columns get empty cells, so every
                        // row keeps the header's column count.
                        if (voltList.Count - 1 < i)
                        {
                            str += i == (mzListVol.Count - 1) ? "\r\n" : _delimiter;
                        }
                        else
                        {
                            str += voltList[i].FloatType.ToString("F1");        //Output_format
                            str += i == (mzListVol.Count - 1) ? "\r\n" : _delimiter;
                        }
                    }
                });
                str += "Calibration\r\n";
                var calibList = volTable.MsVoltageTable.CalibrationTable.RfTableList.ToList();
                // The calibration header m/z row comes from the first RF table.
                var mzListCal = calibList.First().Mz10MuList.ToList();
                str += "ScanSpeed" + _delimiter;
                for (int i = 0; i < mzListCal.Count; i++)
                {
                    double mzX10 = Math.Round((float)mzListCal[i] / 100, 2, MidpointRounding.AwayFromZero);
                    string mzStr = mzX10.ToString();
                    str += mzStr;
                    str += i == (mzListCal.Count - 1) ? "\r\n" : _delimiter;
                }
                for (int i = 0; i < scanSpeedList.Count; i++)
                {
                    // Rows follow the scan-speed list and take RF table i, so each scan speed
                    // needs a table.
                    str += scanSpeedList[i] + _delimiter;
                    var rfList = calibList[i].RfDigitList.ToList();
                    for (int j = 0; j < rfList.Count; j++)
                    {
                        // The written offset is the stored RF digit minus the digit of the
                        // column's own m/z, converted back to m/z. This undoes the parser's step
                        // of adding the offset to the m/z before conversion.
                        double offset = UnitConverter.Convert_QPRFDigitTo_CalibrationMz_u((int)rfList[j] - UnitConverter.Convert_CalibrationMz_uTo_RFDigit(UnitConverter.Convert_0_01u_Tou(mzListCal[j])));
                        str += offset.ToString("F2");
                        str += j == (rfList.Count - 1) ? "\r\n" : _delimiter;
                    }
                }
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
        #endregion

        #region DLATParameter
        /// <summary>
        /// ATパラメータの通信
        /// </summary>
        /// <returns>ATパラメータ設定結果列挙型</returns>
        public ATParamSetResult DownloadATParameter(MethodStream methodStream)
        {
            // The whole fetch, convert, set and save sequence runs under _syncObject, the lock
            // SaveVoltageTableToFile also takes.
            lock (_syncObject)
            {
                (var code, VoltageTable getTablePosi) = GetAcquisitionVoltageTable(true);
                // The current tables serve as templates: the parser rewrites their lists and
                // leaves other fields as fetched. Fetch failures report CONVERT_FAILED, the same
                // value as a parse failure.
                if (ErrorCodeDefinition.IsFailed(code))
                {
                    DebugLog.OutputInfo($"Failed to get voltage table(+).");
                    return ATParamSetResult.CONVERT_FAILED;
                }
                (var code2, VoltageTable getTableNega) = GetAcquisitionVoltageTable(false);
                if (ErrorCodeDefinition.IsFailed(code2))
                {
                    DebugLog.OutputInfo($"Failed to get voltage table(-).");
                    return ATParamSetResult.CONVERT_FAILED;
                }
                (var code3, TuningParameter_CoMS tuningParam) = GetTuningCondition();
                if (ErrorCodeDefinition.IsFailed(code3))
                {
                    DebugLog.OutputInfo($"Failed to get tuning condition.");
                    return ATParamSetResult.CONVERT_FAILED;
                }
                // One timestamp is shared by both tables and the tuning monitor.
                DateTimeFW date = DateTimeFWFactory.InitializeDataTimeFWWithCurrentTime();
                (var result, VoltageTable tablePosi, VoltageTable tableNega) = ParseVoltageTableFromString(
                   getTablePosi,
                   getTableNega,
                   methodStream.Method.InstParam.ATParamPosi,
                   methodStream.Method.InstParam.ATParamNega,
                   date);
                if (result)
                {
                    // Both sets are attempted before either result is checked, so the negative
                    // table is sent even when the positive one fails.
                    ErrorCodeDefinition.ErrorCode ret = SetAcquisitionVoltageTable(true, tablePosi);
                    ErrorCodeDefinition.ErrorCode ret2 = SetAcquisitionVoltageTable(false, tableNega);
                    if (ErrorCodeDefinition.IsFailed(ret) || ErrorCodeDefinition.IsFailed(ret2))
                    {
                        DebugLog.OutputInfo($"Failed to set table to FW.");
                        return ATParamSetResult.FAILED;
                    }

                    // Each later failure returns FAILED at once, and earlier steps are not undone.
                    // A failure here can therefore leave the new tables set but not saved, or
                    // saved without the tuning update.
                    if (ErrorCodeDefinition.IsFailed(SaveAcquisitionVoltageTableToMemory()))
                    {
                        DebugLog.OutputInfo($"Failed to save table to EEPROM");
                        return ATParamSetResult.FAILED;
                    }
                    // The tuning condition is marked applied with the tables' timestamp, then set
                    // and saved in that order.
                    tuningParam.Monitor.TuningState = TuningState.TuningStateApplied;
                    tuningParam.Monitor.TimeStampUtc = date;
                    if (ErrorCodeDefinition.IsFailed(SetTuningParameter(tuningParam)))
                    {
                        DebugLog.OutputInfo($"Failed to save tuning condition to EEPROM");
                        return ATParamSetResult.FAILED;
                    }
                    if (ErrorCodeDefinition.IsFailed(SaveTuningParameter()))
                    {
                        DebugLog.OutputInfo($"Failed to save tuning condition to EEPROM");
                        return ATParamSetResult.FAILED;
                    }
                    return ATParamSetResult.SUCCEED;
                }
                // Reached only when ParseVoltageTableFromString returned false; nothing has been
                // set at this point.
                DebugLog.OutputInfo($"Failed to convert table from string.");
                return ATParamSetResult.CONVERT_FAILED;
            }
        }
        #endregion
    }
}

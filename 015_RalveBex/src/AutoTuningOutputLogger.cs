/*
 * Turns tuning requests, voltage tables, tuning parameters and peak monitor data into plain text
 * for the auto-tuning log; each method fills a StringBuilder and returns the text without writing
 * it anywhere. Callers hand the strings to a logger, as AutoTuningParameterToFW does with the
 * parameter and voltage table blocks. Nested data is rendered by the outer method calling the
 * helper for each part, so a voltage table pulls in the m/z lists, the calibration block and the
 * RF and resolution tables beneath it. Labels sit in square brackets, list values are
 * comma-joined, and the class holds no state between calls.
 */
using System;
using System.Linq;
using System.Text;
using RalveBex.Device;

namespace RalveBex
{
  internal class AutoTuningOutputLogger
  {
    internal const string LogSectionStart = "Start";
    internal const string LogSectionEnd = "End";

    /// <summary>
    /// Writes the tag and the request items joined by commas on one line, with no trailing newline;
    /// an empty list leaves only the tag.
    /// </summary>
    internal static string GetTuningRequest(TuningRequestItem requestItem)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("[TuningRequestItem]");
      ansStr.Append(string.Join(",", requestItem.RequestItemList.Select(x => x.ToString())));
      return ansStr.ToString();
    }

    /// <summary>
    /// Wraps one polarity's table between dashed rule lines. The order is the scan-or-constant
    /// list, the m/z-and-speed list, the calibration block (size, speeds, an untagged RF list, then
    /// the resolution units), and last the RF list again with a polarity tag. isPosi only sets the
    /// tags; the data always comes from the table passed in.
    /// </summary>
    internal static string GetVoltageTable(VoltageTable table, bool isPosi)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("----------\n");
      ansStr.Append("[VoltageTable]");
      ansStr.Append(isPosi ? "[Positive]\n" : "[Negative]\n");
      ansStr.Append(GetVoltageMzScanOrConstList(table.MsVoltageTable));
      ansStr.Append(GetVoltageMzAndSpeedScanList(table.MsVoltageTable));
      ansStr.Append(GetResolutionTableUnitList(table.MsVoltageTable.CalibrationTable, isPosi));
      ansStr.Append(GetRfTableList(table.MsVoltageTable.CalibrationTable, isPosi));
      ansStr.Append("----------\n");

      return ansStr.ToString();
    }

    /// <summary>
    /// ArraySize is printed as a number only, and both lists are joined in full whatever its value,
    /// so any mismatch between it and the list lengths shows up directly in the log.
    /// </summary>
    internal static string GetVoltageDependedMz(VoltageTable_Depended_Mz dependedMz)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("[ArraySize]" + dependedMz.ArraySize + "\n");
      ansStr.Append("[Mz10MuList]" + string.Join(",", dependedMz.Mz10MuList) + " [VoltageVList]" + string.Join(",", dependedMz.VoltageVList) + ")\n");

      return ansStr.ToString();
    }

    /// <summary>
    /// Writes one header line per entry, followed by that entry's m/z-dependent voltages from
    /// GetVoltageDependedMz; an empty list yields only the section header.
    /// </summary>
    internal static string GetVoltageMzScanOrConstList(MS_VoltageTable table)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[MsVoltageTable.VoltageMzScanOrConstList]\n");
      foreach (MzScanOrConstVoltage data in table.VoltageMzScanOrConstList)
      {
        // Id, use flag and constant voltage share one line, and the depended-m/z block follows on
        // the next lines.
        ansStr.Append("--[id]" + data.Id + ",[ScanOrConstUse]" + data.ScanOrConstUse + ",[ConstVoltageV]" + data.ConstVoltageV + ",[VoltageDependedMz]\n");

        ansStr.Append(GetVoltageDependedMz(data.VoltageDependedMz));
      }
      return ansStr.ToString();
    }

    internal static string GetVoltageMzAndSpeedScanList(MS_VoltageTable table)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[MsVoltageTable.VoltageMzAndSpeedScanList]\n");
      // Per entry, logs its id, the joined speed list, then one speed-and-voltage pair per index;
      // an empty list yields only the header line.
      foreach (VoltageTable_Depended_MzAndScanSpeed data in table.VoltageMzAndSpeedScanList)
      {
        ansStr.Append("--[id]" + data.CoMSVoltageID + "\n"); ;
        // The whole speed list is joined once on its own, with no label or newline, before the
        // per-index lines repeat each speed next to its voltages.
        ansStr.Append(string.Join(",", data.ScanSpeedupersList.Select(x => x.ToString())));

        // Indexes both ScanSpeedupersList and VoltageTableDependedMzList up to ArraySize, so each
        // must hold at least ArraySize entries or the indexer throws; with ArraySize 2 and three
        // speeds, the third speed appears only in the joined list above.
        for (int i = 0; i < data.ArraySize; i++)
        {
          ansStr.Append("[ScanSpeedupersList]" + data.ScanSpeedupersList[i] + ",");
          ansStr.Append("[VoltageTableDependedMzList]");
          ansStr.Append(GetVoltageDependedMz(data.VoltageTableDependedMzList[i]));
        }
      }
      return ansStr.ToString();
    }

    /// <summary>
    /// Renders the calibration table's size and speed list, then its RF tables through the untagged
    /// overload, then each resolution unit under a polarity tag.
    /// </summary>
    internal static string GetResolutionTableUnitList(RFCalibrationTable table, bool isPosi)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[CalibrationTable.ArraySize]" + table.ArraySize + "\n");
      ansStr.Append("-[CalibrationTable.ScanSpeedupersList]");
      ansStr.Append(string.Join(",", table.ScanSpeedupersList.Select(x => x.ToString())) + "\n");
      ansStr.Append(GetRfTableList(table));

      ansStr.Append("-[CalibrationTable.ResolutionTableUnitList]");
      ansStr.Append(isPosi ? "[Positive]\n" : "[Negative]\n");

      // Counts units from 0 so each header names its position; for example, the second unit is
      // logged as ResolutionTableUnitList[1].
      int index2 = 0;
      foreach (ResolutionVoltageTable tnit in table.ResolutionTableUnitList)
      {
        ansStr.Append("--[CalibrationTable.ResolutionTableUnitList[" + index2 + "]]\n");
        ansStr.Append(GetRFCalibrationTable(tnit));
        index2++;
      }
      return ansStr.ToString();
    }

    /// <summary>
    /// Produces the same lines as the overload below, except that the header carries a [Positive]
    /// or [Negative] tag.
    /// </summary>
    internal static string GetRfTableList(RFCalibrationTable table, bool isPosi)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("-[CalibrationTable.RfTableList]");
      ansStr.Append(isPosi ? "[Positive]\n" : "[Negative]\n");

      int index = 0;
      foreach (RFVoltageTable volume in table.RfTableList)
      {
        ansStr.Append("--[CalibrationTable.RfTableList[" + index + "]]\n");
        ansStr.Append(GetRFVoltageTable(volume));
        index++;
      }
      return ansStr.ToString();
    }

    /// <summary>
    /// Called from inside the calibration block, where no polarity is shown, so these RF lines
    /// carry no polarity tag.
    /// </summary>
    internal static string GetRfTableList(RFCalibrationTable table)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("-[CalibrationTable.RfTableList]\n");

      int index = 0;
      foreach (RFVoltageTable volume in table.RfTableList)
      {
        ansStr.Append("--[CalibrationTable.RfTableList[" + index + "]]\n");
        ansStr.Append(GetRFVoltageTable(volume));

        index++;
      }
      return ansStr.ToString();
    }

    /// <summary>
    /// Logs one resolution unit; the m/z list is printed as stored, while each ResolutionList entry
    /// is printed as the result of ConvertRFCalibRationDAUnit.ToSW.
    /// </summary>
    private static string GetRFCalibrationTable(ResolutionVoltageTable volTable)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[ResolutionVoltageTable.ArraySize]" + volTable.ArraySize + "\n");
      ansStr.Append("-[ResolutionVoltageTable.Mz10MuList]" + string.Join(",", volTable.Mz10MuList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[ResolutionVoltageTable.ResolutionList]" + string.Join(",", volTable.ResolutionList.Select(x => ConvertRFCalibRationDAUnit.ToSW(x).ToString())) + "\n");
      return ansStr.ToString();
    }

    /// <summary>
    /// Writes three lines per RF table (size, m/z list and RF digit list), with list entries
    /// comma-joined in list order.
    /// </summary>
    internal static string GetRFVoltageTable(RFVoltageTable volTable)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[RFVoltageTable.ArraySize]" + volTable.ArraySize + "\n");
      ansStr.Append("-[RFVoltageTable.Mz10MuList]" + string.Join(",", volTable.Mz10MuList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[RFVoltageTable.RfDigitList]" + string.Join(",", volTable.RfDigitList.Select(x => x.ToString())) + "\n");
      return ansStr.ToString();
    }

    /// <summary>
    /// Single-entry form of the rows in GetVoltageMzScanOrConstList, with other labels; the
    /// depended-m/z text continues on the label's line because GetVoltageDependedMz starts without
    /// a newline.
    /// </summary>
    internal static string GetMzScanOrConstVoltage(MzScanOrConstVoltage table)
    {
      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[MzScanOrConstVoltage]\n");
      ansStr.Append("--[CoMSVoltageID]" + table.Id + " [MzScanOrConst]" + table.ScanOrConstUse + " [const_voltage_V]" + table.ConstVoltageV + "\n");
      ansStr.Append("--[voltage_depended_mz]" + GetVoltageDependedMz(table.VoltageDependedMz));
      return ansStr.ToString();
    }


    /// <summary>
    /// Fields are written in a fixed order, one per line, each turned to text by string
    /// concatenation through its own ToString.
    /// </summary>
    internal static string GetTuningSettingParameter_CoMS(TuningSettingParameter_CoMS param)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("----------\n");
      ansStr.Append("[TuningParameter_CoMS.initial_setting]\n");
      ansStr.Append("-[sample_type]" + param.SampleType + "\n");
      ansStr.Append("-[q1_RFC_temperature_C]" + param.Q1RFCTemperatureC + "\n");
      ansStr.Append("-[dl_heater_temperature_C]" + param.DlHeaterTemperatureC + "\n");
      ansStr.Append("-[heating_gas_heater_temperature_C]" + param.HeatingGasHeaterTemperatureC + "\n");
      ansStr.Append("-[nebulizing_gas_flow_Lpermin]" + param.NebulizingGasFlowLpermin + "\n");
      ansStr.Append("-[drying_gas_flow_Lpermin]" + param.DryingGasFlowLpermin + "\n");
      ansStr.Append("-[heating_gas_flow_Lpermin]" + param.HeatingGasFlowLpermin + "\n");
      ansStr.Append("-[detector_HVkV]" + param.DetectorHVkV + "\n");
      ansStr.Append("-[rod_mode_positive]" + param.RodModePositive + "\n");
      ansStr.Append("-[rod_mode_negative]" + param.RodModeNegative + "\n");
      ansStr.Append("----------\n");

      return ansStr.ToString();
    }

    /// <summary>
    /// TimeStampUtc is appended through its own ToString, so how the time appears depends on that
    /// type; AutoTuningParameterToFW fills its fields just before logging this block.
    /// </summary>
    internal static string GetTuningMonitorParameter_CoMS(TuningMonitorParameter_CoMS param)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("----------\n");
      ansStr.Append("[TuningParameter_CoMS.monitor]\n");
      ansStr.Append("-[tuning_state]" + param.TuningState + "\n");
      ansStr.Append("-[time_stamp_utc]" + param.TimeStampUtc + "\n");
      ansStr.Append("-[pirani_gauge_pressure_pa]" + param.PiraniGaugePressurePa + "\n");
      ansStr.Append("-[ion_gauge_pressure_pa]" + param.IonGaugePressurePa + "\n");
      ansStr.Append("-[q1_RFC_temperature_C]" + param.Q1RFCTemperatureC + "\n");
      ansStr.Append("-[dl_heater_temperature_C]" + param.DlHeaterTemperatureC + "\n");
      ansStr.Append("-[heating_gas_heater_temperature_C]" + param.HeatingGasHeaterTemperatureC + "\n");
      ansStr.Append("-[nebulizing_gas_flow_Lpermin]" + param.NebulizingGasFlowLpermin + "\n");
      ansStr.Append("-[drying_gas_flow_Lpermin]" + param.DryingGasFlowLpermin + "\n");
      ansStr.Append("-[heating_gas_flow_Lpermin]" + param.HeatingGasFlowLpermin + "\n");
      ansStr.Append("-[main_probe_voltage_kV]" + param.MainProbeVoltageKV + "\n");
      ansStr.Append("-[main_probe_current_uA]" + param.MainProbeCurrentUA + "\n");
      ansStr.Append("-[qpRF_frequency_MHz]" + param.QpRFFrequencyMHz + "\n");
      ansStr.Append("-[resistance_gain_digit]" + param.ResistanceGainDigit + "\n");
      ansStr.Append("-[resistance_mz_digit]" + param.ResistanceMzDigit + "\n");
      ansStr.Append("-[resistance_gain_coarse_digit]" + param.ResistanceGainCoarseDigit + "\n");
      ansStr.Append("-[resistance_coarse_mz_digit]" + param.ResistanceCoarseMzDigit + "\n");
      ansStr.Append("-[qarrayRF_frequency_MHz]" + param.QarrayRFFrequencyMHz + "\n");
      ansStr.Append("-[multipoleRF_frequency_MHz]" + param.MultipoleRFFrequencyMHz + "\n");
      ansStr.Append("-[running_time]" + param.RunningTime + "\n");
      ansStr.Append("----------\n");

      return ansStr.ToString();
    }

    internal static string GetPeakMonitorData(PeakMonitorDataWrapper pmdw)
    {
      // A null wrapper becomes one line rather than an exception; the other methods here
      // dereference their argument with no such check.
      if (pmdw == null)
      {
        return "-[PeakMonitorDataWrapper]null" + "\n";
      }

      StringBuilder ansStr = new StringBuilder();
      ansStr.Append("-[PeakMonitorDataWrapper.HasAnyValidSpectra]" + pmdw.HasAnyValidSpectra + "\n");

      int setCnt = 0;
      foreach (PeakMonitorDataSetWrapper dataSet in pmdw.Data)
      {
        // Stops at the first data set whose center, start and end equal exactly 100, 97.5 and
        // 102.5: that set and every later one are left out, and setCnt counts only the sets
        // written. The test is exact, so a center of 100.0001 does not stop the loop.
        if (dataSet.CenterMz_u == 100 && dataSet.StartMz_u == 97.5 && dataSet.EndMz_u == 102.5)
        {
          break;
        }

        ansStr.Append("--[PeakMonitorDataWrapper.Data[" + setCnt + "]]\n");
        ansStr.Append(GetPeakMonitorDataSetWrapper(dataSet));
        setCnt++;
      }
      return ansStr.ToString();
    }

    /// <summary>
    /// Dumps every field of one data set, one per line; each list property must be non-null,
    /// because Select on null throws ArgumentNullException.
    /// </summary>
    internal static string GetPeakMonitorDataSetWrapper(PeakMonitorDataSetWrapper dataSet)
    {
      StringBuilder ansStr = new StringBuilder();

      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.StartMz_u]" + dataSet.StartMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MeasuredStartMz_u]" + dataSet.MeasuredStartMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.FrontMarginMz_u]" + dataSet.FrontMarginMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.EndMz_u]" + dataSet.EndMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MeasuredEndMz_u]" + dataSet.MeasuredEndMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.BehindMarginMz_u]" + dataSet.BehindMarginMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.CenterMz_u]" + dataSet.CenterMz_u + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileMzList_10mu]" + string.Join(",", dataSet.ProfileMzList_10mu.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileMzList_u]" + string.Join(",", dataSet.ProfileMzList_u.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileMzListWithMargin_10mu]" + string.Join(",", dataSet.ProfileMzListWithMargin_10mu.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileIntensityIncludeFlagListWithMargin]" + string.Join(",", dataSet.ProfileIntensityIncludeFlagListWithMargin.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileIntensityList]" + string.Join(",", dataSet.ProfileIntensityList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.ProfileIntensityListWithMargin]" + string.Join(",", dataSet.ProfileIntensityListWithMargin.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.IsSaturatedList]" + string.Join(",", dataSet.IsSaturatedList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.IsSaturatedListWithMargin]" + string.Join(",", dataSet.IsSaturatedListWithMargin.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.IsAnyPointSaturated]" + dataSet.IsAnyPointSaturated + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MeasurementPoint]" + dataSet.MeasurementPoint + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.PeakTopProfile]" + dataSet.MaxPeakTopProfile + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.PeakTopProfileforCentroidList]" + string.Join(",", dataSet.PeakTopProfileList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.CentroidMzList_u]" + string.Join(",", dataSet.CentroidMzList_u.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.CentroidIntensityList]" + string.Join(",", dataSet.CentroidIntensityList.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxAreaValueCentroid]" + dataSet.MaxAreaValueCentroid + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxPeakTopIntensityCentroid]" + dataSet.MaxPeakTopCentroid + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.NearestTargetCentroid]" + dataSet.NearestTargetCentroid + "\n");
      // Each FullWidthAtHalfMaximum entry gets one line numbered from 0, with its seven printed
      // values separated by spaces; an empty list adds no lines.
      int pCnt = 0;
      foreach (Calvetix.Converter.MassSpectrumConverters.PeakWidth pk in dataSet.FullWidthAtHalfMaximum)
      {
        ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.FullWidthAtHalfMaximum]["+pCnt+"]]");
        ansStr.Append("[rightWidth]" + pk.rightWidth);
        ansStr.Append(" [leftWidth]" + pk.leftWidth);
        ansStr.Append(" [fullWidth]" + pk.fullWidth);
        ansStr.Append(" [centroidIntensity]" + pk.centroidIntensity);
        ansStr.Append(" [thresholdIntensity]" + pk.thresholdIntensity);
        ansStr.Append(" [mz_u]" + pk.mz_u);
        ansStr.Append(" [profilePeakTopIntensnity]" + pk.profilePeakTopIntensnity);
        ansStr.Append("\n");
        pCnt++;
      }
      // The per-peak lines are followed by the summary values for the max-area, max-peak-top and
      // nearest-target peaks.
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxAreaValuePeakFWHM]" + dataSet.MaxAreaValuePeakFWHM + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxPeakTopIntensityFWHM]" + dataSet.MaxPeakTopIntensityFWHM + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.NearestTargetPeakFWHM]" + dataSet.NearestTargetPeakFWHM + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.PeakShapeEvaluationFactor]" + string.Join(",", dataSet.PeakShapeEvaluationFactor.Select(x => x.ToString())) + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxAreaValuePeakPSEF]" + dataSet.MaxAreaValuePeakPSEF + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.MaxPeakTopIntensityPSEF]" + dataSet.MaxPeakTopIntensityPSEF + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.NearestTargetPeakPSEF]" + dataSet.NearestTargetPeakPSEF + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.BaseLevelIntensity]" + dataSet.BaseLevelIntensity + "\n");
      ansStr.Append("-[SQCLPeakMonitorDataSetWrapper.IsDecchiage]" + dataSet.IsDecchiage + "\n");


      return ansStr.ToString();
    }
  }
}

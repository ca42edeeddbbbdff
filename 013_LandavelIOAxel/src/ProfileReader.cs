/*
 * Reads profile spectra, where every scan of a function shares one evenly spaced flight-time axis,
 * and exposes intensities with an m/z axis derived from that time axis. OpenFile loads metadata
 * and calibration, opens function 0, copies the axis into TofAxis and computes the m/z array once.
 * When lock-mass calibration is on, ReadSpectrum rescales the calibration and recomputes the whole
 * m/z array for each scan; otherwise the array from open is reused. Failures report through the
 * ref error string, return false and call CloseFile.
 */
using System;
using System.Collections;

namespace Landavel.IO.Axel
{
    public class ProfileReader
    {
        #region properties

        public bool IsOpen => _sollevelProfileReader.IsOpened;

        public bool IsVariableCalibrationEnabled => _isVariableCalibrationEnabled;

        public int NumScans => _sollevelProfileReader.NumSpectra;

        public int NumPointsSpectrum => _sollevelProfileReader.NumPointsSpectrum;

        public int FunctionIndex { get; private set; }

        public int NumFunctions { get; private set; }

        public double[] RetentionArray => _sollevelProfileReader.RetTimeSecArray;

        public double[] TicArray => _sollevelProfileReader.TicValueArray;

        public double[] SpectrumMzArray => _mzArray;

        public double[] SpectrumIntensityArray => _intensityArray;

        /// <summary>
        /// Start and interval are copied from the open data at OpenFile and zeroed by CloseFile.
        /// </summary>
        public TofAxis TofAxis { get; private set; }

        public Calibration Calibration { get; private set; }

        public Metadata Metadata { get; private set; }

        #endregion

        private readonly SOLLEVEL.File.ProfileReader _sollevelProfileReader = new SOLLEVEL.File.ProfileReader();

        private bool _isVariableCalibrationEnabled;

        private CalibrationCoefficients _calibrationCoefficients = new CalibrationCoefficients(new double[SOLLEVEL.Config.MaxNumPointsChromatogram]);

        private readonly MetadataLoader _metadataLoader = new MetadataLoader();

        private bool _isDataSplitting;

        private string _folderName;

        /// <summary>
        /// These buffers are sized to the point limit, allocated once and overwritten by each read
        /// or recalculation.
        /// </summary>
        private readonly double[] _mzArray = new double[SOLLEVEL.Config.MaxNumPointsSpectrum];

        private readonly double[] _intensityArray = new double[SOLLEVEL.Config.MaxNumPointsSpectrum];

        /// <summary>
        /// Receives per-point overflow flags from the underlying reader; it has no public accessor.
        /// </summary>
        private readonly BitArray _overflowBitArray = new BitArray(SOLLEVEL.Config.MaxNumPointsSpectrum);

        public ProfileReader()
        {
            TofAxis = new TofAxis();
            Calibration = new Calibration();
            Metadata = new Metadata();

        }

        public bool OpenFile(string i_folderName, ref string o_errorSt)
        {
            _folderName = i_folderName;
            try
            {
                int numFunctions;
                _metadataLoader.Load(i_folderName, Metadata, _calibrationCoefficients, out _isVariableCalibrationEnabled, out _isDataSplitting, out numFunctions);
                NumFunctions = numFunctions;
                FunctionIndex = 0;
                // Split data names function 0 MsData0; unsplit data uses the plain MsData name.
                string i_fileName = !_isDataSplitting ? DataReaderUtilities.GetMsDataFileNameWithoutType(i_folderName) : DataReaderUtilities.GetMsDataFileNameWithoutType(i_folderName, 0);
                if (!_sollevelProfileReader.OpenData(i_fileName, ref o_errorSt))
                {
                    CloseFile();
                    return false;
                }
                SetTofAxisInfo(_sollevelProfileReader.TofAxisInfo, TofAxis);
                // Computed here, after the axis is known, and reused by every scan unless
                // lock-mass calibration recalculates it.
                _calibrationCoefficients.CalcMzArray(_sollevelProfileReader.TofAxisInfo, _mzArray);
                SetCalibration(_calibrationCoefficients, Calibration);
            }
            catch (Exception ex)
            {
                o_errorSt = ex.ToString();
                CloseFile();
                return false;
            }
            return true;
        }

        public bool ChangeFunction(int i_functionIndex, ref string o_errorSt)
        {
            try
            {
                _sollevelProfileReader.CloseData();
                // Only index 0 of unsplit data maps to the plain name; any other index appends its
                // number.
                string i_fileName = i_functionIndex == 0 && !_isDataSplitting ? DataReaderUtilities.GetMsDataFileNameWithoutType(_folderName) : DataReaderUtilities.GetMsDataFileNameWithoutType(_folderName, i_functionIndex);
                if (!_sollevelProfileReader.OpenData(i_fileName, ref o_errorSt))
                {
                    CloseFile();
                    return false;
                }
                FunctionIndex = i_functionIndex;
                // Without split lock-mass data the calibration and axis stay as they were, so the
                // m/z array computed at open remains valid.
                if (_isVariableCalibrationEnabled && _isDataSplitting)
                {
                    // Loads this function's k file, then refreshes the public Calibration and
                    // rebuilds the m/z array from the new function's axis.
                    _metadataLoader.ChangeFunction(_folderName, i_functionIndex, _calibrationCoefficients);
                    SetCalibration(_calibrationCoefficients, Calibration);
                    _calibrationCoefficients.CalcMzArray(_sollevelProfileReader.TofAxisInfo, _mzArray);
                }
            }
            catch (Exception ex)
            {
                o_errorSt = ex.ToString();
                CloseFile();
                return false;
            }
            return true;
        }

        private static void SetTofAxisInfo(SOLLEVEL.TofAxisInfo src, TofAxis dst)
        {
            dst.Interval = 0.0;
            dst.Start = 0.0;
            // The object cast forces a reference null check, bypassing any equality operator
            // TofAxisInfo may define; a null source, as from CloseFile, leaves start and interval
            // at 0.
            if ((object)src != null)
            {
                dst.Interval = src.IntervalUsec;
                dst.Start = src.StartUsec;
            }
        }

        private static void SetCalibration(CalibrationCoefficients src, Calibration dst)
        {
            // Zeroing first means a null source, as from CloseFile, gives order 0 with all
            // coefficients 0.
            dst.Order = 0;
            for (int k = 0; k < dst.Coefficient.Length; k++)
            {
                dst.Coefficient[k] = 0.0;
            }
            if (src != null)
            {
                for (int k = 0; k < dst.Coefficient.Length; k++)
                {
                    dst.Coefficient[k] = src.Coefficients[k];
                }
                dst.Order = src.Order;
            }
        }

        public bool ReadSpectrum(int i_scanIndex, ref string o_errorSt)
        {
            if (!_sollevelProfileReader.IsOpened)
            {
                o_errorSt = "Error 12121201 / File is not opened.";
                return false;
            }
            if (i_scanIndex < 0)
            {
                o_errorSt = "Error 12121202 / ScanIndex is out of range.";
                return false;
            }
            if (i_scanIndex >= _sollevelProfileReader.NumSpectra)
            {
                o_errorSt = "Error 12121203 / ScanIndex is out of range.";
                return false;
            }
            // The m/z array is rebuilt before the intensities are read, so it reflects this scan's
            // k even when the read then fails.
            if (IsVariableCalibrationEnabled)
            {
                _calibrationCoefficients.ApplyKValue(i_scanIndex);
                SetCalibration(_calibrationCoefficients, Calibration);
                // Each axis point at start + i × interval goes through the rescaled polynomial;
                // with start 10 and interval 0.5, point 4 uses time 12.
                _calibrationCoefficients.CalcMzArray(_sollevelProfileReader.TofAxisInfo, _mzArray);
            }
            // Fills the intensity and overflow buffers and returns the reader's result as this
            // method's success flag.
            return _sollevelProfileReader.ReadSpectrum(i_scanIndex, _intensityArray, _overflowBitArray, ref o_errorSt);
        }

        public void CloseFile()
        {
            // Resets the open state, the function counts and all three public snapshots; the m/z
            // and intensity buffers keep their last values.
            _folderName = "";
            _sollevelProfileReader.CloseData();
            _isVariableCalibrationEnabled = false;
            FunctionIndex = 0;
            NumFunctions = 0;
            SetTofAxisInfo(null, TofAxis);
            SetCalibration(null, Calibration);
            ClearMetadata(Metadata);
        }

        private static void ClearMetadata(Metadata metadata)
        {
            metadata.AcquiredDateTime = DateTime.MinValue;
            metadata.Description = "";
            metadata.IonizationMode = "";
            metadata.CIGas = "";
        }
    }
}

/*
 * Reads peak-list spectra from an acquisition folder and converts each peak's flight time to m/z.
 * OpenFile must come first: it loads metadata and calibration through MetadataLoader, opens
 * function 0 and copies the calibration into the public Calibration. ReadSpectrum then fills the
 * shared peak buffers and recomputes SpectrumMzArray for that scan, and ChangeFunction swaps the
 * open data file. Failure paths report through the ref error string, return false and call
 * CloseFile, which clears the open state and the public snapshots.
 */
using System;
using System.Collections;

namespace Landavel.IO.Axel
{
    public class CentroidReader
    {
        #region properties

        public bool IsOpen => _sollevelBarReader.IsOpened;

        public bool IsVariableCalibrationEnabled => _isVariableCalibrationEnabled;

        public int NumScans => _sollevelBarReader.NumSpectra;

        /// <summary>
        /// This is the peak count of the last spectrum read; only that many entries of the m/z,
        /// intensity and flight-time arrays belong to it.
        /// </summary>
        public int NumPointsSpectrum => _spectrum.NumPeaks;

        public int FunctionIndex { get; private set; }

        public int NumFunctions { get; private set; }

        public double[] RetentionArray => _sollevelBarReader.RetTimeSecArray;

        public double[] TicArray => _sollevelBarReader.TicValueArray;

        public double[] SpectrumMzArray => _mzArray;

        public double[] SpectrumIntensityArray => _spectrum.YArray;

        public double[] SpectrumTofArray => _spectrum.XArray;

        public Calibration Calibration { get; private set; }

        public Metadata Metadata { get; private set; }

        #endregion

        private readonly SOLLEVEL.File.BarReader _sollevelBarReader = new SOLLEVEL.File.BarReader();

        private bool _isVariableCalibrationEnabled;

        /// <summary>
        /// These buffers are sized to the peak limit, allocated once and reused by every
        /// ReadSpectrum, so the next read overwrites what callers hold.
        /// </summary>
        private SOLLEVEL.File.BarSpectrum _spectrum = new SOLLEVEL.File.BarSpectrum
        {
            XArray = new double[SOLLEVEL.Config.MaxNumPeaksSpectrum],
            YArray = new double[SOLLEVEL.Config.MaxNumPeaksSpectrum],
            OverflowBitArray = new BitArray(SOLLEVEL.Config.MaxNumPeaksSpectrum)
        };

        /// <summary>
        /// The k array gets one slot per chromatogram point, indexed by scan, for lock-mass
        /// factors.
        /// </summary>
        private CalibrationCoefficients _calibrationCoefficients = new CalibrationCoefficients(new double[SOLLEVEL.Config.MaxNumPointsChromatogram]);

        private readonly MetadataLoader _metadataLoader = new MetadataLoader();

        private bool _isDataSplitting;

        private string _folderName;

        private readonly double[] _mzArray = new double[SOLLEVEL.Config.MaxNumPeaksSpectrum];

        public CentroidReader()
        {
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
                // Split data stores function 0 as MsData0; unsplit data has a single unsuffixed
                // MsData.
                string path = !_isDataSplitting ? DataReaderUtilities.GetMsDataFileNameWithoutType(i_folderName) : DataReaderUtilities.GetMsDataFileNameWithoutType(i_folderName, 0);
                if (!_sollevelBarReader.OpenData(path, ref o_errorSt))
                {
                    CloseFile();
                    return false;
                }
                // The calibration is copied only after the data opens, so a failed open leaves the
                // cleared snapshot from CloseFile.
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
                // The current function's data is closed before the new path is tried, so a failed
                // open leaves nothing open and CloseFile resets the reader.
                _sollevelBarReader.CloseData();
                string path = i_functionIndex == 0 && !_isDataSplitting ? DataReaderUtilities.GetMsDataFileNameWithoutType(_folderName) : DataReaderUtilities.GetMsDataFileNameWithoutType(_folderName, i_functionIndex);
                if (!_sollevelBarReader.OpenData(path, ref o_errorSt))
                {
                    CloseFile();
                    return false;
                }
                FunctionIndex = i_functionIndex;
                // Only split lock-mass data has per-function k files. Drift or plain calibration is
                // shared by all functions.
                if (_isVariableCalibrationEnabled && _isDataSplitting)
                {
                    _metadataLoader.ChangeFunction(_folderName, i_functionIndex, _calibrationCoefficients);
                    SetCalibration(_calibrationCoefficients, Calibration);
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

        private static void SetCalibration(CalibrationCoefficients src, Calibration dst)
        {
            // Zeroing first means a null source, as from CloseFile, yields order 0 with all
            // coefficients 0.
            dst.Order = 0;
            for (int k = 0; k < dst.Coefficient.Length; k++)
            {
                dst.Coefficient[k] = 0;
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
            if (!_sollevelBarReader.IsOpened)
            {
                o_errorSt = "Error 12121201 / File is not opened.";
                return false;
            }
            if (i_scanIndex < 0)
            {
                o_errorSt = "Error 12121202 / ScanIndex is out of range.";
                return false;
            }
            if (i_scanIndex >= _sollevelBarReader.NumSpectra)
            {
                o_errorSt = "Error 12121203 / ScanIndex is out of range.";
                return false;
            }
            // The spectrum is read before the m/z step because CalcMzArray uses the NumPeaks it
            // sets; on failure the previous m/z values stay.
            if (!_sollevelBarReader.ReadSpectrum(i_scanIndex, _spectrum, ref o_errorSt))
            {
                return false;
            }
            if (IsVariableCalibrationEnabled)
            {
                // Rescales a1 by this scan's lock-mass k and refreshes the public Calibration, so
                // it matches the scan last read.
                _calibrationCoefficients.ApplyKValue(i_scanIndex);
                SetCalibration(_calibrationCoefficients, Calibration);
            }
            // Each peak's flight time goes through the working polynomial and is squared into
            // _mzArray.
            _calibrationCoefficients.CalcMzArray(_spectrum.XArray, _spectrum.NumPeaks, _mzArray);
            return true;
        }

        /// <summary>
        /// Every failure path in OpenFile and ChangeFunction also calls this; it resets the
        /// function counts and blanks the Calibration and Metadata snapshots.
        /// </summary>
        public void CloseFile()
        {
            _folderName = "";
            _sollevelBarReader.CloseData();
            _isVariableCalibrationEnabled = false;
            FunctionIndex = 0;
            NumFunctions = 0;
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

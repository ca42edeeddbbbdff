/*
 * Reads an acquisition folder's XML and binary side files into Metadata and
 * CalibrationCoefficients. Load parses AcquisitionData.xml first, because its indexes name the
 * calibration, drift and lock-mass subfolders read next. The parsed fields stay in _acqDataField
 * so a later ChangeFunction can find the lock-mass folder again. History.xml and CIGas.xml are
 * optional, while the acquisition and calibration files and any selected drift or k file must
 * exist or FileStream throws to the caller. Each static Read helper scans one stream element by
 * element.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace Landavel.IO.Axel
{
    internal class MetadataLoader
    {
        /// <summary>
        /// These values are kept between calls, because ChangeFunction relies on the ones from the
        /// last Load.
        /// </summary>
        private AcquisitionDataField _acqDataField = new AcquisitionDataField();

        public void Load(string folderName, Metadata metadata, CalibrationCoefficients calibrationCoefficients, out bool isVariableCalibration, out bool isDataSplitting, out int numFunctions)
        {
            using (Stream input = new FileStream(Path.Combine(folderName, "AcquisitionData.xml"), FileMode.Open, FileAccess.Read))
            {
                ReadAcquisitionDataField(input, _acqDataField);
            }
            isDataSplitting = _acqDataField.DataSplitting;
            // Unsplit data is treated as a single function without scanning the folder.
            numFunctions = isDataSplitting ? DataReaderUtilities.CountFunction(folderName) : 1;

            var acquiredDateTime = DateTime.MinValue;
            // A missing History.xml leaves the acquisition time at DateTime.MinValue.
            string path = Path.Combine(folderName, "AM", "History.xml");
            if (File.Exists(path))
            {
                using (Stream input3 = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    ReadHistoryField(input3, out acquiredDateTime);
                }
            }
            // Clears the base and working coefficients and resets every k to 1 before the new
            // values are set.
            calibrationCoefficients.Clear();
            using (Stream input2 = new FileStream(Path.Combine(folderName, "CA", _acqDataField.CurrentCalibrationInfo.ToString(), "Calib.xml"), FileMode.Open, FileAccess.Read))
            {
                // Six slots match MAX_COEFFICIENTS, which SetCoefficients requires exactly.
                double[] coefficients = new double[6];
                int length;
                ReadCalibField(input2, coefficients, out length);
                calibrationCoefficients.SetCoefficients(coefficients, length);
            }
            isVariableCalibration = false;
            // Drift compensation wins when both indexes are set. The lock-mass k file is read only
            // when no drift index exists, and only that case turns on per-scan calibration.
            if (_acqDataField.CurrentDriftCompensationInfo >= 0)
            {
                using (Stream input4 = new FileStream(Path.Combine(folderName, "DR", _acqDataField.CurrentDriftCompensationInfo.ToString(), "Drift.xml"), FileMode.Open, FileAccess.Read))
                {
                    double mass, flightTime;
                    ReadDriftCompensationInfoField(input4, out mass, out flightTime);
                    // This runs after SetCoefficients because it scales the base linear term
                    // loaded just above.
                    calibrationCoefficients.DriftCorrect(mass, flightTime);
                }
            }
            else if (_acqDataField.CurrentLockMassInfo >= 0)
            {
                using (Stream input5 = new FileStream(Path.Combine(folderName, "LM", _acqDataField.CurrentLockMassInfo.ToString(), "K.dfa"), FileMode.Open, FileAccess.Read))
                {
                    ReadLockMassKArray(input5, calibrationCoefficients.KArray);
                    isVariableCalibration = true;
                }
            }
            // The ionization mode is inferred from the extension of a method file in AM; with no
            // matching file the name is empty.
            string ionizationMode = ConvertIonizationModeNameFromFileExtension(Path.GetExtension(FindMassMethodFileName(Path.Combine(folderName, "AM"))));

            var ciGasMode = "";
            string path2 = Path.Combine(folderName, "AM", "CIGas.xml");
            if (File.Exists(path2))
            {
                using (Stream input6 = new FileStream(path2, FileMode.Open, FileAccess.Read))
                {
                    ReadCIGasNameField(input6, out ciGasMode);
                }
            }
            metadata.AcquiredDateTime = acquiredDateTime;
            metadata.CIGas = ciGasMode;
            metadata.Description = _acqDataField.Description;
            metadata.IonizationMode = ionizationMode;
        }

        public void ChangeFunction(string folderName, int functionIndex, CalibrationCoefficients calibrationCoefficients)
        {
            // Only split data with a lock-mass index has per-function k files, and Load must have
            // run so _acqDataField holds those values.
            if (_acqDataField.CurrentLockMassInfo < 0 || !_acqDataField.DataSplitting)
            {
                throw new InvalidOperationException();
            }
            // Function 0 keeps the plain K.dfa name and function 3 reads K3.dfa; the new values
            // overwrite the shared k array in place.
            string filename = functionIndex <= 0 ? "K.dfa" : $"K{functionIndex}.dfa";
            using (Stream input = new FileStream(Path.Combine(folderName, "LM", _acqDataField.CurrentLockMassInfo.ToString(), filename), FileMode.Open, FileAccess.Read))
            {
                ReadLockMassKArray(input, calibrationCoefficients.KArray);
            }
        }

        internal static void ReadAcquisitionDataField(Stream input, AcquisitionDataField acqDataField)
        {
            // Resetting defaults first means elements absent from the file leave the indexes at -1
            // and splitting false.
            acqDataField.Clear();
            using (var xmlReader = XmlReader.Create(input))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "CurrentCalibrationInfo":
                                acqDataField.CurrentCalibrationInfo = xmlReader.ReadElementContentAsInt();
                                break;
                            case "CurrentDriftCompensationInfo":
                                acqDataField.CurrentDriftCompensationInfo = xmlReader.ReadElementContentAsInt();
                                break;
                            case "CurrentLockMassInfo":
                                acqDataField.CurrentLockMassInfo = xmlReader.ReadElementContentAsInt();
                                break;
                            case "Description":
                                acqDataField.Description = xmlReader.ReadElementContentAsString();
                                break;
                            case "DataSplitting":
                                // Splitting is on only for the exact text Complete; any other
                                // value counts as unsplit.
                                acqDataField.DataSplitting = xmlReader.ReadElementContentAsString() == "Complete";
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores Coefficient elements in document order and returns how many were read through
        /// order, which is a count, not the polynomial order.
        /// </summary>
        internal static void ReadCalibField(Stream input, double[] coefficients, out int order)
        {
            order = 0;
            using (var xmlReader = XmlReader.Create(input))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Coefficient")
                    {
                        coefficients[order] = xmlReader.ReadElementContentAsDouble();
                        order++;
                    }
                }
            }
        }

        internal static void ReadDriftCompensationInfoField(Stream input, out double mass, out double flightTime)
        {
            mass = 0;
            flightTime = 0;
            using (var xmlReader = XmlReader.Create(input))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            case "Mass":
                                mass = xmlReader.ReadElementContentAsDouble();
                                break;
                            case "FlightTime":
                                flightTime = xmlReader.ReadElementContentAsDouble();
                                break;
                        }
                    }
                }
            }
        }

        internal static void ReadLockMassKArray(Stream input, double[] kArray)
        {
            using (var binaryReader = new BinaryReader(input))
            {
                // Skips a 16-byte header; an Int32 count follows, then that many doubles, in
                // BinaryReader's little-endian layout.
                binaryReader.BaseStream.Seek(16, SeekOrigin.Begin);

                var dataSize = binaryReader.ReadInt32();
                for (int i = 0; i < dataSize; i++)
                {
                    kArray[i] = binaryReader.ReadDouble();
                }

                // Pads the rest of the array with the last stored k so later scans reuse it: a
                // count of 3 in a 5-slot array gives k0, k1, k2, k2, k2.
                double lastValue = kArray[dataSize - 1];
                for (int i = dataSize - 1; i < kArray.Length; i++)
                {
                    kArray[i] = lastValue;
                }
            }
        }

        internal static void ReadHistoryField(Stream input, out DateTime startTime)
        {
            startTime = DateTime.MinValue;
            using (var xmlReader = XmlReader.Create(input))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "StartTime")
                    {
                        // If several StartTime elements exist the last one wins, and the text must
                        // be an XML dateTime.
                        startTime = xmlReader.ReadElementContentAsDateTime();
                    }
                }
            }
        }

        private static string FindMassMethodFileName(string path)
        {
            // Takes the first file, in enumeration order, ending with a known extension. It
            // returns null when none does, and that then maps to an empty mode.
            return Directory.EnumerateFiles(path).Where(file => IonizationModes.Any(item => file.EndsWith(item.Item2))).FirstOrDefault();
        }

        /// <summary>
        /// Pairs each ionization mode name with its method-file extension, dot included.
        /// </summary>
        private static readonly Tuple<string, string>[] IonizationModes = {
            Tuple.Create("EI+", ".pei"),
            Tuple.Create("EI-", ".nei"),
            Tuple.Create("EI+(eiFi)", ".vei"),
            Tuple.Create("FD+(eiFi)", ".vfd"),
            Tuple.Create("FI+(eiFi)", ".vfi"),
            Tuple.Create("FD+", ".pfd"),
            Tuple.Create("FI+", ".pfi"),
            Tuple.Create("CI+", ".pci"),
            Tuple.Create("CI-", ".nci"),
            Tuple.Create("ESI+", ".pes"),
            Tuple.Create("ESI-", ".nes"),
            Tuple.Create("APCI+", ".pap"),
            Tuple.Create("APCI-", ".nap"),
            Tuple.Create("Nano ESI+", ".pne"),
            Tuple.Create("Nano ESI-", ".nne"),
            Tuple.Create("Corona ESI+", ".pce"),
            Tuple.Create("Corona ESI-", ".nce"),
            Tuple.Create("Dual ESI+", ".pde"),
            Tuple.Create("Dual ESI-", ".nde"),
            Tuple.Create("ColdSpray+", ".pcs"),
            Tuple.Create("ColdSpray-", ".ncs"),
            Tuple.Create("DART+", ".pdt"),
            Tuple.Create("DART-", ".ndt")
        };

        internal static string ConvertIonizationModeNameFromFileExtension(string ext)
        {
            var mode = IonizationModes.Where(item => item.Item2 == ext).FirstOrDefault();
            // The match is exact and case-sensitive; unknown or null extensions give an empty
            // string.
            return mode != null ? mode.Item1 : "";
        }

        internal static void ReadCIGasNameField(Stream input, out string ciGasMode)
        {
            ciGasMode = "";
            using (var xmlReader = XmlReader.Create(input))
            {
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            // The last Name element in the file sets the gas name.
                            case "Name":
                                ciGasMode = xmlReader.ReadElementContentAsString();
                                break;
                        }
                    }
                }
            }
        }
    }
}

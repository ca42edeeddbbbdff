/*
 * Builds an acquisition folder in a fresh temporary directory, writes raw spectra into it with the
 * SOLLEVEL.File writers, then opens it with ProfileReader or CentroidReader and checks counts,
 * metadata, retention times, intensities and m/z. Folder lays down the XML metadata, calibration
 * coefficients, drift reference and lock-mass k files, and each test then writes the RD data files
 * it needs. Mz recomputes the expected m/z from the same coefficients, with a1 scaled by the
 * factor the reader is expected to apply, so a test passes only if the reader used that lock-mass
 * or drift factor.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Landavel.IO.Axel;
using SOLLEVEL.File;
using Xunit;

namespace Landavel.IO.Axel.Tests
{
    // Profile and centroid spectra of an acquisition folder, with m/z from the calibration polynomial.
    public class AxelReaderTests : IDisposable
    {
        const int NumPoints = 256;
        /// <summary>
        /// Polynomial terms a0, a1, a2 in flight time; Mz squares their sum, e.g. t = 22 and factor
        /// 1 give s = 0.5 + 17.6 + 0.968 = 19.068.
        /// </summary>
        static readonly double[] Coefficients = { 0.5, 0.8, 0.002 };
        /// <summary>
        /// A new GUID per instance keeps each test's folder apart from other tests and from earlier
        /// runs.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "axel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Passed by ref to every reader and writer call and used as the assertion message when a
        /// call returns false.
        /// </summary>
        string m_err = string.Empty;

        public AxelReaderTests() { Directory.CreateDirectory(m_dir); }
        /// <summary>
        /// Deletes recursively, so all written files go with the folder.
        /// </summary>
        public void Dispose() { Directory.Delete(m_dir, true); }

        /// <summary>
        /// Returns the full path so a caller can overwrite the file afterwards, as Folder does with
        /// the binary k files.
        /// </summary>
        string Put(string relPath, string text)
        {
            string path = Path.Combine(m_dir, relPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The profile lock-mass test passes drift -1 and expects variable calibration on, while
        /// CentroidReaderDrift passes 0 and expects it off, with the drift correction checked
        /// instead.
        /// </summary>
        void Folder(bool split, int drift, int lockMass)
        {
            Put("AcquisitionData.xml", "<AcquisitionData>\n <CurrentCalibrationInfo>0</CurrentCalibrationInfo>\n"
                + $" <CurrentDriftCompensationInfo>{drift}</CurrentDriftCompensationInfo>\n <CurrentLockMassInfo>{lockMass}</CurrentLockMassInfo>\n"
                + $" <Description>run 7</Description>\n <DataSplitting>{(split ? "Complete" : "None")}</DataSplitting>\n</AcquisitionData>");
            Put("AM/History.xml", "<History>\n <StartTime>2026-12-13T10:20:30</StartTime>\n</History>");
            // Left empty, yet the split profile test still expects IonizationMode "ESI+".
            Put("AM/Method.pes", "");
            Put("CA/0/Calib.xml", "<Calib>\n" + string.Concat(Coefficients.Select(c => $" <Coefficient>{c}</Coefficient>\n")) + "</Calib>");
            // Reference for the drift test: flight time 22 µs must come out as m/z 400.
            Put("DR/0/Drift.xml", "<Drift>\n <Mass>400</Mass>\n <FlightTime>22</FlightTime>\n</Drift>");
            // Lock-mass k per scan (16-byte header, count, doubles): function n has 1.01 + 0.01n, 1.02 + 0.01n.
            for (int n = 0; n < 3; n++)
            {
                var k = new MemoryStream();
                var w = new BinaryWriter(k);
                // The header is 16 zero bytes, then a 4-byte count and two 8-byte doubles, 36
                // bytes in all.
                w.Write(new byte[16]);
                w.Write(2);
                w.Write(1.01 + 0.01 * n);
                w.Write(1.02 + 0.01 * n);
                // Function 0 gets K.dfa and functions 1 and 2 get K1.dfa and K2.dfa; Put makes the
                // directory and an empty file, which WriteAllBytes then replaces.
                System.IO.File.WriteAllBytes(Put(n == 0 ? "LM/0/K.dfa" : $"LM/0/K{n}.dfa", ""), k.ToArray());
            }
        }

        /// <summary>
        /// The TOF axis starts at 20 µs with 0.01 µs steps, so point 255 sits at 22.55 µs; no test
        /// writes more than 5 spectra, under NumSpectraMax.
        /// </summary>
        static WriteParam Param(string name)
        {
            var p = new WriteParam { FileNameWithoutType = name, NumSpectraMax = 10 };
            p.TofAxisInfo.StartUsec = 20.0;
            p.TofAxisInfo.IntervalUsec = 0.01;
            p.TofAxisInfo.NumPoints = NumPoints;
            p.AcqInfo.NumSsAcq = 10;
            p.AcqInfo.TriggerIntervalUsec = 100;
            p.AcqInfo.TriggerPulseWidthUsec = 1;
            p.AcqInfo.AdcMaxValue = 255;
            return p;
        }

        /// <summary>
        /// Example: t = 20.5 and a1Factor = 1.03 give s = 0.5 + 16.892 + 0.8405 = 18.2325 and m/z ≈
        /// 332.424.
        /// </summary>
        static double Mz(double t, double a1Factor)
        {
            double s = Coefficients[0] + Coefficients[1] * a1Factor * t + Coefficients[2] * t * t;
            return s * s;
        }

        /// <summary>
        /// Point i of scan s has intensity offset + 300·s + i at retention 0.5·s s, e.g. offset
        /// 100, scan 1, point 50 gives 450.
        /// </summary>
        void WriteProfile(string name, int scans, int offset)
        {
            var writer = new ProfileWriter();
            Assert.True(writer.NewData(Param(Path.Combine(m_dir, "RD", name)), ref m_err), m_err);
            for (int s = 0; s < scans; s++)
            {
                var sp = new ProfileSpectrum { ScanIndex = s, RetTimeSec = 0.5 * s, TicValue = s, NumPoints = NumPoints,
                    OverflowIntensity = 2550, IntensityArray = Enumerable.Range(0, NumPoints).Select(i => offset + s * 300 + i).ToArray() };
                Assert.True(writer.AddSpectrum(sp, ref m_err), m_err);
            }
            writer.CloseData();
        }

        [Fact]
        public void ProfileReaderSplitLockMass()
        {
            Folder(true, -1, 0);
            Directory.CreateDirectory(Path.Combine(m_dir, "RD"));
            // Functions are written from 2 down to 0; function f has 3 + f scans and offset 100·f.
            for (int f = 2; f >= 0; f--) WriteProfile("MsData" + f, 3 + f, 100 * f);
            var reader = new Landavel.IO.Axel.ProfileReader();
            Assert.True(reader.OpenFile(m_dir, ref m_err), m_err);
            // The reader starts on function 0, hence 3 scans there even though function 2 has 5.
            Assert.Equal((3, 3, NumPoints, true), (reader.NumFunctions, reader.NumScans, reader.NumPointsSpectrum, reader.IsVariableCalibrationEnabled));
            Assert.Equal(("run 7", "ESI+", new DateTime(2026, 12, 13, 10, 20, 30)), (reader.Metadata.Description, reader.Metadata.IonizationMode, reader.Metadata.AcquiredDateTime));
            Assert.Equal((20.0, 0.01), (reader.TofAxis.Start, reader.TofAxis.Interval));

            Assert.True(reader.ReadSpectrum(1, ref m_err), m_err);
            Assert.Equal(0.5, reader.RetentionArray[1]);
            // Scan 1 of function 0 takes the second k of K.dfa, 1.02, so a1 becomes 0.816.
            Assert.Equal(1.02 * 0.8, reader.Calibration.Coefficient[1], 12);
            // i runs 0, 51, …, 255, covering the first and last point.
            for (int i = 0; i < NumPoints; i += 51)
            {
                Assert.Equal(Mz(20.0 + 0.01 * i, 1.02), reader.SpectrumMzArray[i], 9);
                Assert.Equal(300 + i, reader.SpectrumIntensityArray[i]);
            }

            Assert.True(reader.ChangeFunction(2, ref m_err), m_err);
            Assert.Equal((2, 5), (reader.FunctionIndex, reader.NumScans));
            // Function 2, scan 0 uses k = 1.01 + 0.02 = 1.03; point 50 lies at 20.5 µs with
            // intensity 200 + 0 + 50 = 250.
            Assert.True(reader.ReadSpectrum(0, ref m_err), m_err);
            Assert.Equal(Mz(20.5, 1.03), reader.SpectrumMzArray[50], 9);
            Assert.Equal(250, reader.SpectrumIntensityArray[50]);
            reader.CloseFile();
        }

        // Unsplit lock-mass data keeps its one k file when function 0 is chosen again.
        [Fact]
        public void ChangeFunctionOnUnsplitLockMass()
        {
            Folder(false, -1, 0);
            Directory.CreateDirectory(Path.Combine(m_dir, "RD"));
            WriteProfile("MsData", 3, 0);
            var bars = new BarWriter();
            // Bar data under the same base name as the profile file, one peak at 22 µs per scan.
            Assert.True(bars.NewData(Param(Path.Combine(m_dir, "RD", "MsData")), ref m_err), m_err);
            for (int s = 0; s < 3; s++)
                Assert.True(bars.AddSpectrum(new BarSpectrum { ScanIndex = s, RetTimeSec = s, NumPeaks = 1, XArray = new[] { 22.0 }, YArray = new[] { 5.0 }, OverflowBitArray = new BitArray(1) }, ref m_err), m_err);
            bars.CloseData();

            var profile = new Landavel.IO.Axel.ProfileReader();
            Assert.True(profile.OpenFile(m_dir, ref m_err), m_err);
            Assert.True(profile.ChangeFunction(0, ref m_err), m_err);
            Assert.True(profile.ReadSpectrum(1, ref m_err), m_err);
            // Scan 1 still gets 1.02 from K.dfa after function 0 is chosen again.
            Assert.Equal(1.02 * 0.8, profile.Calibration.Coefficient[1], 12);
            profile.CloseFile();
            var centroid = new CentroidReader();
            Assert.True(centroid.OpenFile(m_dir, ref m_err), m_err);
            Assert.True(centroid.ChangeFunction(0, ref m_err), m_err);
            Assert.True(centroid.ReadSpectrum(0, ref m_err), m_err);
            centroid.CloseFile();
        }

        [Fact]
        public void CentroidReaderDrift()
        {
            Folder(false, 0, 0);
            // Only the parameters are built here; RD is created before NewData runs.
            var p = Param(Path.Combine(m_dir, "RD", "MsData"));
            Directory.CreateDirectory(Path.Combine(m_dir, "RD"));
            var writer = new BarWriter();
            Assert.True(writer.NewData(p, ref m_err), m_err);
            for (int s = 0; s < 3; s++)
            {
                var sp = new BarSpectrum { ScanIndex = s, RetTimeSec = 1.0 + s, TicValue = 10, NumPeaks = 2,
                    XArray = new[] { 22.0, 22.5 - 0.1 * s }, YArray = new[] { 5.0, 6.0 + s }, OverflowBitArray = new BitArray(2) };
                Assert.True(writer.AddSpectrum(sp, ref m_err), m_err);
            }
            writer.CloseData();

            var reader = new CentroidReader();
            Assert.True(reader.OpenFile(m_dir, ref m_err), m_err);
            // One function, three scans, and no variable calibration.
            Assert.Equal((1, 3, false), (reader.NumFunctions, reader.NumScans, reader.IsVariableCalibrationEnabled));
            Assert.True(reader.ReadSpectrum(1, ref m_err), m_err);
            // Drift: a1 is scaled so that the flight time 22 us gives m/z 400.
            double k = (Math.Sqrt(400) - Math.Sqrt(Mz(22, 1))) / (0.8 * 22) + 1;
            Assert.Equal((2, 2.0), (reader.NumPointsSpectrum, reader.RetentionArray[1]));
            // Rounded to 9 digits because 22.5 − 0.1 is not exact in binary floating point.
            Assert.Equal(new[] { 22.0, 22.4 }, reader.SpectrumTofArray.Take(2).Select(x => Math.Round(x, 9)));
            Assert.Equal(new[] { 5.0, 7.0 }, reader.SpectrumIntensityArray.Take(2));
            // k = (20 − 19.068) / 17.6 + 1 ≈ 1.05295, which raises s at 22 µs by exactly 0.932 to
            // 20, so m/z is 400.
            Assert.Equal(400.0, reader.SpectrumMzArray[0], 9);
            Assert.Equal(Mz(22.4, k), reader.SpectrumMzArray[1], 9);
            reader.CloseFile();
        }
    }
}

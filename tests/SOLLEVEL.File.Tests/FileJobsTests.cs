/*
 * Writes profile and bar (centroid) data sets into a fresh temporary folder and reads them back
 * with the matching readers. It also checks retention-time lookups, splitting an interleaved set
 * into one set per function, deleting file pairs, and merging flight-time ranges into index
 * ranges. Every file call reports failure through a bool and a ref error string, and each
 * assertion uses that string as its message. Profile scans use a generated pattern that puts
 * points 5–7 at, above and just below the overflow value, so clipping and overflow flags are
 * exercised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SOLLEVEL;
using SOLLEVEL.File;
using Xunit;

namespace SOLLEVEL.File.Tests
{
    public class FileJobsTests : IDisposable
    {
        const int NumPoints = 256;
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "sollevel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Error text from the last failing call; passed by ref to every file operation and shown
        /// as the assertion message.
        /// </summary>
        string m_err = string.Empty;

        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own folder, and Dispose
        /// removes it recursively.
        /// </summary>
        public FileJobsTests() { Directory.CreateDirectory(m_dir); }
        public void Dispose() { Directory.Delete(m_dir, true); }

        // Axis 10.000 .. 10.255 us; RetIntervalMsec = numSsAcq * 0.1.
        WriteParam Param(string name, int numSsAcq, int adcMaxValue, int numSpectraMax)
        {
            // FileNameWithoutType has no extension; each writer adds its own pair of files to it.
            var p = new WriteParam { FileNameWithoutType = Path.Combine(m_dir, name), NumSpectraMax = numSpectraMax };
            p.TofAxisInfo.StartUsec = 10.0;
            p.TofAxisInfo.IntervalUsec = 0.001;
            p.TofAxisInfo.NumPoints = NumPoints;
            p.AcqInfo.NumSsAcq = numSsAcq;
            // By the axis comment above, NumSsAcq 10 gives a retention interval of 1 ms and 1000
            // gives 100 ms.
            p.AcqInfo.TriggerIntervalUsec = 100;
            p.AcqInfo.TriggerPulseWidthUsec = 1;
            // Together with NumSsAcq this sets MaxValueOfAveragerOutput and the bytes per point
            // checked in ProfileWriteRead.
            p.AcqInfo.AdcMaxValue = adcMaxValue;
            return p;
        }

        /// <summary>
        /// Points 5, 6 and 7 give overflow, overflow + 100 and overflow - 1. Every other point
        /// falls in min..overflow-1. For example, with min 7 and overflow 100, point 1 of scan 0
        /// gives 7 + 37 % 93 = 44.
        /// </summary>
        static int Value(int scan, int point, int min, int overflow)
        {
            if (point == 5) return overflow;
            if (point == 6) return overflow + 100;
            if (point == 7) return overflow - 1;
            return min + (point * 37 + scan * 11) % (overflow - min);
        }

        // Writes scans with RetTimeSec = retTimes[i], MinIntensity 7 + i, OverflowIntensity = MaxValueOfAveragerOutput.
        void WriteProfile(WriteParam p, double[] retTimes)
        {
            var writer = new ProfileWriter();
            // NewData must succeed before noise or spectra are written, and CloseData finishes the
            // set.
            Assert.True(writer.NewData(p, ref m_err), m_err);
            Assert.True(writer.WriteNoiseValue(3.5, ref m_err), m_err);
            for (int s = 0; s < retTimes.Length; s++)
            {
                var sp = new ProfileSpectrum { ScanIndex = s, RetTimeSec = retTimes[s], TicValue = 100 + s, NumPoints = NumPoints,
                    MinIntensity = 7 + s, OverflowIntensity = p.AcqInfo.MaxValueOfAveragerOutput, IntensityArray = new int[NumPoints] };
                for (int i = 0; i < NumPoints; i++) sp.IntensityArray[i] = Value(s, i, sp.MinIntensity, sp.OverflowIntensity);
                Assert.True(writer.AddSpectrum(sp, ref m_err), m_err);
            }
            writer.CloseData();
        }

        void WriteBar(WriteParam p, double[] retTimes)
        {
            var writer = new BarWriter();
            Assert.True(writer.NewData(p, ref m_err), m_err);
            Assert.True(writer.WriteNoiseValue(2.25, ref m_err), m_err);
            for (int s = 0; s < retTimes.Length; s++)
            {
                // n = s % 4 gives 0, 1, 2, 3 peaks, repeating every four scans.
                int n = s % 4;   // scan 0 has no peaks
                var sp = new BarSpectrum { ScanIndex = s, RetTimeSec = retTimes[s], TicValue = 50 + s, NumPeaks = n,
                    XArray = new double[n], YArray = new double[n], OverflowBitArray = new BitArray(n) };
                for (int k = 0; k < n; k++)
                {
                    sp.XArray[k] = 10.012345678 + 0.05 * k + 0.001 * s;
                    // Peak 1 holds a very large Y to check that wide intensities survive the round
                    // trip; peak 2 is the one flagged as overflow.
                    sp.YArray[k] = k == 1 ? 549755813887.0 : 1000 * s + k;
                    sp.OverflowBitArray[k] = k == 2;
                }
                Assert.True(writer.AddSpectrum(sp, ref m_err), m_err);
            }
            writer.CloseData();
        }

        static double[] Times(params double[] t) { return t; }

        static double[] Even(int n, double intervalSec) { return Enumerable.Range(0, n).Select(i => 1.0 + i * intervalSec).ToArray(); }

        // Profile write and read back, whole axis and selected ranges, 2/3/4 bytes per point with overflow.
        [Theory]
        [InlineData(10, 255, 2)]
        [InlineData(1000, 255, 3)]
        [InlineData(1000, 65535, 4)]
        public void ProfileWriteRead(int numSsAcq, int adcMaxValue, int numBytes)
        {
            var p = Param("prof", numSsAcq, adcMaxValue, 10);
            WriteProfile(p, Times(1.0, 1.25, 1.5));
            // Three scans × 256 points × numBytes: the .RPS file size matches the packed
            // intensities exactly, which pins the bytes per point.
            Assert.Equal(3L * NumPoints * numBytes, new FileInfo(p.FileNameWithoutType + ".RPS").Length);

            var reader = new ProfileReader();
            Assert.True(reader.OpenData(p.FileNameWithoutType, ref m_err), m_err);
            // Per the theory data: 2 bytes for 10 × 255, 3 for 1000 × 255, and 4 for 1000 × 65535.
            Assert.Equal(numBytes, reader.AcqInfo.NumBytesOfDatum);
            Assert.Equal(3, reader.NumSpectra);
            Assert.Equal(3.5, reader.NoiseValue);
            Assert.Equal(1.25, reader.RetTimeSecArray[1]);
            Assert.Equal(102.0, reader.TicValueArray[2]);
            // Values at or above overflow read back clipped to overflow with the flag set, so
            // point 6 (overflow + 100) reads as overflow.
            int overflow = p.AcqInfo.MaxValueOfAveragerOutput;
            var intensities = new double[NumPoints];
            var flags = new BitArray(NumPoints);
            for (int s = 0; s < 3; s++)
            {
                Assert.True(reader.ReadSpectrum(s, intensities, flags, ref m_err), m_err);
                for (int i = 0; i < NumPoints; i++)
                {
                    int v = Value(s, i, 7 + s, overflow);
                    Assert.Equal(Math.Min(v, overflow), intensities[i]);
                    Assert.Equal(v >= overflow, flags[i]);
                }
            }
            // Filled with -1 first, so points outside the requested ranges can be seen to stay
            // untouched.
            var part = Enumerable.Repeat(-1.0, NumPoints).ToArray();
            // Both ends are inclusive: indices 3..8 and 200..255.
            var ranges = new List<IndexRange> { new IndexRange(3, 8), new IndexRange(200, 255) };
            // flags is reused from the loop above; only the values are checked for this ranged
            // read.
            Assert.True(reader.ReadSpectrum(2, ranges, part, flags, ref m_err), m_err);
            for (int i = 0; i < NumPoints; i++)
                Assert.Equal((i >= 3 && i <= 8) || i >= 200 ? intensities[i] : -1.0, part[i]);
            reader.CloseData();
        }

        // Scans by retention time.
        [Fact]
        public void RetentionTimeLookups()
        {
            var p = Param("rt", 10, 255, 10);
            WriteProfile(p, Times(1.0, 1.5, 2.0, 2.5, 3.0));
            var reader = new ProfileReader();
            Assert.True(reader.OpenData(p.FileNameWithoutType, ref m_err), m_err);
            // 0.0 lies before the first scan and gives 0. 1.74 and 1.76 go to the nearest scan, at
            // 1.5 and 2.0, giving 1 and 2. 99 is clamped to the last index, 4.
            Assert.Equal(new[] { 0, 1, 2, 4 }, new[] { 0.0, 1.74, 1.76, 99.0 }.Select(reader.RetTimeSecToScanIndex));
            int start = -1, end = -1;
            // 1.9 lies between scans at 1.5 and 2.0, and 2.1 between 2.0 and 2.5. The range widens
            // outward to 1..3, while exact times (the next call) give 1..2.
            reader.RetTimeSecToScanIndexRange(1.9, 2.1, ref start, ref end);
            Assert.Equal((1, 3), (start, end));
            reader.RetTimeSecToScanIndexRange(1.5, 2.0, ref start, ref end);
            Assert.Equal((1, 2), (start, end));
            // Overlap is enough: 0.5..1.2 starts before the data but overlaps the first scan.
            Assert.True(reader.InRetTimeRange(0.5, 1.2, ref m_err));
            // A range entirely after the last scan (3.0) is refused with one error code, and a
            // reversed range gets another.
            Assert.False(reader.InRetTimeRange(3.5, 4.0, ref m_err));
            Assert.StartsWith("Error 12121441", m_err);
            Assert.False(reader.InRetTimeRange(2.0, 1.0, ref m_err));
            Assert.StartsWith("Error 12121440", m_err);
            // Five scans 0.5 s apart average to 0.5, compared to 12 decimal places.
            Assert.Equal(0.5, reader.CalcAverageRetIntervalSec(), 12);
            reader.CloseData();
        }

        // Bar (centroid) write and read back.
        [Fact]
        public void BarWriteRead()
        {
            var p = Param("bar", 10, 255, 10);
            WriteBar(p, Times(1.0, 1.5, 2.0, 2.5));
            var reader = new BarReader();
            Assert.True(reader.OpenData(p.FileNameWithoutType, ref m_err), m_err);
            Assert.Equal(4, reader.NumSpectra);
            Assert.Equal(2.25, reader.NoiseValue);
            Assert.Equal(new[] { 0, 1, 2, 3 }, reader.NumPeaksArray.Take(4));
            // The caller supplies arrays big enough for the largest spectrum; the reader fills the
            // first NumPeaks entries.
            var sp = new BarSpectrum { XArray = new double[8], YArray = new double[8], OverflowBitArray = new BitArray(8) };
            Assert.True(reader.ReadSpectrum(3, sp, ref m_err), m_err);
            // Scan 3 has TIC 50 + 3 and three peaks.
            Assert.Equal((3, 2.5, 53.0, 3), (sp.ScanIndex, sp.RetTimeSec, sp.TicValue, sp.NumPeaks));
            // X is 10.012345678 + 0.05k + 0.001·3 for scan 3, rounded to 9 places to remove
            // floating-point error.
            Assert.Equal(new[] { 10.015345678, 10.065345678, 10.115345678 }, sp.XArray.Take(3).Select(x => Math.Round(x, 9)));
            // Y is 1000·3 + k, except peak 1's large value.
            Assert.Equal(new[] { 3000.0, 549755813887.0, 3002.0 }, sp.YArray.Take(3));
            Assert.Equal(new[] { false, false, true }, new[] { sp.OverflowBitArray[0], sp.OverflowBitArray[1], sp.OverflowBitArray[2] });
            reader.CloseData();
        }

        // Split an interleaved data set by function; the gap after scan 2 skips function 1.
        [Fact]
        public void SplitByFunction()
        {
            var p = Param("mix", 10, 255, 20);
            // d is one retention interval in seconds, 1 ms for NumSsAcq 10. The scan times step by
            // d, except for a gap of 2d after the third scan.
            double d = p.AcqInfo.RetIntervalMsec / 1000.0;
            var times = new[] { 0, 1, 2, 4, 5, 6, 7, 8 }.Select(i => 1.0 + i * d).ToArray();
            WriteProfile(p, times);
            WriteBar(p, times);
            var outs = new[] { Path.Combine(m_dir, "f0"), Path.Combine(m_dir, "f1") };
            // The expected assignment follows the parity of each scan's time slot. Slots
            // 0,1,2,4,5,6,7,8 put scans 0,2,3,5,7 in function 0 and scans 1,4,6 in function 1.
            int[][] expected = { new[] { 0, 2, 3, 5, 7 }, new[] { 1, 4, 6 } };

            var src = new ProfileReader();
            Assert.True(src.OpenData(p.FileNameWithoutType, ref m_err), m_err);
            // The source spectra are read first, so each split scan can be compared with its
            // original.
            var srcSpectra = Enumerable.Range(0, 8).Select(s => { var a = new double[NumPoints]; src.ReadSpectrum(s, a, new BitArray(NumPoints), ref m_err); return a; }).ToArray();
            src.CloseData();
            // The splitter gets a reader, one writer per output, and a scratch spectrum whose
            // array fits NumPoints.
            var splitter = new ProfileSplitter(new ProfileReader(), new[] { new ProfileWriter(), new ProfileWriter() },
                new ProfileSpectrum { IntensityArray = new int[NumPoints] });
            Assert.True(splitter.Split(p.FileNameWithoutType, outs, CancellationToken.None, ref m_err), m_err);
            for (int f = 0; f < 2; f++)
            {
                var r = new ProfileReader();
                Assert.True(r.OpenData(outs[f], ref m_err), m_err);
                Assert.Equal(expected[f].Length, r.NumSpectra);
                // The noise value is carried over to each output set.
                Assert.Equal(3.5, r.NoiseValue);
                for (int k = 0; k < r.NumSpectra; k++)
                {
                    Assert.Equal(times[expected[f][k]], r.RetTimeSecArray[k]);
                    var a = new double[NumPoints];
                    Assert.True(r.ReadSpectrum(k, a, new BitArray(NumPoints), ref m_err), m_err);
                    Assert.Equal(srcSpectra[expected[f][k]], a);
                }
                r.CloseData();
            }

            var barSplitter = new BarSplitter(new BarReader(), new[] { new BarWriter(), new BarWriter() },
                new BarSpectrum { XArray = new double[8], YArray = new double[8], OverflowBitArray = new BitArray(8) });
            Assert.True(barSplitter.Split(p.FileNameWithoutType, outs, CancellationToken.None, ref m_err), m_err);
            var br = new BarReader();
            Assert.True(br.OpenData(outs[1], ref m_err), m_err);
            // Bar splitting uses the same assignment, so function 1's peak counts are 1, 4, 6 mod
            // 4, which gives 1, 0, 2.
            Assert.Equal(expected[1].Select(s => s % 4), br.NumPeaksArray.Take(br.NumSpectra));
            var sp = new BarSpectrum { XArray = new double[8], YArray = new double[8], OverflowBitArray = new BitArray(8) };
            Assert.True(br.ReadSpectrum(2, sp, ref m_err), m_err);
            // Output scan 2 of function 1 is source scan 6: two peaks, with the first Y equal to
            // 1000·6 = 6000.
            Assert.Equal((times[6], 2, 6000.0), (sp.RetTimeSec, sp.NumPeaks, sp.YArray[0]));
            br.CloseData();
        }

        // Delete both file pairs.
        [Fact]
        public void DeleteDataSets()
        {
            var p = Param("del", 10, 255, 10);
            WriteProfile(p, Times(1.0, 2.0));
            WriteBar(p, Times(1.0, 2.0));
            // Each data set writes two files.
            Assert.Equal(4, Directory.GetFiles(m_dir).Length);
            Assert.True(ProfileDeleter.Delete(p.FileNameWithoutType, ref m_err), m_err);
            // Deleting the profile set leaves only the bar pair.
            Assert.Equal(new[] { ".RBC", ".RBS" }, Directory.GetFiles(m_dir).Select(Path.GetExtension).OrderBy(x => x));
            Assert.True(BarDeleter.Delete(p.FileNameWithoutType, ref m_err), m_err);
            Assert.Empty(Directory.GetFiles(m_dir));
            // A deleted set can no longer be opened.
            Assert.False(new ProfileReader().OpenData(p.FileNameWithoutType, ref m_err));
        }

        // Flight-time ranges to merged index ranges, many with the same start.
        [Fact]
        public void MergeTofRanges()
        {
            // The axis runs 0..127.5 µs in 0.5 µs steps, so the index is time / 0.5.
            var merger = new TofRangeMerger(new TofAxisInfo { StartUsec = 0.0, IntervalUsec = 0.5, NumPoints = NumPoints });
            // Twenty ranges all start at 1.0 µs and end from 1.5 to 11.0 µs, which is indices
            // 2..22. The expected merge is 1..23, so each range is widened by one point on each
            // side before merging.
            for (int k = 20; k >= 1; k--) Assert.True(merger.AddTofRange(1.0, 1.0 + 0.5 * k, ref m_err), m_err);
            // Added before the range it follows: 50.0..60.0 (100..120) and 60.5..61.0 (121..122)
            // still merge, widened to 99..123.
            Assert.True(merger.AddTofRange(60.5, 61.0, ref m_err), m_err);
            Assert.True(merger.AddTofRange(50.0, 60.0, ref m_err), m_err);
            Assert.True(merger.AddTofRange(127.0, 127.5, ref m_err), m_err);
            // A reversed range is refused, and 128.0 lies past the last point (127.5), so it is
            // refused too.
            Assert.False(merger.AddTofRange(5.0, 4.0, ref m_err));
            Assert.False(merger.AddTofRange(1.0, 128.0, ref m_err));
            // 127.0..127.5 is 254..255, widened to 253 and kept at 255 as the axis end.
            Assert.Equal(new[] { (1, 23), (99, 123), (253, 255) }, merger.GetMergeRanges().Select(r => (r.StartIndex, r.EndIndex)));
        }
    }
}

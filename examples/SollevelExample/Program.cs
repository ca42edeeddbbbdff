// Example: writes a small profile data set with SOLLEVEL.File into an acquisition folder it makes,
// then reads it back through Landavel.IO.Axel and prints each scan with its m/z.
// Usage: SollevelExample.exe [folder]   (run with MONO_IOMAP=all under Mono: the reader names RD\MsData)
using System;
using System.IO;
using System.Linq;
using SOLLEVEL.File;

static class Program
{
    static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "SollevelExample");
        // With no argument the data goes to a fixed folder under the temp directory, which is
        // reused on later runs; CreateDirectory makes any missing parents and leaves existing
        // folders as they are.
        Directory.CreateDirectory(Path.Combine(folder, "RD"));
        Directory.CreateDirectory(Path.Combine(folder, "AM"));
        // The calibration subfolder number matches the CurrentCalibrationInfo value written just
        // below.
        Directory.CreateDirectory(Path.Combine(folder, "CA", "0"));
        File.WriteAllText(Path.Combine(folder, "AcquisitionData.xml"),
            "<AcquisitionData>\n <CurrentCalibrationInfo>0</CurrentCalibrationInfo>\n <Description>example run</Description>\n</AcquisitionData>\n");
        File.WriteAllText(Path.Combine(folder, "AM", "History.xml"), "<History>\n <StartTime>2026-12-13T09:00:00</StartTime>\n</History>\n");
        File.WriteAllText(Path.Combine(folder, "AM", "Method.pes"), "");
        // sqrt(m/z) = 0.5 + 1.0 * t[us]
        File.WriteAllText(Path.Combine(folder, "CA", "0", "Calib.xml"), "<Calib>\n <Coefficient>0.5</Coefficient>\n <Coefficient>1.0</Coefficient>\n</Calib>\n");

        string err = string.Empty;
        // The writer adds the .RPC and .RPS extensions to FileNameWithoutType, as the message
        // after CloseData shows; there is room for 100 spectra, though only 5 are written.
        var param = new WriteParam { FileNameWithoutType = Path.Combine(folder, "RD", "MsData"), NumSpectraMax = 100 };
        param.TofAxisInfo.StartUsec = 10.0;
        param.TofAxisInfo.IntervalUsec = 0.01;
        // The axis runs from 10.00 to 19.99 us in 0.01 us steps. By the calibration above, that
        // spans m/z (0.5 + 10)^2 = 110.250 to (0.5 + 19.99)^2 = 419.840, the range printed after
        // reading.
        param.TofAxisInfo.NumPoints = 1000;
        param.AcqInfo.NumSsAcq = 1000;
        param.AcqInfo.TriggerIntervalUsec = 100;
        param.AcqInfo.TriggerPulseWidthUsec = 1;
        param.AcqInfo.AdcMaxValue = 255;
        var writer = new ProfileWriter();
        if (!writer.NewData(param, ref err)) { Console.Error.WriteLine(err); return 1; }
        for (int scan = 0; scan < 5; scan++)
        {
            // One peak per scan, moving 0.5 us later each scan.
            double centre = 12.0 + 0.5 * scan;
            var spectrum = new ProfileSpectrum { ScanIndex = scan, RetTimeSec = 0.1 * (scan + 1), NumPoints = 1000,
                OverflowIntensity = param.AcqInfo.MaxValueOfAveragerOutput, IntensityArray = new int[1000] };
            for (int i = 0; i < 1000; i++)
            {
                double t = param.TofAxisInfo.TofUsecFromIndex(i);
                // Each point is a baseline of 20 plus a Gaussian of height 10000 with a 1/e
                // half-width of 0.05 us, which is five points: the centre point gets 10020 and the
                // points 0.05 us either side get 20 + 3678 = 3698.
                spectrum.IntensityArray[i] = 20 + (int)(10000 * Math.Exp(-Math.Pow((t - centre) / 0.05, 2)));
            }
            // Enumerable.Sum over int throws on overflow. Here each total is about 108,000: 20 x
            // 1000 of baseline plus roughly 88,600 under the peak.
            spectrum.TicValue = spectrum.IntensityArray.Sum();
            if (!writer.AddSpectrum(spectrum, ref err)) { Console.Error.WriteLine(err); return 1; }
        }
        writer.CloseData();
        Console.WriteLine("wrote {0}.RPC/.RPS", param.FileNameWithoutType);

        var reader = new Landavel.IO.Axel.ProfileReader();
        // OpenFile takes the acquisition folder, not the RD file name.
        if (!reader.OpenFile(folder, ref err)) { Console.Error.WriteLine(err); return 1; }
        Console.WriteLine("{0}, {1}, {2:s}: {3} scans x {4} points, m/z {5:F3} .. {6:F3}", reader.Metadata.Description,
            reader.Metadata.IonizationMode, reader.Metadata.AcquiredDateTime, reader.NumScans, reader.NumPointsSpectrum,
            reader.SpectrumMzArray[0], reader.SpectrumMzArray[reader.NumPointsSpectrum - 1]);
        for (int scan = 0; scan < reader.NumScans; scan++)
        {
            if (!reader.ReadSpectrum(scan, ref err)) { Console.Error.WriteLine(err); return 1; }
            // Array.IndexOf returns the first occurrence of the maximum, so top always lies within
            // the first NumPointsSpectrum entries. For scan 0 the peak sits at index (12.0 - 10.0)
            // / 0.01 = 200, which prints 12.00 us and m/z 12.5^2 = 156.250.
            int top = Array.IndexOf(reader.SpectrumIntensityArray, reader.SpectrumIntensityArray.Take(reader.NumPointsSpectrum).Max());
            Console.WriteLine("scan {0}  RT {1:F2} s  TIC {2}  peak at {3:F2} us: m/z {4:F3}, intensity {5}", scan,
                reader.RetentionArray[scan], reader.TicArray[scan], reader.TofAxis.Start + top * reader.TofAxis.Interval,
                reader.SpectrumMzArray[top], reader.SpectrumIntensityArray[top]);
        }
        reader.CloseFile();
        return 0;
    }
}

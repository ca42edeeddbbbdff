// Stand-in for the data system SDK: parses an injection's plain-text data file and serves its
// chromatograms, instrument traces, spectra matrices and raw spectra. Layout of the file:
//   key=value lines of the injection (Acquisition, Volume, AcquisitionMethod, ...), then sections
//   "[kind name]" with kind chromatogram, trace (rows "x y"), spectra (a UV spectra matrix),
//   uv or ms (raw signals); spectra rows are "time x:y x:y ...". Lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Agilent.OpenLab.DataAnalysis.Api;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;

namespace Agilent.OpenLab.StandIn
{
    internal class InjectionFile
    {
        internal class Section
        {
            internal string Kind;
            internal string Name;
            internal Dictionary<string, string> Keys = new Dictionary<string, string>();
            internal List<string> Rows = new List<string>();

            internal string Get(string aKey, string aDefault = "")
            {
                return Keys.TryGetValue(aKey, out string value) ? value : aDefault;
            }

            internal double GetNumber(string aKey, double aDefault)
            {
                return Keys.ContainsKey(aKey) ? Number(Keys[aKey]) : aDefault;
            }
        }

        internal Section Header = new Section { Kind = "", Name = "" };
        internal List<Section> Sections = new List<Section>();

        internal static double Number(string aText)
        {
            return double.Parse(aText, CultureInfo.InvariantCulture);
        }

        internal static InjectionFile Load(string aPath)
        {
            using (StreamReader reader = new StreamReader(aPath))
                return Parse(reader);
        }

        /// <summary>Reads key=value lines and sections; the same layout serves sample and result files.</summary>
        internal static InjectionFile Parse(TextReader aReader)
        {
            InjectionFile file = new InjectionFile();
            Section current = file.Header;
            string line;
            while ((line = aReader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string[] parts = line.Substring(1, line.Length - 2).Trim().Split(new[] { ' ' }, 2);
                    current = new Section { Kind = parts[0].ToLowerInvariant(), Name = parts.Length > 1 ? parts[1].Trim() : "" };
                    file.Sections.Add(current);
                }
                else if (line.Contains("="))
                {
                    int idx = line.IndexOf('=');
                    current.Keys[line.Substring(0, idx).Trim()] = line.Substring(idx + 1).Trim();
                }
                else
                    current.Rows.Add(line);
            }
            return file;
        }

        internal static string[] Fields(string aRow)
        {
            return aRow.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>"2024-03-05T10:12:00;analyst" gives an audit entry; an empty text gives null.</summary>
        internal static IAuditInfo Audit(string aText)
        {
            if (string.IsNullOrEmpty(aText))
                return null;
            string[] parts = aText.Split(';');
            return new AuditInfo(DateTime.Parse(parts[0], CultureInfo.InvariantCulture), parts.Length > 1 ? parts[1] : "");
        }

        /// <summary>"channel;type;serial", e.g. "DAD1A;UvVis;DE123".</summary>
        internal static IDetector Detector(string aText)
        {
            string[] parts = (aText ?? "").Split(';');
            Enum.TryParse(parts.Length > 1 ? parts[1] : "", true, out DetectorType type);
            return new DetectorInfo(parts[0], type, parts.Length > 2 ? parts[2] : "");
        }
    }

    internal class AuditInfo : IAuditInfo
    {
        public DateTime Timestamp { get; }
        public string Username { get; }

        internal AuditInfo(DateTime aTimestamp, string aUsername)
        {
            Timestamp = aTimestamp;
            Username = aUsername;
        }
    }

    internal class DetectorInfo : IDetector
    {
        public string ChannelName { get; }
        public DetectorType Type { get; }
        public string SerialNumber { get; }

        internal DetectorInfo(string aChannelName, DetectorType aType, string aSerialNumber)
        {
            ChannelName = aChannelName;
            Type = aType;
            SerialNumber = aSerialNumber;
        }
    }

    internal class Axis : IAxis
    {
        public string Label { get; }
        public string Unit { get; }

        /// <summary>"label;unit", e.g. "Time;min".</summary>
        internal Axis(string aText)
        {
            string[] parts = (aText ?? "").Split(';');
            Label = parts[0];
            Unit = parts.Length > 1 ? parts[1] : "";
        }
    }

    internal class PointCollection : List<DataPoint>, IDataPointCollection
    {
    }

    /// <summary>A chromatogram or instrument trace: rows of "x y".</summary>
    internal class TextSignal : IChromatogram, IInstrumentTrace, IChromatogramData, IInstrumentTraceData
    {
        private readonly InjectionFile.Section section;

        public string Name => section.Name;
        public string Description => section.Get("Description");
        public IDetector Detector => InjectionFile.Detector(section.Get("Detector"));
        public IDataPointCollection DataPoints { get; }
        public IAxis XAxis => new Axis(section.Get("XAxis", "Time;min"));
        public IAxis YAxis => new Axis(section.Get("YAxis"));

        internal TextSignal(InjectionFile.Section aSection)
        {
            section = aSection;
            PointCollection points = new PointCollection();
            foreach (string row in aSection.Rows)
            {
                string[] f = InjectionFile.Fields(row);
                points.Add(new DataPoint(InjectionFile.Number(f[0]), InjectionFile.Number(f[1])));
            }
            DataPoints = points;
        }

        IChromatogramData IChromatogram.GetData() => this;
        IInstrumentTraceData IInstrumentTrace.GetData() => this;
    }

    internal class Spectrum : ISpectrumData
    {
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public string XUnit { get; internal set; }
        public string YUnit { get; internal set; }
        public double? Time { get; internal set; }
        public string TimeUnit { get; internal set; }
        public IData Data { get; internal set; }
    }

    /// <summary>The spectra of a section: each row "time x:y x:y ...".</summary>
    internal class SpectraData : ISpectraData
    {
        public IEnumerable<ISpectrumData> Data { get; }

        internal SpectraData(InjectionFile.Section aSection)
        {
            List<ISpectrumData> spectra = new List<ISpectrumData>();
            foreach (string row in aSection.Rows)
            {
                string[] f = InjectionFile.Fields(row);
                double[][] points = f.Skip(1).Select(p => p.Split(':').Select(InjectionFile.Number).ToArray()).ToArray();
                spectra.Add(new Spectrum
                {
                    Name = aSection.Name,
                    Description = aSection.Get("Description"),
                    XUnit = aSection.Get("XUnit"),
                    YUnit = aSection.Get("YUnit"),
                    Time = InjectionFile.Number(f[0]),
                    TimeUnit = aSection.Get("TimeUnit", "min"),
                    Data = MakeData(points.Select(p => p[0]).ToArray(), points.Select(p => p[1]).ToArray())
                });
            }
            Data = spectra;
        }

        /// <summary>An evenly spaced X grid (as a UV detector's) gives EquidistantData.</summary>
        private static IData MakeData(double[] aX, double[] aY)
        {
            if (aX.Length < 2)
                return new Data(aX, aY);
            double step = aX[1] - aX[0];
            for (int i = 2; i < aX.Length; i++)
                if (Math.Abs(aX[i] - aX[i - 1] - step) > 1e-9)
                    return new Data(aX, aY);
            return new EquidistantData(aX[0], step, aY);
        }
    }

    internal class TextSpectraMatrix : ISpectraMatrix
    {
        private readonly InjectionFile.Section section;

        public string Name => section.Name;
        public string Description => section.Get("Description");
        public IDetector Detector => InjectionFile.Detector(section.Get("Detector"));

        internal TextSpectraMatrix(InjectionFile.Section aSection)
        {
            section = aSection;
        }

        public ISpectraData GetSpectra() => new SpectraData(section);
    }
}

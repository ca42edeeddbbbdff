// Stand-in for the data system SDK's spectra types and raw-data reader: only the members
// openlab2mcds calls. The reader parses an injection's plain-text data file (InjectionFile.cs).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;
using Agilent.OpenLab.StandIn;

namespace Agilent.OpenLab.Framework.DataAccess.CoreTypes
{
    public interface IData
    {
        double[] XValues { get; }
        double[] YValues { get; }
    }

    public class Data : IData
    {
        public double[] XValues { get; protected set; }
        public double[] YValues { get; protected set; }

        public Data(double[] aX, double[] aY)
        {
            XValues = aX;
            YValues = aY;
        }
    }

    /// <summary>Points on an even X grid: XMin, XMin + XStep, ...</summary>
    public class EquidistantData : Data
    {
        public double XMin { get; }
        public double XStep { get; }

        public EquidistantData(double aXMin, double aXStep, double[] aY) : base(null, aY)
        {
            XMin = aXMin;
            XStep = aXStep;
            XValues = aY.Select((y, i) => aXMin + i * aXStep).ToArray();
        }
    }

    public interface ISpectrumData
    {
        string Name { get; }
        string Description { get; }
        string XUnit { get; }
        string YUnit { get; }
        double? Time { get; }
        string TimeUnit { get; }
        IData Data { get; }
    }

    public interface ISpectraData
    {
        IEnumerable<ISpectrumData> Data { get; }
    }
}

namespace Agilent.OpenLab.RawData
{
    public enum SpectraDetectorType { UV, MS }

    public class SignalMetadata
    {
        public SpectraDetectorType DetectorType { get; internal set; }
        public string TraceId { get; internal set; }
        public string ChannelName { get; internal set; }
        public string Description { get; internal set; }
        public string TypeOfSignal { get; internal set; }
        public int DeviceNumber { get; internal set; }
        public string DeviceName { get; internal set; }
        public double StartTime { get; internal set; }
        public double EndTime { get; internal set; }
        public double Min { get; internal set; }
        public double Max { get; internal set; }
        public string Units { get; internal set; }
        public double Slope { get; internal set; }
        public double ScaleFactor { get; internal set; }
        public int NumberOfRecords { get; internal set; }
        public int NumberOfValues { get; internal set; }
        public int DataContentSequenceNumber { get; internal set; }
        public string DataContentType { get; internal set; }
        public string DataChannelDescription { get; internal set; }
        public string DataChannelName { get; internal set; }
    }

    /// <summary>Reads the raw UV ("uv") and MS ("ms") signals of an injection data file.</summary>
    public class RawDataReader : System.IDisposable
    {
        private readonly List<InjectionFile.Section> signals;

        public IEnumerable<SignalMetadata> Signals { get; }

        public RawDataReader(Stream aStream)
        {
            InjectionFile file;
            using (StreamReader reader = new StreamReader(aStream, System.Text.Encoding.UTF8, true, 4096, true))
                file = InjectionFile.Parse(reader);
            signals = file.Sections.Where(s => s.Kind == "uv" || s.Kind == "ms").ToList();
            Signals = signals.Select((s, i) => GetMetadata(s, i + 1)).ToList();
        }

        public ISpectraData ReadSpectraData(string aTraceId)
        {
            InjectionFile.Section section = signals.FirstOrDefault(s => s.Name == aTraceId);
            if (section == null)
                throw new KeyNotFoundException("No signal '" + aTraceId + "'");
            return new SpectraData(section);
        }

        private static SignalMetadata GetMetadata(InjectionFile.Section aSection, int aNumber)
        {
            List<ISpectrumData> spectra = new SpectraData(aSection).Data.ToList();
            double[] y = spectra.SelectMany(s => s.Data.YValues).DefaultIfEmpty().ToArray();
            return new SignalMetadata
            {
                DetectorType = aSection.Kind == "uv" ? SpectraDetectorType.UV : SpectraDetectorType.MS,
                TraceId = aSection.Name,
                ChannelName = aSection.Name,
                Description = aSection.Get("Description"),
                TypeOfSignal = aSection.Get("TypeOfSignal", "Spectrum"),
                DeviceNumber = (int)aSection.GetNumber("DeviceNumber", 1),
                DeviceName = aSection.Get("DeviceName"),
                StartTime = spectra.Count > 0 ? spectra.First().Time.Value : 0,
                EndTime = spectra.Count > 0 ? spectra.Last().Time.Value : 0,
                Min = y.Min(),
                Max = y.Max(),
                Units = aSection.Get("YUnit"),
                Slope = aSection.GetNumber("Slope", 1),
                ScaleFactor = aSection.GetNumber("ScaleFactor", 1),
                NumberOfRecords = spectra.Count,
                NumberOfValues = spectra.Select(s => s.Data.YValues.Length).DefaultIfEmpty().Max(),
                DataContentSequenceNumber = aNumber,
                DataContentType = "Spectra",
                DataChannelDescription = aSection.Get("Description"),
                DataChannelName = aSection.Name
            };
        }

        public void Dispose()
        {
        }
    }
}

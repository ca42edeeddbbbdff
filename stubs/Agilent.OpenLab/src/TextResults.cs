// Stand-in for the data system SDK: projects, results folders, results, samples and injections
// read from the data folder (DataFolder.cs). A result folder holds result.txt (Description,
// Acquisition, LastModification as "timestamp;user"), one <sample>.sample file per sample (Name,
// Description, Type, OrderNumber, Amount "value unit", Instrument "name;type", Location,
// Injections "file|file", Custom.<field>) and the injection data files (InjectionFile.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.OpenLab.DataAnalysis.Api;

namespace Agilent.OpenLab.StandIn
{
    internal class TextProject : IProject
    {
        private readonly string path;

        internal TextProject(string aPath)
        {
            path = aPath;
        }

        public IDirectory<IResultMetadata> GetResultsDirectory()
        {
            return new TextDirectory(Path.Combine(path, "Results"));
        }
    }

    internal class TextDirectory : IDirectory<IResultMetadata>, IDirectoryContents<IResultMetadata>
    {
        private readonly string path;

        public string Name => Path.GetFileName(path);

        internal TextDirectory(string aPath)
        {
            path = aPath;
        }

        public IDirectoryContents<IResultMetadata> GetContents() => this;

        private IEnumerable<string> Folders(bool aResults)
        {
            return Directory.GetDirectories(path).OrderBy(d => d, StringComparer.Ordinal)
                .Where(d => (d.EndsWith(".rslt") || d.EndsWith(".sirslt")) == aResults);
        }

        public IReadOnlyCollection<IResultMetadata> Items => Folders(true).Select(d => new TextResultMetadata(d)).ToList();

        public IEnumerable<IDirectory<IResultMetadata>> Subdirectories => Folders(false).Select(d => new TextDirectory(d)).ToList();
    }

    /// <summary>A result with a single version, the current one.</summary>
    internal class TextResultMetadata : IResultMetadata, IResultVersion
    {
        public string Name => Path.GetFileName(Location);
        public string Location { get; }

        internal TextResultMetadata(string aPath)
        {
            Location = aPath;
        }

        public IEnumerable<IResultVersion> GetVersions() => new IResultVersion[] { this };

        public IResult GetResult() => new TextResult(Location);
    }

    internal class TextResult : IResult
    {
        private readonly string path;
        private readonly InjectionFile.Section keys;

        public IAuditInfo Acquisition => InjectionFile.Audit(keys.Get("Acquisition"));
        public string Description => keys.Get("Description");
        public IAuditInfo LastModification => InjectionFile.Audit(keys.Get("LastModification"));

        internal TextResult(string aPath)
        {
            path = aPath;
            string file = Path.Combine(aPath, "result.txt");
            keys = File.Exists(file) ? InjectionFile.Load(file).Header : new InjectionFile.Section();
        }

        public IEnumerable<ISample> GetSamples()
        {
            return Directory.GetFiles(path, "*.sample").Select(f => new TextSample(f)).OrderBy(s => s.OrderNumber).ToList();
        }
    }

    internal class TextSample : ISample, IAmount, IInstrument, ISampleLocation
    {
        private readonly string folder;
        private readonly InjectionFile.Section keys;
        private readonly string[] injections;

        public string Name => keys.Get("Name", Path.GetFileNameWithoutExtension(keys.Name));
        public string Description => keys.Get("Description");
        public SampleType Type => (SampleType)Enum.Parse(typeof(SampleType), keys.Get("Type", "Sample"), true);
        public int OrderNumber => (int)keys.GetNumber("OrderNumber", 0);
        public int NumberOfInjections => injections.Length;
        public ISampleLocation Location => keys.Keys.ContainsKey("Location") ? this : null;
        public string FullLocation => keys.Get("Location");
        public double Value => InjectionFile.Number(InjectionFile.Fields(keys.Get("Amount"))[0]);
        public string Unit => InjectionFile.Fields(keys.Get("Amount")).Skip(1).FirstOrDefault() ?? "";
        string IInstrument.Name => keys.Get("Instrument").Split(';')[0];
        public InstrumentType InstrumentType => (InstrumentType)Enum.Parse(typeof(InstrumentType), (keys.Get("Instrument") + ";LC").Split(';')[1], true);

        internal TextSample(string aPath)
        {
            folder = Path.GetDirectoryName(aPath);
            keys = InjectionFile.Load(aPath).Header;
            keys.Name = Path.GetFileName(aPath);
            injections = keys.Get("Injections").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool TryGetAmount(out IAmount aAmount)
        {
            aAmount = keys.Keys.ContainsKey("Amount") ? this : null;
            return aAmount != null;
        }

        public IInstrument GetInstrument() => this;

        public IEnumerable<ICustomField> GetCustomFields()
        {
            return keys.Keys.Where(k => k.Key.StartsWith("Custom.")).Select(k => (ICustomField)new CustomField(k.Key.Substring(7), k.Value)).ToList();
        }

        public IEnumerable<IInjection> GetInjections()
        {
            return injections.Select(i => (IInjection)new TextInjection(Path.Combine(folder, i.Trim()))).ToList();
        }
    }

    internal class CustomField : ICustomField
    {
        public string Name { get; }
        public object Value { get; }

        internal CustomField(string aName, object aValue)
        {
            Name = aName;
            Value = aValue;
        }
    }

    internal class TextInjection : IInjection, IInjectionVolume, IAcquisitionMethod
    {
        private readonly string path;
        private InjectionFile file;

        private InjectionFile File => file ?? (file = InjectionFile.Load(path));

        public string Name => Path.GetFileName(path);
        public IAuditInfo Acquisition => InjectionFile.Audit(File.Header.Get("Acquisition"));
        public double Value => File.Header.GetNumber("Volume", 0);
        string IAcquisitionMethod.Name => File.Header.Get("AcquisitionMethod");
        public IAuditInfo LastModification => InjectionFile.Audit(File.Header.Get("AcquisitionMethod.LastModification"));

        internal TextInjection(string aPath)
        {
            path = aPath;
        }

        public bool TryGetVolume(out IInjectionVolume aVolume)
        {
            aVolume = File.Header.Keys.ContainsKey("Volume") ? this : null;
            return aVolume != null;
        }

        public bool TryGetAcquisitionMethod(out IAcquisitionMethod aMethod)
        {
            aMethod = File.Header.Keys.ContainsKey("AcquisitionMethod") ? this : null;
            return aMethod != null;
        }

        private IEnumerable<InjectionFile.Section> Sections(string aKind) => File.Sections.Where(s => s.Kind == aKind);

        public IReadOnlyCollection<IChromatogram> GetChromatograms() => Sections("chromatogram").Select(s => (IChromatogram)new TextSignal(s)).ToList();

        public IReadOnlyCollection<IInstrumentTrace> GetInstrumentTraces() => Sections("trace").Select(s => (IInstrumentTrace)new TextSignal(s)).ToList();

        public IEnumerable<ISpectraMatrix> GetSpectraMatrices() => Sections("spectra").Select(s => (ISpectraMatrix)new TextSpectraMatrix(s)).ToList();
    }
}

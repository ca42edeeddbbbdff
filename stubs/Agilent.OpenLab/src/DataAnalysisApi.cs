// Stand-in for the data system SDK's data-analysis API: only the types and members openlab2mcds
// calls. The implementations read the plain-text data folder (DataFolder.cs, TextResults.cs).
using System;
using System.Collections.Generic;
using Agilent.OpenLab.Framework.DataAccess.CoreTypes;

namespace Agilent.OpenLab.DataAnalysis.Api
{
    public enum DetectorType { Other, UvVis, Ms }

    public enum SampleType { Sample, Standard, Blank, Control }

    public enum InstrumentType { LC, GC, LCMS, GCMS }

    public interface IDirectory<T>
    {
        string Name { get; }
        IDirectoryContents<T> GetContents();
    }

    public interface IDirectoryContents<T>
    {
        IReadOnlyCollection<T> Items { get; }
        IEnumerable<IDirectory<T>> Subdirectories { get; }
    }

    public interface IProject
    {
        IDirectory<IResultMetadata> GetResultsDirectory();
    }

    public interface IResultMetadata
    {
        string Name { get; }
        /// <summary>Local folder holding the result's files.</summary>
        string Location { get; }
        IEnumerable<IResultVersion> GetVersions();
    }

    public interface IResultVersion
    {
        IResult GetResult();
    }

    public interface IAuditInfo
    {
        DateTime Timestamp { get; }
        string Username { get; }
    }

    public interface IResult
    {
        IAuditInfo Acquisition { get; }
        string Description { get; }
        IAuditInfo LastModification { get; }
        IEnumerable<ISample> GetSamples();
    }

    public interface IAmount
    {
        double Value { get; }
        string Unit { get; }
    }

    public interface IInstrument
    {
        string Name { get; }
        InstrumentType InstrumentType { get; }
    }

    public interface ISampleLocation
    {
        string FullLocation { get; }
    }

    public interface ICustomField
    {
        string Name { get; }
        object Value { get; }
    }

    public interface ISample
    {
        string Name { get; }
        string Description { get; }
        SampleType Type { get; }
        int OrderNumber { get; }
        int NumberOfInjections { get; }
        ISampleLocation Location { get; }
        bool TryGetAmount(out IAmount aAmount);
        IInstrument GetInstrument();
        IEnumerable<ICustomField> GetCustomFields();
        IEnumerable<IInjection> GetInjections();
    }

    public interface IInjectionVolume
    {
        double Value { get; }
    }

    public interface IAcquisitionMethod
    {
        string Name { get; }
        IAuditInfo LastModification { get; }
    }

    public interface IInjection
    {
        /// <summary>File name of the injection's data file inside the result folder.</summary>
        string Name { get; }
        IAuditInfo Acquisition { get; }
        bool TryGetVolume(out IInjectionVolume aVolume);
        bool TryGetAcquisitionMethod(out IAcquisitionMethod aMethod);
        IReadOnlyCollection<IChromatogram> GetChromatograms();
        IReadOnlyCollection<IInstrumentTrace> GetInstrumentTraces();
        IEnumerable<ISpectraMatrix> GetSpectraMatrices();
    }

    public interface IDetector
    {
        string ChannelName { get; }
        DetectorType Type { get; }
        string SerialNumber { get; }
    }

    public interface IAxis
    {
        string Label { get; }
        string Unit { get; }
    }

    public struct DataPoint
    {
        public double X { get; }
        public double Y { get; }

        public DataPoint(double aX, double aY)
        {
            X = aX;
            Y = aY;
        }
    }

    public interface IDataPointCollection : IEnumerable<DataPoint>
    {
        int Count { get; }
    }

    public interface IInstrumentTraceData
    {
        IDataPointCollection DataPoints { get; }
        IAxis XAxis { get; }
        IAxis YAxis { get; }
    }

    public interface IChromatogramData
    {
        IDataPointCollection DataPoints { get; }
        IAxis XAxis { get; }
        IAxis YAxis { get; }
    }

    public interface IInstrumentTrace
    {
        string Name { get; }
        string Description { get; }
        IDetector Detector { get; }
        IInstrumentTraceData GetData();
    }

    public interface IChromatogram
    {
        string Name { get; }
        string Description { get; }
        IDetector Detector { get; }
        IChromatogramData GetData();
    }

    public interface ISpectraMatrix
    {
        string Name { get; }
        string Description { get; }
        IDetector Detector { get; }
        ISpectraData GetSpectra();
    }
}

namespace Agilent.OpenLab.DataAnalysis.Api.Client
{
    using Agilent.OpenLab.StandIn;

    public static class Project
    {
        /// <summary>Opens project aId of the data folder; the ticket must be valid.</summary>
        public static IProject Open(Uri aUri, string aTicket, int aId)
        {
            // In this stub aUri is ignored, and the ticket is only checked against the local data
            // folder, throwing if none of its ';'-separated tickets is valid; aId picks the aId-th
            // project folder in name order. The real client instead opens the project on the
            // server that aUri names.
            DataFolder.UserOfTicket(aTicket);
            return new TextProject(DataFolder.ProjectPath(aId));
        }
    }
}

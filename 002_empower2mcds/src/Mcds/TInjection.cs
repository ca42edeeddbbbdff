using System;
using System.Collections.Generic;
using System.IO;
using MillenniumToolkit;

namespace empower2mcds.Mcds {
  /// <summary>
  /// Writes one injection into its own .mcds file: header, empty block, run metadata, one sample set
  /// (id, name, empty block, metadata), one injection (index, name, empty block, metadata, channel
  /// count, channels, closing block), then two closing blocks.
  /// </summary>
  class TInjection {
    /// <summary>
    /// Injection fields written as metadata; those the database does not hold are left out.
    /// </summary>
    private static readonly string[] Fields = { "InjectionId", "SampleSetName", "SampleName", "Vial", "Injection", "InjectionVolume", "SampleType", "DateAcquired", "InstrumentMethodName" };

    internal static int Process(Injection aInjection, int aCounter, string aDirectoryPath, List<TMetadata> aMcdsMD, ref List<string> aProcessedList) {
      List<TMetadata> wMetadata = new List<TMetadata>();
      foreach (string wField in Fields) {
        try {
          TBase.AddMetadata(ref wMetadata, wField, (object)aInjection.Get(wField));
        }
        catch { }
      }
      string wSampleSetName = GetValue(wMetadata, "SampleSetName");
      string wSampleName = GetValue(wMetadata, "SampleName");

      string wFilename = TFileSystem.GetValidFilename(wSampleSetName + "_" + wSampleName + "_" + GetValue(wMetadata, "InjectionId") + ".mcds");
      string wFilepath = Path.Combine(aDirectoryPath, wFilename);

      TLogger.Info("Exporting injection " + aCounter + " to '" + wFilepath + "' ...");
      if (File.Exists(wFilepath) && !TOptions.Overwrite) {
        TLogger.Warn("File '" + wFilepath + "' already exists and overwriting is not allowed.");
        return (int)TExitCode.egWarning;
      }

      try {
        using (BinaryWriter wWriter = new BinaryWriter(File.Open(wFilepath, FileMode.Create))) {
          TBase.WriteHeader(wWriter);
          WriteEmptyBlock(wWriter);
          List<TMetadata> wRunMetadata = aMcdsMD;
          TBase.WriteMetadata(ref wRunMetadata, wWriter);

          // One sample set per file.
          wWriter.Write(1);
          wWriter.Write(1);
          TBase.WriteString(wSampleSetName, wWriter);
          WriteEmptyBlock(wWriter);
          List<TMetadata> wSampleSetMetadata = new List<TMetadata>();
          TBase.AddMetadata(ref wSampleSetMetadata, "SampleSetName", wSampleSetName);
          TBase.WriteMetadata(ref wSampleSetMetadata, wWriter);

          // One injection per file.
          wWriter.Write(1);
          wWriter.Write(aCounter);
          TBase.WriteString(wSampleName, wWriter);
          WriteEmptyBlock(wWriter);
          TBase.WriteMetadata(ref wMetadata, wWriter);

          Channels wChannels = aInjection.Channels;
          wWriter.Write(wChannels.Count);
          if (wChannels.Count == 0) {
            TLogger.Warn("Detected an injection with no channels");
          }
          for (int i = 0; i < wChannels.Count; i++) {
            TLogger.Info(string.Format("Channel {0} of {1}", i + 1, wChannels.Count));
            TChannel.Process(wChannels.Item(i), i + 1, wWriter);
          }
          WriteEmptyBlock(wWriter);

          WriteEmptyBlock(wWriter);
          WriteEmptyBlock(wWriter);
        }
      }
      catch {
        // A half-written file would be taken as done by the next run without -o.
        File.Delete(wFilepath);
        throw;
      }

      aProcessedList.Add(wFilepath);
      TLogger.Info("Injection was successfully saved to '" + wFilepath + "'.");
      TLogger.Interactive("\n");
      return (int)TExitCode.egOk;
    }

    private static string GetValue(List<TMetadata> aMetadata, string aKey) {
      TMetadata wEntry = aMetadata.Find(x => x.Key == aKey);
      return wEntry == null ? "" : wEntry.Value;
    }

    private static void WriteEmptyBlock(BinaryWriter aWriter) {
      TDataBlock wBlock = new TDataBlock();
      wBlock.StartStore(aWriter);
      wBlock.EndStore(aWriter);
    }
  }
}

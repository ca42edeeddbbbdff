using System.Collections.Generic;
using System.IO;
using MillenniumToolkit;

namespace empower2mcds.Mcds {
  /// <summary>
  /// Writes one channel of an injection: a chromatogram as a trace (marker char 2), or MS scans as a
  /// spectra channel (marker char 4), centroided or as profile per getCentroidData.
  /// </summary>
  class TChannel {
    /// <summary>
    /// Profile data unless -c (or the dialog's centroid box) asks for centroids.
    /// </summary>
    internal static bool getCentroidData = false;

    internal static void Process(Channel aChannel, int aId, BinaryWriter aWriter) {
      string wName = aChannel.Get("ChannelName");
      aWriter.Write(aId);
      TBase.WriteString(wName, aWriter);
      TDataBlock wOpen = new TDataBlock();
      wOpen.StartStore(aWriter);
      wOpen.EndStore(aWriter);

      List<TMetadata> wMetadata = new List<TMetadata>();
      if (aChannel.Type == mtkChannelType.mtkChromatogram) {
        aWriter.Write((char)2); // Trace Start of Text
        TBase.AddMetadata(ref wMetadata, "MCDS.Type", "Chromatogram");
        TBase.AddMetadata(ref wMetadata, "ChannelName", wName);
        TBase.WriteMetadata(ref wMetadata, aWriter);

        List<TMetadata> wAxes = new List<TMetadata>();
        TBase.AddMetadata(ref wAxes, "XAxis.Unit", GetField(aChannel, "XUnits"));
        TBase.AddMetadata(ref wAxes, "YAxis.Unit", GetField(aChannel, "YUnits"));
        TBase.WriteMetadata(ref wAxes, aWriter);

        double[] wX, wY;
        aChannel.GetPoints(out wX, out wY);
        TLogger.Debug(string.Format(" - Chromatogram: {0} points", wY.Length));
        TBase.WriteBytes(wX, wY, aWriter, sizeof(double));
      }
      else {
        aWriter.Write((char)4); // Channel Start of Text
        TBase.AddMetadata(ref wMetadata, "MCDS.Type", "Signal");
        TBase.AddMetadata(ref wMetadata, "DetectorType", "MS");
        TBase.AddMetadata(ref wMetadata, "DataType", getCentroidData ? "Centroid" : "Profile");
        TBase.AddMetadata(ref wMetadata, "XUnit", GetField(aChannel, "XUnits"));
        TBase.AddMetadata(ref wMetadata, "YUnit", GetField(aChannel, "YUnits"));
        TBase.WriteMetadata(ref wMetadata, aWriter);

        Spectra wSpectra = aChannel.Spectra;
        aWriter.Write(wSpectra.Count);
        TLogger.Info(string.Format(" - Spectra size: {0}", wSpectra.Count));
        for (int i = 0; i < wSpectra.Count; i++) {
          Spectrum wSpectrum = wSpectra.Item(i);
          // Spectrum numbers are 1-based, as in the UV spectra channels.
          aWriter.Write(i + 1);
          List<TMetadata> wSpectrumMetadata = new List<TMetadata>();
          TBase.AddMetadata(ref wSpectrumMetadata, "Time", wSpectrum.RetentionTime);
          TBase.WriteMetadata(ref wSpectrumMetadata, aWriter);
          aWriter.Write(wSpectrum.RetentionTime);

          double[] wMass, wIntensity;
          wSpectrum.GetPoints(getCentroidData ? mtkSpectrumType.mtkCentroid : mtkSpectrumType.mtkProfile, out wMass, out wIntensity);
          TBase.WriteBytes(wMass, wIntensity, aWriter, sizeof(double));
        }
      }

      TDataBlock wClose = new TDataBlock();
      wClose.StartStore(aWriter);
      wClose.EndStore(aWriter);
    }

    /// <summary>
    /// A channel field, or "" when the channel does not have it.
    /// </summary>
    private static string GetField(Channel aChannel, string aField) {
      try {
        return aChannel.Get(aField);
      }
      catch {
        return "";
      }
    }
  }
}

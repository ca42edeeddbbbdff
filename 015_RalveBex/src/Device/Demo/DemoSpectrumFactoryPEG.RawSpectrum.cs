using System;
using System.Collections.Generic;

namespace RalveBex.Device.Demo
{
  /// <summary>
  /// スペクトラムデータファクトリークラス (PEG) : デモ用の生データ部分。
  /// Part of the demo instrument stand-in (see DemoFirmware): it computes the raw profiles that
  /// the demo firmware serves instead of a measured standard sample.
  /// </summary>
  public static partial class DemoSpectrumFactoryPEG
  {
    // Monoisotopic masses [u] of the PEG repeat unit, water and the adduct ions.
    private const double _ethyleneOxide_u = 44.02621;
    private const double _water_u = 18.01056;
    private const double _ammonium_u = 18.03383;
    private const double _proton_u = 1.00728;
    // C2H5O+ and its chain fragments C2H5O(C2H4O)k+.
    private const double _fragmentBase_u = 45.03349;
    // Reference compound of the negative mode, seen as [M-H]- (m/z 503.15) and [2M-H]- (m/z 1007.31).
    private const double _negativeReference_u = 504.1578;

    // Gaussian peak width [u]; sigma 0.25 u gives a FWHM of about 0.6 u.
    private const double _peakSigma_u = 0.25;
    private const double _maxRawIntensity = 4000000.0;
    private const double _rawNoiseLevel = 2000.0;
    private const int _demoProfileCount = 3;

    /// <summary>
    /// Three raw profiles of m/z 1 to 2001 at ten points per u (20001 points each). Each holds the
    /// PEG [M+NH4]+ series, the low-mass chain fragments and the two ions of the negative-mode
    /// reference, on a noisy base line; the three differ only in their noise, like three
    /// successive scans.
    /// </summary>
    private static uint[][] CreateTQRawDemoSpectrum()
    {
      var peaks = new List<(double mz, double height)>();
      for (int n = 1; n <= 45; n++)
      {
        // Distribution of chain lengths around n = 15.
        double envelope = Math.Exp(-Math.Pow(n - 15, 2) / (2 * 8.0 * 8.0));
        peaks.Add((_water_u + n * _ethyleneOxide_u + _ammonium_u, envelope));
      }
      peaks.Add((_negativeReference_u - _proton_u, 0.6));
      peaks.Add((2 * _negativeReference_u - _proton_u, 0.4));
      for (int k = 0; k < 4; k++)
      {
        peaks.Add((_fragmentBase_u + k * _ethyleneOxide_u, 0.5 / (k + 1)));
      }

      int pointCount = (int)((_demoSpectrumEndMz_u - _demoSpectrumStartMz_u) * _demoSpectrumPointsPerDa) + 1;
      var profiles = new uint[_demoProfileCount][];
      for (int p = 0; p < _demoProfileCount; p++)
      {
        var random = new Random(p + 1);
        var profile = new double[pointCount];
        foreach (var (mz, height) in peaks)
        {
          // Only points within 5 sigma of the peak are touched.
          int center = (int)Math.Round((mz - _demoSpectrumStartMz_u) * _demoSpectrumPointsPerDa);
          int reach = (int)Math.Ceiling(5 * _peakSigma_u * _demoSpectrumPointsPerDa);
          for (int i = Math.Max(0, center - reach); i <= Math.Min(pointCount - 1, center + reach); i++)
          {
            double x = _demoSpectrumStartMz_u + (double)i / _demoSpectrumPointsPerDa;
            profile[i] += _maxRawIntensity * height * Math.Exp(-Math.Pow(x - mz, 2) / (2 * _peakSigma_u * _peakSigma_u));
          }
        }
        profiles[p] = new uint[pointCount];
        for (int i = 0; i < pointCount; i++)
        {
          // Base line noise, different in each scan.
          double value = profile[i] + _rawNoiseLevel * (1 + random.NextDouble());
          profiles[p][i] = (uint)value;
        }
      }
      return profiles;
    }
  }
}

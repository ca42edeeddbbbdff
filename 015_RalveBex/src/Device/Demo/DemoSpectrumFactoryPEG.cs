/*
 * Cuts each demo raw profile from CreateTQRawDemoSpectrum to the requested m/z window and divides
 * its intensities by 20, keeping the saturate flag bits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Calvetix.Converter.Mass;

namespace RalveBex.Device.Demo
{    
  /// <summary>
  /// スペクトラムデータファクトリークラス (PEG)
  /// </summary>
  public static partial class DemoSpectrumFactoryPEG
  {

    private const uint _demoSpectrumStartMz_u = 1;
    private const uint _demoSpectrumEndMz_u = 2001;

    private const uint _demoSpectrumPointsPerDa = 10;

    /// <summary>
    /// デモ用スペクトルデータを作成する。
    /// (機器から取得できるデータに合わせている)
    /// </summary>
    public static uint[][] CreateDemoSpectrum(uint startMz_u = 1, uint endMz_u = 2001)
    {
      // Rejects a start below 1, a reversed window, or an end past 2001.
      if (startMz_u < 1 || endMz_u < startMz_u || _demoSpectrumEndMz_u < endMz_u)
      {
        throw new ArgumentOutOfRangeException();
      }

      List<uint[]> rawDemoProfileList = new List<uint[]>();

      // At ten points per Da, a start of 5 and an end of 10 skip 40 points and take 51, so both
      // ends are included.
      var skipped_u = (startMz_u - 1) * _demoSpectrumPointsPerDa;
      var taken_u = (endMz_u - startMz_u) * _demoSpectrumPointsPerDa + 1;

      foreach(var rawDemoProfile_au in CreateTQRawDemoSpectrum())
      {
        rawDemoProfileList.Add(
          rawDemoProfile_au
          .Skip((int)skipped_u)
          .Take((int)taken_u)
          .Select(y =>
          {
            // Saves the flag bits before dividing, because the division would change them.
            uint flag = y & ConstValue.SQCLRAWDATA_FLAG_SATURATE;
            y /= 20U;
            y |= flag;

            return y;
          })
          .ToArray()
        );

      }

      return rawDemoProfileList.ToArray();
    }


  }
}

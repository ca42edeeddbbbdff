/*
 * Picks the smallest byte width, 2, 3 or 4, whose unsigned limit can hold a given maximum value,
 * with the 4-byte case capped at int.MaxValue.
 */
namespace SOLLEVEL.File
{
  public static class FileSizeCalc
  {
    /// <summary> 2バイトデータの最大値: 65535 </summary>
    public static readonly int MaxValue2Bytes = (1 << (2 * 8)) - 1;
    /// <summary> 3バイトデータの最大値: 16777215 </summary>
    public static readonly int MaxValue3Bytes = (1 << (3 * 8)) - 1;
    /// <summary> 4バイトデータの最大値: 2147483647 </summary>
    public static readonly int MaxValue4Bytes = int.MaxValue;

    /// <summary>
    /// int型配列の要素を格納するのに必要なバイト数（上限値と下限値を同時に格納できて最小のバイト数）。
    /// </summary>
    public static int NumBytesOfDatum(int i_maxValueOfAveragerOutput)
    {
      // For example, 70000 exceeds 65535 but not 16777215, so 3 is returned. Any value up to
      // 65535, including negative ones, gives 2.
      int v = i_maxValueOfAveragerOutput;
      if (v <= MaxValue2Bytes)
      {
        return /* NumBytesOfDatum */ 2;
      }
      if (v <= MaxValue3Bytes)
      {
        return /* NumBytesOfDatum */ 3;
      }
      return /* NumBytesOfDatum */ 4;
    }
  }
}

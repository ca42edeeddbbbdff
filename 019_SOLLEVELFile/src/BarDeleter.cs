/*
 * Deletes the two files of one bar dataset, the RBC and RBS files whose names are derived from one
 * base name. Any exception is reported through o_errSt with its message and type, and the method
 * returns false instead of throwing.
 */
using System;
using System.IO;
using SOLLEVEL.File.Private.Bar;

namespace SOLLEVEL.File
{
  public static class BarDeleter
  {
    /// <summary>
    /// Barファイルを削除する。
    /// </summary>
    public static bool Delete(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rbcFname = SollevelBarFileParam.RbcFileName(i_fileNameWithoutType);
      string rbsFname = SollevelBarFileParam.RbsFileName(i_fileNameWithoutType);

      try
      {
        System.IO.File.Delete(rbcFname);
        // If deleting the RBC file throws, this delete is never attempted.
        System.IO.File.Delete(rbsFname);
      }
      catch (Exception ex)
      {
        o_errSt = string.Format("Error 16072102, {0}, {1}", ex.Message, ex.GetType().FullName);
        return false;
      }

      return true;
    }
  }
}

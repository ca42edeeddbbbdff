/*
 * Deletes the two files of one profile dataset, the RPC and RPS files whose names are derived from
 * one base name. Any exception is reported through o_errSt with its message and type, and the
 * method returns false instead of throwing.
 */
using System;
using System.IO;
using SOLLEVEL.File.Private.Profile;

namespace SOLLEVEL.File
{
  public static class ProfileDeleter
  {
    /// <summary>
    /// Profileファイルを削除する。
    /// </summary>
    public static bool Delete(string i_fileNameWithoutType, ref string o_errSt)
    {
      string rpcFname = SollevelProfileFileParam.RpcFileName(i_fileNameWithoutType);
      string rpsFname = SollevelProfileFileParam.RpsFileName(i_fileNameWithoutType);

      try
      {
        System.IO.File.Delete(rpcFname);
        // If deleting the RPC file throws, this delete is never attempted.
        System.IO.File.Delete(rpsFname);
      }
      catch (Exception ex)
      {
        o_errSt = string.Format("Error 16072101, {0}, {1}", ex.Message, ex.GetType().FullName);
        return false;
      }

      return true;
    }
  }
}

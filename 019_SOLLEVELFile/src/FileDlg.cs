/*
 * Shows standard Windows Forms open and save dialogs preset for RPC profile files. The caller can
 * adjust the dialog through a callback before it is shown, and the chosen path is returned only
 * when the user confirms with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SOLLEVEL.File
{
  public static class FileDlg
  {
    /// <summary>
    /// ファイルオープンダイアログ
    /// </summary>
    public static bool GetOpenFileName(ref string o_fileName, Action<OpenFileDialog> i_callback)
    {
      using (var open = new OpenFileDialog())
      {
        open.Filter = "RPC Files (*.rpc)|*.rpc|All Files (*.*)|*.*";
        open.FilterIndex = 1;
        open.RestoreDirectory = false;          // Csh2との互換情報が得られなくなってしまうため
        open.DefaultExt = "rpc";
        open.Title = "Open Profile DataFile";
        // The callback runs after the defaults are set, so it can override any of them; a null
        // callback throws here.
        i_callback(open);

        if (open.ShowDialog() != DialogResult.OK)
        {
          return false;
        }

        // o_fileName is left unchanged when the dialog is cancelled.
        o_fileName = open.FileName;
        return true;
      }
    }

    /// <summary>
    /// 名前を付けて保存ダイアログ
    /// </summary>
    public static bool GetSaveFileName(ref string o_fileName, Action<SaveFileDialog> i_callback)
    {
      using (var save = new SaveFileDialog())
      {
        save.Filter = "RPC Files (*.rpc)|*.rpc|All Files (*.*)|*.*";
        save.FilterIndex = 1;
        save.RestoreDirectory = false;
        save.DefaultExt = "rpc";
        // Asks the user before an existing file is replaced.
        save.OverwritePrompt = true;
        save.Title = "Save Profile DataFile";
        i_callback(save);

        if (save.ShowDialog() != DialogResult.OK)
        {
          return false;
        }

        o_fileName = save.FileName;
        return true;
      }
    }
  }
}

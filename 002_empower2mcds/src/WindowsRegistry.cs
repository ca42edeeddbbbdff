/*
 * Stores and reads string settings under a fixed subkey of HKEY_CURRENT_USER, limited to a
 * whitelist of six setting names. Writes create the subkeys when they are missing. Reads fall back
 * to the caller's default on any failure.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace empower2mcds {
  internal class WindowsRegistry {

    internal static string cKeyElraLix = @"SOFTWARE\Elralix Research S.L.";
    internal static string cKeyApp = @"Empower2mcds";
    internal static string cKeyAutomaticallyClose = @"AutomaticallyClose";
    internal static string cKeyOverwrite = @"Overwrite";
    internal static string cKeyLastDirectory = @"LastDirectory";
    internal static string cKeyLastSelectionType = @"LastSelectionType";
    internal static string cKeyLastUserName = @"LastUserName";
    internal static string cKeyGetCentroid = @"GetCentroid";

    /// <summary>
    /// The two path constants are not in this list, so they can never be read or written as values.
    /// </summary>
    private static bool IsValidKey(string key) {
      return key == cKeyAutomaticallyClose || key == cKeyLastDirectory || key == cKeyOverwrite || key == cKeyLastSelectionType || key == cKeyLastUserName || key == cKeyGetCentroid;
    }

    internal static void UpdateKey(string key, string value) {
      if (!IsValidKey(key)) { return; }
      // CreateSubKey opens the key when it exists and creates it otherwise.
      var keyElraLix = Registry.CurrentUser.CreateSubKey(cKeyElraLix);
      var keyApp = keyElraLix.CreateSubKey(cKeyApp);

      keyApp.SetValue( key, value, RegistryValueKind.String);
      keyApp.Close();
      keyElraLix.Close();
    }

    internal static string GetValue(string key, string aDefault="") {
      if (!IsValidKey(key)) { return aDefault; }
      string result = aDefault;
      try {
        var keyElraLix = Registry.CurrentUser.OpenSubKey(cKeyElraLix);
        if (keyElraLix != null) {
          try {
            var keyApp = keyElraLix.OpenSubKey(cKeyApp);
            if (keyApp != null) {
              try {
                // The stored value goes through ToString, so a DWORD of 1 comes back as "1"; a
                // missing value yields aDefault.
                result = keyApp.GetValue(key, aDefault).ToString();
              }
              catch {
               }
              keyApp.Close();
            }
          }
          catch {
          }
          keyElraLix.Close();
        }
      }
      catch {
      }
      return result;
    }
  }
}

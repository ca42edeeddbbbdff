/*
 * Stores a few per-user settings under a fixed subkey of HKEY_CURRENT_USER. Only names accepted by
 * IsValidKey are read or written, and other names are ignored. UpdateKey creates the subkeys as
 * needed and lets registry exceptions propagate; GetValue returns the default whenever a key or
 * value is missing or any registry call fails.
 */
using Microsoft.Win32;


namespace chromeleon2mcds
{
    //
    // Write of the registry, avoiding to have specific permissions
    //
    internal class WindowsRegistry
    {
        internal static string cKeyElraLix = "SOFTWARE\\Elralix Research S.L.";
        internal static string cKeyApp = "Chromeleon2mcds";
        internal static string cKeyAutomaticallyClose = "AutomaticallyClose";
        internal static string cKeyOverwrite = "Overwrite";
        internal static string cKeyLastDirectory = "LastDirectory";
        internal static string cKeyLastSelectionType = "LastSelectionType";
        internal static string cKeyLastUserName = "LastUserName";

        /// <summary>
        /// Whitelist check: a name outside these five constants makes UpdateKey do nothing and
        /// GetValue return its default.
        /// </summary>
        private static bool IsValidKey( string key )
        {
            return key == cKeyAutomaticallyClose
                || key == cKeyLastDirectory
                || key == cKeyOverwrite
                || key == cKeyLastSelectionType
                || key == cKeyLastUserName;
        }

        internal static void UpdateKey( string key, string value )
        {
            if ( !IsValidKey( key ) ) { return; }

            // CreateSubKey opens an existing key or creates it, so the first write also creates
            // the two-level path.
            RegistryKey registryKey1 = Registry.CurrentUser.CreateSubKey( cKeyElraLix );
            RegistryKey registryKey2 = registryKey1.CreateSubKey( cKeyApp );
            registryKey2.SetValue( key, value, RegistryValueKind.String );
            registryKey2.Close();
            registryKey1.Close();
        }

        /// <summary>
        /// Errors at each level are swallowed so callers always receive a string; the keys that
        /// were opened are closed before returning.
        /// </summary>
        internal static string GetValue( string key, string aDefault = "" )
        {
            if ( !IsValidKey( key ) ) { return aDefault; }
            string ret = aDefault;

            try
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey( cKeyElraLix );
                if ( registryKey != null )
                {
                    try
                    {
                        RegistryKey subRegistryKey = registryKey.OpenSubKey( cKeyApp );
                        if ( subRegistryKey != null )
                        {
                            // The default is passed to GetValue as well, so a missing value yields
                            // aDefault instead of throwing on ToString.
                            try { ret = subRegistryKey.GetValue( key, aDefault ).ToString(); }
                            catch { }

                            subRegistryKey.Close();
                        }
                    }
                    catch { }
                    registryKey.Close();
                }

            }
            catch { }
            return ret;
        }
    }
}

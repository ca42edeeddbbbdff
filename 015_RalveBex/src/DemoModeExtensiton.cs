/*
 * Reads the demo device mode from the machine registry, falling back to Instrument, and tells
 * whether a mode is usable.
 */
using Microsoft.Win32;

namespace RalveBex
{
    public static class DemoModeExtensiton
    {
        public static DemoDeviceMode GetModeFromRegistry()
        {
            RegistryKey communicationEngineRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\\\CALVETIX\\\\LabSolutions\\\\LabSolutions2\\\\CurrentVersion\\\\LCMS\\\\SQCL");
            // If the key or the DemoMode value is absent, the result is Instrument. Enum.ToObject
            // does not check for defined names, so any stored integer is accepted.
            DemoDeviceMode mode = (DemoDeviceMode)DemoDeviceMode.ToObject(typeof(DemoDeviceMode),
                communicationEngineRegKey?.GetValue("DemoMode") ?? DemoDeviceMode.Instrument);
            return mode;
        }

        public static bool IsValid(this DemoDeviceMode mode)
        {
            // Only InvalidMode is rejected, so an integer with no named member still counts as
            // valid.
            return (mode != DemoDeviceMode.InvalidMode);
        }
    }
}

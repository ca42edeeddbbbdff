using System.Reactive;

namespace RalveBex.Device
{
    /// <summary>
    /// PowerSwitchControl.
    /// </summary>
    public enum PowerSwitchControl
    {
        /// <summary>
        ///  power off & system shut down
        /// </summary>
        PowerOffSystemOff = 0x0,
        /// <summary>
        ///  power on
        /// </summary>
        PowerOn = 0x1,
        /// <summary>
        ///  power on & system startup
        /// </summary>
        PowerOnSystemOn = 0x2,
    }

    /// <summary>
    /// Probe.
    /// </summary>
    public enum Probe
    {
        /// <summary>
        /// MainProbe.
        /// </summary>
        MainProbe,
        /// <summary>
        ///  SubProbe.
        /// </summary>
        SubProbe
    }

    /// <summary>
    /// StartupVacuumStatus.
    /// </summary>
    public enum StartupVacuumStatus
    {
        /// <summary>
        /// Off.
        /// </summary>
        Off,
        /// <summary>
        /// Startup.
        /// </summary>
        Startup,
        /// <summary>
        /// ShutDown.
        /// </summary>
        ShutDown,
        /// <summary>
        /// Disable.
        /// </summary>
        Disable
    }
}

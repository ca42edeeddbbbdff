/*
 * Holds shared timing values for device communication: polling intervals for status, peak monitor,
 * acquisition data and ROM status, a reboot interval, a ROM status time-out, and an initial
 * equilibrium wait.
 */
using System;

namespace RalveBex
{
  public static class CommunicationConstants
  {
    /// <summary>
    /// A plain int in milliseconds, unlike the TimeSpan fields below; 300000 ms is five minutes.
    /// </summary>
    public static readonly int EquilibriumWaitInitTime_ms = 300000;
    public static readonly TimeSpan StatusUpdateInterval = TimeSpan.FromMilliseconds(100);
    public static readonly TimeSpan RebootInterval_ms = TimeSpan.FromMilliseconds(1000);
    public static readonly TimeSpan PeakMonitorDataUpdateInterval = TimeSpan.FromMilliseconds(500);
    public static readonly TimeSpan AcqDataReadInterval = TimeSpan.FromMilliseconds(10);
    public static readonly TimeSpan AcqStatusReadInterval = TimeSpan.FromMilliseconds(1000);
    public static readonly TimeSpan RomStatusUpdateInterval = TimeSpan.FromMilliseconds(100);
    public static readonly TimeSpan RomStatusUpdateTimeOut = TimeSpan.FromMilliseconds(30000);
  }
}

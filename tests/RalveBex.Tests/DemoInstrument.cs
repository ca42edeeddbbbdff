/*
 * Starts a CommunicationEngine and records everything it reports, then blocks until the instrument
 * is Ready. The constructor subscribes to the state and event streams first, then calls OpenPort
 * and InitializeDevice, so no start-up output is missed. States keeps the full history of states
 * and State keeps the latest one. Events holds engine events so a test can block on them with
 * TakeEventsUntil. WaitFor is a generic polling helper with a deadline, and Dispose closes the
 * port before disposing the engine.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using RalveBex;
using RalveBex.Device;

/// <summary>
/// Test helper: a CommunicationEngine on the demo instrument, started the way a host starts it
/// (OpenPort, InitializeDevice with a config) and waited until the instrument is ready.
/// </summary>
internal sealed class DemoInstrument : IDisposable
{
    public readonly CommunicationEngine Engine;
    /// <summary>
    /// Handed to InitializeDevice in the constructor, so these system-check usage times are what
    /// the engine starts with.
    /// </summary>
    public readonly ConfigInformation Config = new ConfigInformation
    {
        SystemCheckInformation = new SystemCheckInformation
        {
            RotaryPumpUsedTime = 8000, RotaryPumpOilUsedTime = 4000, TurboPumpUsedTime = 20000, DetectorUsedTime = 10000,
            NegativeMzLow10Mu = 50315, NegativeMzHigh10Mu = 100730,
        },
    };
    /// <summary>
    /// Appended under a lock on the list itself; State is written after the append and holds only
    /// the latest value.
    /// </summary>
    public readonly List<CommunicationEngineState> States = new List<CommunicationEngineState>();
    public readonly BlockingCollection<CommunicationEngineEvent> Events = new BlockingCollection<CommunicationEngineEvent>();
    public CommunicationEngineState State { get; private set; }

    public DemoInstrument(IFirmware firmware = null, IApplicationLogger logger = null)
    {
        // With a null firmware the engine uses DemoFirmware, so tests pass their own IFirmware
        // only to change how the instrument behaves.
        Engine = new CommunicationEngine(firmware ?? new DemoFirmware());
        // Both subscriptions come before OpenPort, so states and events published during start-up
        // are captured.
        Engine.CommunicationStateStream.Subscribe(x => { lock (States) { States.Add(x); } State = x; });
        Engine.EventStream.Subscribe(x => Events.Add(x));
        Engine.OpenPort(null);
        Engine.InitializeDevice(Config, logger, null, false);
        // Waits up to the default 30 s; if start-up never reaches Ready, the constructor throws
        // TimeoutException.
        WaitFor(() => State == CommunicationEngineState.Ready);
    }

    /// <summary>
    /// Builds a method with a single acquisition event that ends at endTimeMsec; every other
    /// parameter keeps its default.
    /// </summary>
    public static MethodStream Method(uint endTimeMsec) => new MethodStream
    {
        Interface = new MethodStream.Types.InterfaceParameter { NebulizingGasFlowLmin = 1.5, DryingGasFlowLmin = 5, HeatingGasFlowLmin = 10, DesolvationTempC = 250, DlTempC = 250 },
        Method = new RalveBex.Method
        {
            InstParam = new RalveBex.Method.Types.InstrumentParameter(),
            EventList = { new RalveBex.Method.Types.Event { EventType = (int)RalveBex.Method.EventType.Acquisition, EventNo = 1, StartMz10Mu = 10000, EndMz10Mu = 100000, ScanSpeed = 7500, EndTimeMsec = endTimeMsec } },
        },
        TimeProgram = new MethodTimeProgram(),
    };

    /// <summary>
    /// Checks the condition before the deadline, so a condition that already holds returns at once.
    /// TimeoutException is thrown only after a failed check past the deadline, with 20 ms between
    /// checks.
    /// </summary>
    public static void WaitFor(Func<bool> condition, int timeoutMsec = 30000)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMsec);
        while (!condition())
        {
            if (DateTime.UtcNow > deadline)
            {
                throw new TimeoutException();
            }
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Returns events in arrival order up to and including last, matched with ==. Each wait lasts
    /// up to 30 s, so the total can run longer while events keep arriving. On timeout the exception
    /// message lists the events taken so far.
    /// </summary>
    public List<CommunicationEngineEvent> TakeEventsUntil(CommunicationEngineEvent last)
    {
        var taken = new List<CommunicationEngineEvent>();
        while (Events.TryTake(out var x, 30000))
        {
            taken.Add(x);
            if (x == last)
            {
                return taken;
            }
        }
        throw new TimeoutException(string.Join(",", taken));
    }

    public void Dispose()
    {
        Engine.ClosePort();
        Engine.Dispose();
    }
}

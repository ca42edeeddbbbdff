// Example: subscribes to CBMLib's controller events over the ComEventSource stand-in (which plays
// the controller's connection point) and prints what arrives; then tries to create the real
// control, which needs the registered native component.
using System;
using CBMLib;
using ComEventSource;

class Program
{
    static void Main()
    {
        var controller = new EventSource(typeof(_DCBMEvents));
        var events = controller.Events<_DCBMEvents_Event>();
        // The OnStart handler is kept in a variable so the same delegate can be removed later; the
        // lambdas cannot be removed that way.
        _DCBMEvents_OnStartEventHandler onStart = (det, chan) => Console.WriteLine($"OnStart  detector {det} channel {chan}");
        events.OnStart += onStart;
        events.OnStop += (det, chan) => Console.WriteLine($"OnStop   detector {det} channel {chan}");
        events.OnError += (code, p) => Console.WriteLine($"OnError  code {code} param {p}");

        Fire(controller, "OnStart(1, 2)", c => c.OnStart(1, 2));
        Fire(controller, "OnError(-5, 0)", c => c.OnError(-5, 0));
        Fire(controller, "OnStop(1, 2)", c => c.OnStop(1, 2));

        Console.WriteLine("-- OnStart -= handler");
        // After this removal, of the two calls below only OnStop has a listener.
        events.OnStart -= onStart;
        Fire(controller, "OnStart(3, 4)", c => c.OnStart(3, 4));
        Fire(controller, "OnStop(3, 4)", c => c.OnStop(3, 4));

        Console.WriteLine("-- Dispose");
        ((IDisposable)events).Dispose();
        // Fired after Dispose to show what still arrives once the subscription is released.
        Fire(controller, "OnStop(5, 6)", c => c.OnStop(5, 6));

        try
        {
            // Needs the registered native component; on failure only the exception type and the
            // first word of its message are printed.
            new CBM();
            Console.WriteLine("new CBM(): created");
        }
        catch (Exception e)
        {
            Console.WriteLine($"new CBM(): {e.GetType().Name}: {e.Message.Split(' ')[0]} (needs the registered native control)");
        }
    }

    /// <summary>
    /// Prints the call before firing it so that each handler line can be matched to its cause.
    /// </summary>
    static void Fire(EventSource controller, string call, Action<_DCBMEvents> raise)
    {
        Console.WriteLine("controller fires " + call);
        controller.Fire(raise);
    }
}

// Shared by the interop libraries' event tests (linked into SoldeRio, CyvaTo, CBMLib, LansaRio and
// Interop.GUM_CalvetixQTFL tests): handlers that log "Name(args)", and every callback of a source
// interface raised with its own arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ComEventSource;
using Xunit;

static class EventLog
{
    // TEvent made over the stand-in as the runtime makes it over the component: each event gets a
    // handler, each callback fired through the sinks reaches its handler with its arguments; after
    // `-=` of one handler its callback no longer arrives, and after Dispose none does and `-=` does
    // nothing.
    public static void Check<TEvent, TSource>(string removed)
    {
        var source = new EventSource(typeof(TSource));
        var events = source.Events<TEvent>();
        var log = new List<string>();
        var handlers = typeof(TEvent).GetEvents().ToDictionary(ev => ev.Name, ev => Handler(ev.EventHandlerType, ev.Name, log));
        foreach (EventInfo ev in typeof(TEvent).GetEvents())
            ev.AddEventHandler(events, handlers[ev.Name]);
        var expected = FireAll<TSource>(source.Fire);
        Assert.Equal(expected, log);

        log.Clear();
        typeof(TEvent).GetEvent(removed).RemoveEventHandler(events, handlers[removed]);
        FireAll<TSource>(source.Fire);
        Assert.Equal(expected.Where(e => !e.StartsWith(removed + "(")), log);

        log.Clear();
        ((IDisposable)events).Dispose();
        FireAll<TSource>(source.Fire);
        Assert.Empty(log);
        // With no sinks left, removing a handler does nothing.
        typeof(TEvent).GetEvent(removed).RemoveEventHandler(events, handlers[removed]);
    }

    // A delegate of type t that logs "name(args)".
    public static Delegate Handler(Type t, string name, List<string> log)
    {
        var ps = t.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
        var args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        var text = Expression.Call(typeof(EventLog).GetMethod(nameof(Format)), Expression.Constant(name), args);
        return Expression.Lambda(t, Expression.Call(Expression.Constant(log), "Add", null, text), ps).Compile();
    }

    public static string Format(string name, object[] args) => name + "(" + string.Join(",", args) + ")";

    // Raises every callback of TSource through fire, each with its own arguments; returns what the handlers log.
    public static List<string> FireAll<TSource>(Action<Action<TSource>> fire)
    {
        var raised = new List<string>();
        int n = 0;
        foreach (MethodInfo m in typeof(TSource).GetMethods())
        {
            object[] args = m.GetParameters().Select(p => Value(p.ParameterType, ++n)).ToArray();
            fire(s => m.Invoke(s, args));
            raised.Add(Format(m.Name, args));
        }
        return raised;
    }

    // A distinct argument for numbers, handles and strings; null for the components' interface types.
    static object Value(Type t, int n)
    {
        t = t.IsByRef ? t.GetElementType() : t;
        return t == typeof(string) ? "s" + n : t == typeof(IntPtr) ? (object)new IntPtr(n) : t.IsPrimitive ? Convert.ChangeType(n, t) : null;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LansaRio;
using ComEventSource;
using Xunit;

public class EventTests
{
    [Fact]
    public void Each_event_reaches_its_handler_until_removed_or_disposed()
    {
        var source = new EventSource(typeof(_IGalmeZoControlEvents));
        var events = source.Events<_IGalmeZoControlEvents_Event>();
        var log = new List<string>();
        foreach (EventInfo ev in typeof(_IGalmeZoControlEvents_Event).GetEvents())
            ev.AddEventHandler(events, Handler(ev, log));
        var expected = FireAll(source);
        Assert.Equal(expected, log);

        log.Clear();
        events.OnPageMoved -= (_IGalmeZoControlEvents_OnPageMovedEventHandler)handlers["OnPageMoved"];
        FireAll(source);
        Assert.Equal(expected.Where(e => !e.StartsWith("OnPageMoved(")), log);

        log.Clear();
        ((IDisposable)events).Dispose();
        FireAll(source);
        Assert.Empty(log);
    }

    readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

    // A handler for ev that logs "Name(args)".
    Delegate Handler(EventInfo ev, List<string> log)
    {
        var ps = ev.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
        var args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        var text = Expression.Call(typeof(EventTests).GetMethod(nameof(Format)), Expression.Constant(ev.Name), args);
        return handlers[ev.Name] = Expression.Lambda(ev.EventHandlerType, Expression.Call(Expression.Constant(log), "Add", null, text), ps).Compile();
    }

    public static string Format(string name, object[] args) => name + "(" + string.Join(",", args) + ")";

    // Raises every event of the source interface on all advised sinks, each with its own arguments.
    static List<string> FireAll(EventSource source)
    {
        var raised = new List<string>();
        int n = 0;
        foreach (MethodInfo m in typeof(_IGalmeZoControlEvents).GetMethods())
        {
            object[] args = m.GetParameters().Select(p => Value(p.ParameterType, ++n)).ToArray();
            source.Fire<_IGalmeZoControlEvents>(s => m.Invoke(s, args));
            raised.Add(Format(m.Name, args));
        }
        return raised;
    }

    // A distinct argument for numbers and strings; null for the control's interface types.
    static object Value(Type t, int n)
    {
        t = t.IsByRef ? t.GetElementType() : t;
        return t == typeof(string) ? "s" + n : t.IsPrimitive ? Convert.ChangeType(n, t) : null;
    }
}

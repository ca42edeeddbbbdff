using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Interop.GUM_CalvetixQTFL;
using Xunit;

public class SinkTests
{
    // The sink helper (008's, built into this library) forwards each IGUM_Event call to the
    // delegate of the same name, with its arguments.
    [Fact]
    public void Each_callback_reaches_its_delegate()
    {
        var sink = (IGUM_Event_SinkHelper)Activator.CreateInstance(typeof(IGUM_Event_SinkHelper), nonPublic: true);
        var log = new List<string>();
        foreach (FieldInfo f in typeof(IGUM_Event_SinkHelper).GetFields().Where(f => f.Name.EndsWith("Delegate")))
            f.SetValue(sink, Handler(f.FieldType, f.Name.Substring(2, f.Name.Length - 10), log));

        var expected = new List<string>();
        int n = 0;
        foreach (MethodInfo m in typeof(IGUM_Event).GetMethods())
        {
            object[] args = m.GetParameters().Select(p => Value(p.ParameterType, ++n)).ToArray();
            m.Invoke(sink, args);
            expected.Add(Format(m.Name, args));
        }

        Assert.Equal(10, log.Count);
        Assert.Equal(expected, log);
    }

    // A delegate of type t that logs "name(args)".
    static Delegate Handler(Type t, string name, List<string> log)
    {
        var ps = t.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
        var args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        var text = Expression.Call(typeof(SinkTests).GetMethod(nameof(Format)), Expression.Constant(name), args);
        return Expression.Lambda(t, Expression.Call(Expression.Constant(log), "Add", null, text), ps).Compile();
    }

    public static string Format(string name, object[] args) => name + "(" + string.Join(",", args) + ")";

    static object Value(Type t, int n) =>
        t == typeof(string) ? "s" + n : t == typeof(IntPtr) ? (object)new IntPtr(n) : t.IsPrimitive ? Convert.ChangeType(n, t) : null;
}

using System;
using System.Collections.Generic;
using System.Linq;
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
            f.SetValue(sink, EventLog.Handler(f.FieldType, f.Name.Substring(2, f.Name.Length - 10), log));

        Assert.Equal(EventLog.FireAll<IGUM_Event>(call => call(sink)), log);
    }
}

using System;
using System.Collections.Generic;
using ComEventSource;
using SoldeRio;
using Xunit;

public class EventTests
{
    [Fact]
    public void Events_reach_handlers_until_removed_or_disposed()
    {
        var source = new EventSource(typeof(_DLSSDataExplorerEvents));
        var events = source.Events<_DLSSDataExplorerEvents_Event>();
        var got = new List<string>();
        _DLSSDataExplorerEvents_ItemChangedEventHandler changed = f => got.Add("changed " + f);
        events.ItemChanged += changed;
        events.ReturnKeyDown += f => got.Add("return " + f);
        events.LeftButtonDoubleClick += f => got.Add("double " + f);
        Action<string> fire = f => source.Fire<_DLSSDataExplorerEvents>(s => { s.ItemChanged(f); s.ReturnKeyDown(f); s.LeftButtonDoubleClick(f); });

        fire("a.lcd");
        events.ItemChanged -= changed;
        fire("b.lcd");
        ((IDisposable)events).Dispose();
        fire("c.lcd");

        Assert.Equal(new[] { "changed a.lcd", "return a.lcd", "double a.lcd", "return b.lcd", "double b.lcd" }, got);
    }
}

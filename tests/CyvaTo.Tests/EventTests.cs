using System;
using System.Collections.Generic;
using ComEventSource;
using CyvaTo;
using Xunit;

public class EventTests
{
    [Fact]
    public void Events_reach_handlers_until_removed_or_disposed()
    {
        var source = new EventSource(typeof(_IPDFPropertyEvents));
        var events = source.Events<_IPDFPropertyEvents_Event>();
        var got = new List<string>();
        _IPDFPropertyEvents_ProcessingEventHandler processing = (job, status) => got.Add($"processing {job} {status}");
        events.Processing += processing;
        events.Error += (job, status) => got.Add($"error {job} {status}");
        Action<int> fire = job => source.Fire<_IPDFPropertyEvents>(s => { s.Processing(job, 1); s.Error(job, 2); });

        fire(7);
        events.Processing -= processing;
        fire(8);
        ((IDisposable)events).Dispose();
        fire(9);

        Assert.Equal(new[] { "processing 7 1", "error 7 2", "error 8 2" }, got);
    }
}

using System;
using ComEventSource;
using LSSSWALib;
using Xunit;

public class EventTests
{
    // _DLSSSWAEvents declares no event: the provider is made over the server and disposed.
    [Fact]
    public void Provider_is_made_over_the_server_and_disposed()
    {
        var source = new EventSource(typeof(_DLSSSWAEvents));
        var events = source.Events<_DLSSSWAEvents_Event>();

        Assert.Null(Record.Exception(() => ((IDisposable)events).Dispose()));
    }
}

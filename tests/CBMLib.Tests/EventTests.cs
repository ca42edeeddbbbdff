/*
 * Runs EventLog.Check over the _DCBMEvents source, removing OnStart midway.
 */
using CBMLib;
using Xunit;

public class EventTests
{
    [Fact]
    public void Each_event_reaches_its_handler_until_removed_or_disposed()
    {
        EventLog.Check<_DCBMEvents_Event, _DCBMEvents>("OnStart");
    }
}

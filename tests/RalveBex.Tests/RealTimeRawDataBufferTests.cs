/*
 * Checks the real-time display buffers. A server buffer takes display parameters and data and
 * packs everything into one replication message. A client buffer loaded from that message answers
 * the same queries. Chromatogram data are keyed by event number and display index and grow across
 * calls. Setting new chromatogram display parameters keeps only the data whose key is still
 * listed.
 */
using System.Linq;
using RalveBex;
using Xunit;

public class RealTimeRawDataBufferTests
{
    /// <summary>
    /// Builds a one-peak spectrum; the test compares these with Assert.Equal and relies on the
    /// messages' value equality.
    /// </summary>
    private static CentroidSpectrum Spectrum(double mz, double intensity)
    {
        return new CentroidSpectrum { MzList = { mz }, IntensityList = { intensity } };
    }

    /// <summary>
    /// One point per call, tagged with the (event number, display index) key the buffer stores it
    /// under.
    /// </summary>
    private static ChromatogramDisplayData Points(int eventNo, int displayIndex, int rt, double intensity)
    {
        return new ChromatogramDisplayData { EventNo = eventNo, DisplayIndex = displayIndex, RetentionTimeMsecList = { rt }, IntensityList = { intensity } };
    }

    // The server stores display data and serialises it; the client serves the same data.
    [Fact]
    public void Client_serves_what_the_server_stored()
    {
        var server = new RealTimeRawDataServerBuffer();
        server.SetChromatogramDisplayParameter(new[]
        {
            new ChromatogramDisplayParameter { EventNo = 1, DisplayIndex = 0 },
            new ChromatogramDisplayParameter { EventNo = 2, DisplayIndex = 1 },
        });
        server.SetChromatogramDisplayData(new[] { Points(1, 0, 100, 5.0), Points(2, 1, 100, 7.0) });
        // A second call for key (1, 0) appends, giving the retention times 100 and 200 checked
        // below.
        server.SetChromatogramDisplayData(new[] { Points(1, 0, 200, 6.0) });
        // Graph 1 shows event 1 and graph 2 shows event 2; the client reads the graphs by index 0
        // and 1.
        server.SetCentroidSpectrumDisplayParameter(new CentroidSpectrumDisplayParameter { EventNoGraph1 = 1, EventNoGraph2 = 2 });
        server.SetCentroidSpectrumDisplayData(new CentroidSpectrumDisplayData
        {
            EventNoGraph1 = 1, CentroidGraph1 = Spectrum(100.5, 10.0),
            EventNoGraph2 = 2, CentroidGraph2 = Spectrum(200.5, 20.0),
        });
        server.SetRetentionTime(200);
        server.SetLatestScanNo(3);

        var client = new RealTimeRawDataClientBuffer();
        // All of the server's state reaches the client through this one replication message.
        client.SetServerToClientReplicationInfo(server.GetServerToClientReplicationInfo());

        Assert.Equal(200, client.GetRetentionTime());
        Assert.Equal(3u, client.GetLatestScanNo());
        var chromatogram = client.GetChromatogramDisplayData(1, 0);
        Assert.Equal(new[] { 100, 200 }, chromatogram.RetentionTimeMsecList);
        Assert.Equal(new[] { 5.0, 6.0 }, chromatogram.IntensityList);
        Assert.Equal(new[] { 7.0 }, client.GetChromatogramDisplayData(2, 1).IntensityList);
        Assert.Equal(Spectrum(100.5, 10.0), client.GetCentroidSpectrumDisplayData(0));
        // Index 1 is graph 2, which was set to event 2.
        Assert.Equal(2, client.GetCentroidSpectrumDisplayEventNo(1));
        Assert.Equal(Spectrum(200.5, 20.0), client.GetCentroidSpectrumDisplayData(1));
    }

    // A changed display list keeps the chromatograms still shown and drops the others.
    [Fact]
    public void Changed_display_parameters_keep_only_the_shown_chromatograms()
    {
        var server = new RealTimeRawDataServerBuffer();
        var kept = new ChromatogramDisplayParameter { EventNo = 1, DisplayIndex = 0 };
        server.SetChromatogramDisplayParameter(new[] { kept, new ChromatogramDisplayParameter { EventNo = 2, DisplayIndex = 0 } });
        server.SetChromatogramDisplayData(new[] { Points(1, 0, 100, 5.0), Points(2, 0, 100, 7.0) });

        // A clone with equal key values, so whether data is kept must depend on event number and
        // display index, not on object identity.
        server.SetChromatogramDisplayParameter(new[] { kept.Clone() });

        var client = new RealTimeRawDataClientBuffer();
        client.SetServerToClientReplicationInfo(server.GetServerToClientReplicationInfo());
        Assert.Equal(new[] { 5.0 }, client.GetChromatogramDisplayData(1, 0).IntensityList.ToArray());
        // The dropped key (2, 0) is gone, and looking it up throws instead of returning empty
        // data.
        Assert.Throws<System.ArgumentOutOfRangeException>(() => client.GetChromatogramDisplayData(2, 0));
    }
}

namespace Interop.GUM_CalvetixQTFL
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of CalvetixGUM_QTFLClass. Its GUID would be the IID of IGUM_Initialize,
    /// the class's default interface, which no file holds; so it is declared without ComImport and
    /// Guid, and `new CalvetixGUM_QTFL()` is not available (create CalvetixGUM_QTFLClass).
    /// </summary>
    [CoClass(typeof(CalvetixGUM_QTFLClass))]
    public interface CalvetixGUM_QTFL : IGUM_Initialize, IGUM_Event_Event
    {
    }
}

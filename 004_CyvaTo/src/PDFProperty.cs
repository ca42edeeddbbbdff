namespace CyvaTo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new PDFProperty()` creates PDFPropertyClass. It carries the GUID of IPDFProperty, the class's
    /// default interface.
    /// </summary>
    [ComImport, Guid("27E88FDE-5CCA-4584-BE39-C7CF7D267503"), CoClass(typeof(PDFPropertyClass))]
    public interface PDFProperty : IPDFProperty, _IPDFPropertyEvents_Event
    {
    }
}

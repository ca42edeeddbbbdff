namespace CyvaTo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new PDFRegistry()` creates PDFRegistryClass. It carries the GUID of IPDFRegistry, the class's
    /// default interface.
    /// </summary>
    [ComImport, Guid("9F836B2D-7325-44AD-A3F2-393402B4043D"), CoClass(typeof(PDFRegistryClass))]
    public interface PDFRegistry : IPDFRegistry
    {
    }
}

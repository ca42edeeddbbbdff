namespace CyvaTo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new pdfFile()` creates pdfFileClass. It carries the GUID of IPDFFile, the class's
    /// default interface.
    /// </summary>
    [ComImport, Guid("F737BFB7-6A23-490B-9C33-F033ED52E53F"), CoClass(typeof(pdfFileClass))]
    public interface pdfFile : IPDFFile
    {
    }
}

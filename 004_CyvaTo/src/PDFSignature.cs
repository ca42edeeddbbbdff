namespace CyvaTo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new PDFSignature()` creates PDFSignatureClass. It carries the GUID of IPDFSignature, the class's
    /// default interface.
    /// </summary>
    [ComImport, Guid("43B7D451-ECC3-4256-905E-C041D93CFD44"), CoClass(typeof(PDFSignatureClass))]
    public interface PDFSignature : IPDFSignature
    {
    }
}

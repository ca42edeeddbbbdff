/*
 * Declares the library's coclass interfaces: because of ComImport and CoClass, a C# `new` on one
 * of them creates the named class and returns it typed as the interface. Of these, only
 * GalmeZoControl also inherits an _Event interface, so it is the only one here through which
 * events can be subscribed. The rest expose just their default interface.
 */
namespace LansaRio
{
    using System.Runtime.InteropServices;

    // Coclass interfaces: `new X()` creates XClass. Each carries the GUID of the class's default
    // interface, the first one XClass implements.

    [ComImport, Guid("EA59C98D-7BCA-4BEF-B0E6-53053F6704E7"), CoClass(typeof(GalmeZoControlClass))]
    public interface GalmeZoControl : IGalmeZoControl, _IGalmeZoControlEvents_Event
    {
    }

    /// <summary>
    /// The Guid is the IID the runtime asks for when an object is cast to OleStream, so it must
    /// stay equal to the IID of IOleStream.
    /// </summary>
    [ComImport, Guid("69C575AE-682B-4102-83BB-222802FC328E"), CoClass(typeof(OleStreamClass))]
    public interface OleStream : IOleStream
    {
    }

    [ComImport, Guid("78B3CE2F-76F4-4AAF-ABB2-A55616C84C90"), CoClass(typeof(PdfFontInfoClass))]
    public interface PdfFontInfo : IPdfFontInfo
    {
    }

    /// <summary>
    /// Each declaration below has the same form: the Guid of the default interface, a CoClass
    /// naming the class to create, and an empty body, since every member comes from the base
    /// interface.
    /// </summary>
    [ComImport, Guid("2E9E8045-1FCD-4A27-BCEE-E9A05845D1A8"), CoClass(typeof(SPActionInfoClass))]
    public interface SPActionInfo : ISPActionInfo
    {
    }

    [ComImport, Guid("45394AA4-40DA-48C4-9AF5-9881B328D36B"), CoClass(typeof(SPAnnotSettingClass))]
    public interface SPAnnotSetting : ISPAnnotSetting
    {
    }

    /// <summary>
    /// Collection-named types such as this one and SPCertInfoCollection add no members of their
    /// own; all access goes through their base interface.
    /// </summary>
    [ComImport, Guid("7D20801C-2A90-4585-B65E-D76C7B5011E1"), CoClass(typeof(SPButtonInfoCollectionClass))]
    public interface SPButtonInfoCollection : ISPButtonInfoCollection
    {
    }

    [ComImport, Guid("1B6760BC-48ED-4882-A31A-34243068ADF4"), CoClass(typeof(SPCertInfoClass))]
    public interface SPCertInfo : ISPCertInfo
    {
    }

    [ComImport, Guid("880F9BCA-CF5E-477F-A2C4-1FD986A9FECF"), CoClass(typeof(SPCertInfoCollectionClass))]
    public interface SPCertInfoCollection : ISPCertInfoCollection
    {
    }

    [ComImport, Guid("3CD23FDD-54DF-42F0-90E8-642B4F331C19"), CoClass(typeof(SPCustomPropertiesClass))]
    public interface SPCustomProperties : ISPCustomProperties
    {
    }

    /// <summary>
    /// Its default interface is stdole.IEnumVARIANT, whose IID no file holds; so it is declared
    /// without ComImport and Guid, and `new SPEnumVariant()` is not available (create SPEnumVariantClass).
    /// </summary>
    [CoClass(typeof(SPEnumVariantClass))]
    public interface SPEnumVariant : stdole.IEnumVARIANT
    {
    }

    [ComImport, Guid("AA78F18A-5292-44B0-A1F9-79025FABBC8C"), CoClass(typeof(SPInkInputInfoClass))]
    public interface SPInkInputInfo : ISPInkInputInfo
    {
    }

    [ComImport, Guid("98033184-B986-4C4D-A7D9-6E7A3823A25D"), CoClass(typeof(SPOutlineCollectionClass))]
    public interface SPOutlineCollection : ISPOutlineCollection
    {
    }

    [ComImport, Guid("F54E62A5-6129-499E-90E2-3787C7EC8AF1"), CoClass(typeof(SPOutlineItemClass))]
    public interface SPOutlineItem : ISPOutlineItem
    {
    }

    [ComImport, Guid("CF8C88BD-27C2-41FF-8775-29B7128B2536"), CoClass(typeof(SPRecipientClass))]
    public interface SPRecipient : ISPRecipient
    {
    }

    [ComImport, Guid("10463BFF-AFDB-40AE-BBD8-1BB2218E2C25"), CoClass(typeof(SPRecipientsCollectionClass))]
    public interface SPRecipientsCollection : ISPRecipientsCollection
    {
    }

    [ComImport, Guid("0AA0F875-B866-480A-90F3-4ED7AE517204"), CoClass(typeof(SPSecClass))]
    public interface SPSec : ISPSec
    {
    }

    [ComImport, Guid("2A6C6DF2-1496-45BC-8304-ABCEE2C86FE5"), CoClass(typeof(SPSelectItemCollectionClass))]
    public interface SPSelectItemCollection : ISPSelectItemCollection
    {
    }

    /// <summary>
    /// The CoClass type decides what `new SPSignatureCertInStore()` creates, so it must name a
    /// class that implements ISPSignatureCertInStore.
    /// </summary>
    [ComImport, Guid("452FC90B-6850-4133-8215-F5B32FFA73A7"), CoClass(typeof(SPSignatureCertInStoreClass))]
    public interface SPSignatureCertInStore : ISPSignatureCertInStore
    {
    }

    [ComImport, Guid("FBF00DB3-CC7C-45E1-A962-34756C185B45"), CoClass(typeof(SPSignatureStatusCollectionClass))]
    public interface SPSignatureStatusCollection : ISPSignatureStatusCollection
    {
    }

    [ComImport, Guid("E40398AC-0A1E-41F4-9386-0A9D08568582"), CoClass(typeof(SPStrokeInfoClass))]
    public interface SPStrokeInfo : ISPStrokeInfo
    {
    }

    /// <summary>
    /// This is the last entry of the list. A new coclass interface needs the same three attributes
    /// before `new` works on it.
    /// </summary>
    [ComImport, Guid("8672DD38-99D0-45CA-B480-33D0F54D5FAF"), CoClass(typeof(SPSubmitActionClass))]
    public interface SPSubmitAction : ISPSubmitAction
    {
    }
}

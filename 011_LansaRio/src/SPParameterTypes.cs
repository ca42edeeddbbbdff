namespace LansaRio
{
    // Interfaces of the control's type library that the files name only as parameter and return
    // types (marshalled as UnmanagedType.Interface). No file holds their IIDs or members and no
    // code calls a member, so each is declared empty, without ComImport or Guid.

    public interface SPAnnotationInfo { }
    public interface SPBezier { }
    public interface SPButtonForm { }
    public interface SPButtonInfo { }
    public interface SPChoiceForm { }
    public interface SPColor { }
    public interface SPDestination { }
    public interface SPDocInfo { }
    public interface SPEmbeddedFileInfo { }
    public interface SPFocusInfo { }
    public interface SPFormEventArgs { }
    public interface SPImage { }
    public interface SPInitialPrint { }
    public interface SPInitialView { }
    public interface SPInkData { }
    public interface SPInkFormModeInfo { }
    public interface SPLayerInfo { }
    public interface SPLine { }
    public interface SPMyNumberInfo { }
    public interface SPOnlineTimerInfo { }
    public interface SPPage { }
    public interface SPPageBoundaryInfo { }
    public interface SPPageLabelsInfo { }
    public interface SPPageNumber { }
    public interface SPPdfInfo { }
    public interface SPPen { }
    public interface SPPrint { }
    public interface SPPushButtonForm { }
    public interface SPRect { }
    public interface SPSaveImagePDFParam { }
    public interface SPSelectItem { }
    public interface SPSignature { }
    public interface SPSignatureInfo { }
    public interface SPSignatureStatus { }
    public interface SPSignatureVerifyPreference { }
    public interface SPSignatureVerifyStatus { }
    public interface SPStub { }
    public interface SPTextData { }
    public interface SPTextForm { }
    public interface SPTextPosition { }
    public interface SPTimestamp { }
    public interface SPVerifyTimestamp { }
    public interface SPWatermarkInfo { }
}

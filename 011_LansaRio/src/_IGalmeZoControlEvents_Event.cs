/*
 * Exposes the control's COM event source as 41 ordinary .NET events, so callers attach handlers
 * with += instead of implementing _IGalmeZoControlEvents themselves. The ComEventInterface
 * attribute links this interface to that source interface and to the provider class that does the
 * connection-point work behind each add and remove. FHidden marks the interface as hidden in the
 * type library, and ComVisible(false) keeps it from being exposed to COM clients. Every handler
 * type is named from the source interface, the event name and EventHandler, so any event added
 * here needs a delegate that follows the same pattern.
 */
namespace LansaRio
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET events of _IGalmeZoControlEvents. Subscribing through a GalmeZoControl makes the
    /// runtime create _IGalmeZoControlEvents_EventProvider over the control, which advises one sink
    /// helper per handler.
    /// </summary>
    [ComEventInterface(typeof(_IGalmeZoControlEvents), typeof(_IGalmeZoControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IGalmeZoControlEvents_Event
    {
        /// <summary>
        /// Each declaration fixes only the handler type. The arguments a handler receives come from
        /// that delegate, not from this interface.
        /// </summary>
        event _IGalmeZoControlEvents_OnFormSetFocusEventHandler OnFormSetFocus;
        event _IGalmeZoControlEvents_OnFormKillFocusEventHandler OnFormKillFocus;
        event _IGalmeZoControlEvents_OnFormTextChangedEventHandler OnFormTextChanged;
        event _IGalmeZoControlEvents_OnFormTextUpdateEventHandler OnFormTextUpdate;
        event _IGalmeZoControlEvents_OnFormMaxTextEventHandler OnFormMaxText;
        event _IGalmeZoControlEvents_OnFormSelChangedEventHandler OnFormSelChanged;
        event _IGalmeZoControlEvents_OnFormDubleClickedEventHandler OnFormDubleClicked;
        event _IGalmeZoControlEvents_OnFormSelEndCancelEventHandler OnFormSelEndCancel;
        event _IGalmeZoControlEvents_OnFormClickedEventHandler OnFormClicked;
        event _IGalmeZoControlEvents_OnPageMovedEventHandler OnPageMoved;
        event _IGalmeZoControlEvents_OnViewKeyDownEventHandler OnViewKeyDown;
        event _IGalmeZoControlEvents_OnMagChangedEventHandler OnMagChanged;
        event _IGalmeZoControlEvents_OnPasswordRequiredEventHandler OnPasswordRequired;
        event _IGalmeZoControlEvents_OnViewFormClickEventHandler OnViewFormClick;
        event _IGalmeZoControlEvents_OnTextSelectEventHandler OnTextSelect;
        event _IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler OnChangeNaviViewMode;
        event _IGalmeZoControlEvents_OnRenderingWarningEventHandler OnRenderingWarning;
        event _IGalmeZoControlEvents_OnEnableUndoEventHandler OnEnableUndo;
        event _IGalmeZoControlEvents_OnSignedEventHandler OnSigned;
        event _IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler OnSetStatusBarSigStatus;
        /// <summary>
        /// DoAnnotationCall and PrintingPage are the only events here without the On prefix. Their
        /// names are public members that subscribers use, so renaming either one breaks that code.
        /// </summary>
        event _IGalmeZoControlEvents_DoAnnotationCallEventHandler DoAnnotationCall;
        event _IGalmeZoControlEvents_OnPageEditEventHandler OnPageEdit;
        event _IGalmeZoControlEvents_OnViewPointFormDataEventHandler OnViewPointFormData;
        /// <summary>
        /// The event's own name ends in Event, so its handler type ends in EventEventHandler under
        /// the shared naming pattern.
        /// </summary>
        event _IGalmeZoControlEvents_OnSnapShotEventEventHandler OnSnapShotEvent;
        event _IGalmeZoControlEvents_OnURIActionClickedEventHandler OnURIActionClicked;
        event _IGalmeZoControlEvents_OnProcessingTimeoutEventHandler OnProcessingTimeout;
        event _IGalmeZoControlEvents_OnProcessingPageEventHandler OnProcessingPage;
        event _IGalmeZoControlEvents_OnProcessingPageResultEventHandler OnProcessingPageResult;
        event _IGalmeZoControlEvents_PrintingPageEventHandler PrintingPage;
        event _IGalmeZoControlEvents_OnFocusEventHandler OnFocus;
        event _IGalmeZoControlEvents_OnLButtonDownEventHandler OnLButtonDown;
        event _IGalmeZoControlEvents_OnScrollEventHandler OnScroll;
        event _IGalmeZoControlEvents_OnViewRotateChangedEventHandler OnViewRotateChanged;
        event _IGalmeZoControlEvents_OnAreaSelectEventHandler OnAreaSelect;
        event _IGalmeZoControlEvents_OnInkStrokedEventHandler OnInkStroked;
        event _IGalmeZoControlEvents_OnInkStrokedTimerEventHandler OnInkStrokedTimer;
        event _IGalmeZoControlEvents_OnSelectedFormFieldEventHandler OnSelectedFormField;
        event _IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler OnInkDecryptPasswordRequired;
        event _IGalmeZoControlEvents_OnEventStubEventHandler OnEventStub;
        event _IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler OnFormPushButtonClicked;
        event _IGalmeZoControlEvents_OnCreatedFormsEventHandler OnCreatedForms;
    }
}

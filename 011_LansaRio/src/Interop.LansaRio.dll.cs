/*
 * Routes calls arriving through the _IGalmeZoControlEvents interface to .NET delegates held in
 * public fields, one field for each interface method. A caller creates the sink and assigns
 * delegates to the fields it cares about. Whatever invokes the interface methods then reaches
 * those delegates, and a method whose field is null returns without doing anything. The fields are
 * the only shared state, so attaching or detaching a handler is just an assignment to the matching
 * field, and it takes effect on the next call. The integer m_dwCookie is kept alongside the
 * delegates but is only zeroed here and never read.
 */
namespace LansaRio {
    using System.Runtime.InteropServices;
    /// <summary>
    /// FHidden marks the type as hidden in a type library, so COM type browsers do not list it.
    /// ClassInterfaceType.None on the next line means no class interface is exposed to COM, so COM
    /// clients reach this object only through _IGalmeZoControlEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IGalmeZoControlEvents_SinkHelper : _IGalmeZoControlEvents {
        /// <summary>
        /// The delegate fields are public, so any code holding the sink can replace, combine or
        /// clear them. If a combined (multicast) delegate is assigned, the matching method calls
        /// each handler in order. A handler that throws stops the remaining handlers, and the
        /// exception propagates out of the interface method.
        /// </summary>
        public _IGalmeZoControlEvents_OnFormSetFocusEventHandler m_OnFormSetFocusDelegate;
        public _IGalmeZoControlEvents_OnFormKillFocusEventHandler m_OnFormKillFocusDelegate;
        public _IGalmeZoControlEvents_OnFormTextChangedEventHandler m_OnFormTextChangedDelegate;
        public _IGalmeZoControlEvents_OnFormTextUpdateEventHandler m_OnFormTextUpdateDelegate;
        public _IGalmeZoControlEvents_OnFormMaxTextEventHandler m_OnFormMaxTextDelegate;
        public _IGalmeZoControlEvents_OnFormSelChangedEventHandler m_OnFormSelChangedDelegate;
        public _IGalmeZoControlEvents_OnFormDubleClickedEventHandler m_OnFormDubleClickedDelegate;
        public _IGalmeZoControlEvents_OnFormSelEndCancelEventHandler m_OnFormSelEndCancelDelegate;
        public _IGalmeZoControlEvents_OnFormClickedEventHandler m_OnFormClickedDelegate;
        public _IGalmeZoControlEvents_OnPageMovedEventHandler m_OnPageMovedDelegate;
        public _IGalmeZoControlEvents_OnViewKeyDownEventHandler m_OnViewKeyDownDelegate;
        public _IGalmeZoControlEvents_OnMagChangedEventHandler m_OnMagChangedDelegate;
        public _IGalmeZoControlEvents_OnPasswordRequiredEventHandler m_OnPasswordRequiredDelegate;
        public _IGalmeZoControlEvents_OnViewFormClickEventHandler m_OnViewFormClickDelegate;
        public _IGalmeZoControlEvents_OnTextSelectEventHandler m_OnTextSelectDelegate;
        public _IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler m_OnChangeNaviViewModeDelegate;
        public _IGalmeZoControlEvents_OnRenderingWarningEventHandler m_OnRenderingWarningDelegate;
        public _IGalmeZoControlEvents_OnEnableUndoEventHandler m_OnEnableUndoDelegate;
        public _IGalmeZoControlEvents_OnSignedEventHandler m_OnSignedDelegate;
        public _IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler m_OnSetStatusBarSigStatusDelegate;
        /// <summary>
        /// Unlike most fields here, this delegate type takes its argument by reference, so its
        /// handlers can hand a different object back; see DoAnnotationCall.
        /// </summary>
        public _IGalmeZoControlEvents_DoAnnotationCallEventHandler m_DoAnnotationCallDelegate;
        public _IGalmeZoControlEvents_OnPageEditEventHandler m_OnPageEditDelegate;
        public _IGalmeZoControlEvents_OnViewPointFormDataEventHandler m_OnViewPointFormDataDelegate;
        public _IGalmeZoControlEvents_OnSnapShotEventEventHandler m_OnSnapShotEventDelegate;
        public _IGalmeZoControlEvents_OnURIActionClickedEventHandler m_OnURIActionClickedDelegate;
        public _IGalmeZoControlEvents_OnProcessingTimeoutEventHandler m_OnProcessingTimeoutDelegate;
        public _IGalmeZoControlEvents_OnProcessingPageEventHandler m_OnProcessingPageDelegate;
        public _IGalmeZoControlEvents_OnProcessingPageResultEventHandler m_OnProcessingPageResultDelegate;
        public _IGalmeZoControlEvents_PrintingPageEventHandler m_PrintingPageDelegate;
        public _IGalmeZoControlEvents_OnFocusEventHandler m_OnFocusDelegate;
        public _IGalmeZoControlEvents_OnLButtonDownEventHandler m_OnLButtonDownDelegate;
        public _IGalmeZoControlEvents_OnScrollEventHandler m_OnScrollDelegate;
        public _IGalmeZoControlEvents_OnViewRotateChangedEventHandler m_OnViewRotateChangedDelegate;
        public _IGalmeZoControlEvents_OnAreaSelectEventHandler m_OnAreaSelectDelegate;
        public _IGalmeZoControlEvents_OnInkStrokedEventHandler m_OnInkStrokedDelegate;
        public _IGalmeZoControlEvents_OnInkStrokedTimerEventHandler m_OnInkStrokedTimerDelegate;
        public _IGalmeZoControlEvents_OnSelectedFormFieldEventHandler m_OnSelectedFormFieldDelegate;
        public _IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler m_OnInkDecryptPasswordRequiredDelegate;
        public _IGalmeZoControlEvents_OnEventStubEventHandler m_OnEventStubDelegate;
        public _IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler m_OnFormPushButtonClickedDelegate;
        /// <summary>
        /// This delegate type also takes its last argument by reference, letting handlers write a
        /// value back to whatever raised the call.
        /// </summary>
        public _IGalmeZoControlEvents_OnCreatedFormsEventHandler m_OnCreatedFormsDelegate;
        /// <summary>
        /// The constructor sets this to zero, and no method in this class reads or changes it
        /// afterwards, so its value is whatever outside code stores there.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The nine form-event methods from here share the parameter list (name, kind, code, args)
        /// and forward all four in the same order without inspecting them.
        /// </summary>
        public void OnFormSetFocus(string name, short kind, int code, SPFormEventArgs args) {
            // When no handler is attached, the event is dropped silently: no default action, no
            // exception and nothing returned.
            if ((this.m_OnFormSetFocusDelegate != null)) {
                this.m_OnFormSetFocusDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormKillFocus(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormKillFocusDelegate != null)) {
                this.m_OnFormKillFocusDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormTextChanged(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormTextChangedDelegate != null)) {
                this.m_OnFormTextChangedDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormTextUpdate(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormTextUpdateDelegate != null)) {
                this.m_OnFormTextUpdateDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormMaxText(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormMaxTextDelegate != null)) {
                this.m_OnFormMaxTextDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormSelChanged(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormSelChangedDelegate != null)) {
                this.m_OnFormSelChangedDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormDubleClicked(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormDubleClickedDelegate != null)) {
                this.m_OnFormDubleClickedDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormSelEndCancel(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormSelEndCancelDelegate != null)) {
                this.m_OnFormSelEndCancelDelegate(name, kind, code, args);
                return;
            }
        }
        public void OnFormClicked(string name, short kind, int code, SPFormEventArgs args) {
            if ((this.m_OnFormClickedDelegate != null)) {
                this.m_OnFormClickedDelegate(name, kind, code, args);
                return;
            }
        }
        /// <summary>
        /// No method in this class validates ranges, so a page of 0 or -1 reaches the handler
        /// exactly as it was sent.
        /// </summary>
        public void OnPageMoved(int page) {
            if ((this.m_OnPageMovedDelegate != null)) {
                this.m_OnPageMovedDelegate(page);
                return;
            }
        }
        public void OnViewKeyDown(int keyCode) {
            if ((this.m_OnViewKeyDownDelegate != null)) {
                this.m_OnViewKeyDownDelegate(keyCode);
                return;
            }
        }
        /// <summary>
        /// The float is forwarded without rounding or clamping; a value of 1.5f reaches the handler
        /// as 1.5f.
        /// </summary>
        public void OnMagChanged(float magnification) {
            if ((this.m_OnMagChangedDelegate != null)) {
                this.m_OnMagChangedDelegate(magnification);
                return;
            }
        }
        public void OnPasswordRequired(int value) {
            if ((this.m_OnPasswordRequiredDelegate != null)) {
                this.m_OnPasswordRequiredDelegate(value);
                return;
            }
        }
        public void OnViewFormClick(int value) {
            if ((this.m_OnViewFormClickDelegate != null)) {
                this.m_OnViewFormClickDelegate(value);
                return;
            }
        }
        public void OnTextSelect(int value) {
            if ((this.m_OnTextSelectDelegate != null)) {
                this.m_OnTextSelectDelegate(value);
                return;
            }
        }
        public void OnChangeNaviViewMode(int mode) {
            if ((this.m_OnChangeNaviViewModeDelegate != null)) {
                this.m_OnChangeNaviViewModeDelegate(mode);
                return;
            }
        }
        public void OnRenderingWarning(int value) {
            if ((this.m_OnRenderingWarningDelegate != null)) {
                this.m_OnRenderingWarningDelegate(value);
                return;
            }
        }
        public void OnEnableUndo(int value) {
            if ((this.m_OnEnableUndoDelegate != null)) {
                this.m_OnEnableUndoDelegate(value);
                return;
            }
        }
        public void OnSigned(int value) {
            if ((this.m_OnSignedDelegate != null)) {
                this.m_OnSignedDelegate(value);
                return;
            }
        }
        /// <summary>
        /// Both integers are passed on in the order they arrive. Because both parameters are int, a
        /// handler written with them swapped would still compile and would not be caught here.
        /// </summary>
        public void OnSetStatusBarSigStatus(int status, int value) {
            if ((this.m_OnSetStatusBarSigStatusDelegate != null)) {
                this.m_OnSetStatusBarSigStatusDelegate(status, value);
                return;
            }
        }
        /// <summary>
        /// annotation is passed by reference into the delegate, so if a handler assigns a new
        /// object, that object replaces the caller's. With a multicast delegate each handler sees
        /// the value left by the previous one. With no handler attached, the caller's object comes
        /// back unchanged.
        /// </summary>
        public void DoAnnotationCall(ref object annotation) {
            if ((this.m_DoAnnotationCallDelegate != null)) {
                this.m_DoAnnotationCallDelegate(ref annotation);
                return;
            }
        }
        public void OnPageEdit(int value) {
            if ((this.m_OnPageEditDelegate != null)) {
                this.m_OnPageEditDelegate(value);
                return;
            }
        }
        public void OnViewPointFormData(string data) {
            if ((this.m_OnViewPointFormDataDelegate != null)) {
                this.m_OnViewPointFormDataDelegate(data);
                return;
            }
        }
        public void OnSnapShotEvent(int value) {
            if ((this.m_OnSnapShotEventDelegate != null)) {
                this.m_OnSnapShotEventDelegate(value);
                return;
            }
        }
        public void OnURIActionClicked(string uri) {
            if ((this.m_OnURIActionClickedDelegate != null)) {
                this.m_OnURIActionClickedDelegate(uri);
                return;
            }
        }
        /// <summary>
        /// Parameterless events still need the null check, because invoking a null delegate field
        /// would throw NullReferenceException.
        /// </summary>
        public void OnProcessingTimeout() {
            if ((this.m_OnProcessingTimeoutDelegate != null)) {
                this.m_OnProcessingTimeoutDelegate();
                return;
            }
        }
        /// <summary>
        /// page and count are forwarded as given, and nothing checks that page does not exceed
        /// count. For example, page 5 with count 3 still reaches the handler.
        /// </summary>
        public void OnProcessingPage(int page, int count) {
            if ((this.m_OnProcessingPageDelegate != null)) {
                this.m_OnProcessingPageDelegate(page, count);
                return;
            }
        }
        public void OnProcessingPageResult(int page, int count, int result) {
            if ((this.m_OnProcessingPageResultDelegate != null)) {
                this.m_OnProcessingPageResultDelegate(page, count, result);
                return;
            }
        }
        /// <summary>
        /// This has the same two-integer shape and forwarding as OnProcessingPage, going to a
        /// separate delegate field.
        /// </summary>
        public void PrintingPage(int page, int count) {
            if ((this.m_PrintingPageDelegate != null)) {
                this.m_PrintingPageDelegate(page, count);
                return;
            }
        }
        public void OnFocus() {
            if ((this.m_OnFocusDelegate != null)) {
                this.m_OnFocusDelegate();
                return;
            }
        }
        /// <summary>
        /// flags, x and y are forwarded in that order, and no coordinate conversion happens here.
        /// </summary>
        public void OnLButtonDown(int flags, int x, int y) {
            if ((this.m_OnLButtonDownDelegate != null)) {
                this.m_OnLButtonDownDelegate(flags, x, y);
                return;
            }
        }
        public void OnScroll() {
            if ((this.m_OnScrollDelegate != null)) {
                this.m_OnScrollDelegate();
                return;
            }
        }
        public void OnViewRotateChanged(int rotation) {
            if ((this.m_OnViewRotateChangedDelegate != null)) {
                this.m_OnViewRotateChangedDelegate(rotation);
                return;
            }
        }
        /// <summary>
        /// The four doubles are forwarded as received. Nothing checks that left is below right or
        /// top below bottom, so an inverted rectangle such as left 10, right 2 reaches the handler
        /// unchanged.
        /// </summary>
        public void OnAreaSelect(int page, double left, double top, double right, double bottom) {
            if ((this.m_OnAreaSelectDelegate != null)) {
                this.m_OnAreaSelectDelegate(page, left, top, right, bottom);
                return;
            }
        }
        public void OnInkStroked(int value) {
            if ((this.m_OnInkStrokedDelegate != null)) {
                this.m_OnInkStrokedDelegate(value);
                return;
            }
        }
        public void OnInkStrokedTimer() {
            if ((this.m_OnInkStrokedTimerDelegate != null)) {
                this.m_OnInkStrokedTimerDelegate();
                return;
            }
        }
        /// <summary>
        /// The six arguments go on in their declared order. The three strings are passed on without
        /// any null or empty check.
        /// </summary>
        public void OnSelectedFormField(string fieldName, int fieldType, string fieldValue, int pageNumber, string fieldTitle, int flags) {
            if ((this.m_OnSelectedFormFieldDelegate != null)) {
                this.m_OnSelectedFormFieldDelegate(fieldName, fieldType, fieldValue, pageNumber, fieldTitle, flags);
                return;
            }
        }
        /// <summary>
        /// count is an unsigned 16-bit value, so by type it can only range from 0 to 65535.
        /// </summary>
        public void OnInkDecryptPasswordRequired(string name, ushort count) {
            if ((this.m_OnInkDecryptPasswordRequiredDelegate != null)) {
                this.m_OnInkDecryptPasswordRequiredDelegate(name, count);
                return;
            }
        }
        /// <summary>
        /// The SPStub argument is handed to the delegate as is, without inspection.
        /// </summary>
        public void OnEventStub(SPStub stub) {
            if ((this.m_OnEventStubDelegate != null)) {
                this.m_OnEventStubDelegate(stub);
                return;
            }
        }
        /// <summary>
        /// The field name and the SPActionInfo argument are delivered together in one call, so a
        /// handler receives both in one place.
        /// </summary>
        public void OnFormPushButtonClicked(string fieldName, SPActionInfo action) {
            if ((this.m_OnFormPushButtonClickedDelegate != null)) {
                this.m_OnFormPushButtonClickedDelegate(fieldName, action);
                return;
            }
        }
        /// <summary>
        /// result is by reference, so a handler sets it to send a value back. If the caller passes
        /// result = 0 and no handler is attached, result is still 0 on return; if one handler
        /// stores 1, the caller sees 1. With several combined handlers the last write wins, because
        /// each writes the same variable.
        /// </summary>
        public void OnCreatedForms(int page, bool created, ref short result) {
            if ((this.m_OnCreatedFormsDelegate != null)) {
                this.m_OnCreatedFormsDelegate(page, created, ref result);
                return;
            }
        }
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates sinks. Every field is
        /// cleared explicitly, which matches the defaults a new object already has; the result is a
        /// sink whose every method does nothing until fields are assigned.
        /// </summary>
        internal _IGalmeZoControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnFormSetFocusDelegate = null;
            this.m_OnFormKillFocusDelegate = null;
            this.m_OnFormTextChangedDelegate = null;
            this.m_OnFormTextUpdateDelegate = null;
            this.m_OnFormMaxTextDelegate = null;
            this.m_OnFormSelChangedDelegate = null;
            this.m_OnFormDubleClickedDelegate = null;
            this.m_OnFormSelEndCancelDelegate = null;
            this.m_OnFormClickedDelegate = null;
            this.m_OnPageMovedDelegate = null;
            this.m_OnViewKeyDownDelegate = null;
            this.m_OnMagChangedDelegate = null;
            this.m_OnPasswordRequiredDelegate = null;
            this.m_OnViewFormClickDelegate = null;
            this.m_OnTextSelectDelegate = null;
            this.m_OnChangeNaviViewModeDelegate = null;
            this.m_OnRenderingWarningDelegate = null;
            this.m_OnEnableUndoDelegate = null;
            this.m_OnSignedDelegate = null;
            this.m_OnSetStatusBarSigStatusDelegate = null;
            this.m_DoAnnotationCallDelegate = null;
            this.m_OnPageEditDelegate = null;
            this.m_OnViewPointFormDataDelegate = null;
            this.m_OnSnapShotEventDelegate = null;
            this.m_OnURIActionClickedDelegate = null;
            this.m_OnProcessingTimeoutDelegate = null;
            this.m_OnProcessingPageDelegate = null;
            this.m_OnProcessingPageResultDelegate = null;
            this.m_PrintingPageDelegate = null;
            this.m_OnFocusDelegate = null;
            this.m_OnLButtonDownDelegate = null;
            this.m_OnScrollDelegate = null;
            this.m_OnViewRotateChangedDelegate = null;
            this.m_OnAreaSelectDelegate = null;
            this.m_OnInkStrokedDelegate = null;
            this.m_OnInkStrokedTimerDelegate = null;
            this.m_OnSelectedFormFieldDelegate = null;
            this.m_OnInkDecryptPasswordRequiredDelegate = null;
            this.m_OnEventStubDelegate = null;
            this.m_OnFormPushButtonClickedDelegate = null;
            // After this line all 41 delegate fields are null, one for each of the 41 interface
            // methods above.
            this.m_OnCreatedFormsDelegate = null;
        }
    }
}

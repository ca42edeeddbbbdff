/*
 * Declares the COM dispatch interface through which a control delivers its event callbacks, along
 * with one delegate per callback whose parameter list and marshaling attributes match that method.
 * A client sink implements the interface, and the control calls into it through IDispatch::Invoke,
 * which picks the method by the DispId on each member. The delegates let managed handlers attach
 * to a single event with the same signature. Warning 1591 (missing XML documentation) is switched
 * off for the undocumented public members that follow.
 */
#pragma warning disable 1591

namespace LansaRio
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///Event interface for GalmeZoControl
    ///</summary>
    [Guid("1A9BD94B-B612-4EC2-9DB4-0FAD13AB331C")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IGalmeZoControlEvents
    {
        
        /// <summary>
        /// Calls arrive through IDispatch, so the DispId attribute, not the method name or its
        /// position in the interface, decides which method runs. Changing a number sends that event
        /// to a different method or drops it.
        /// </summary>
        [DispId(1)]
        void OnPageMoved(int pageNo);
        
        [DispId(2)]
        void OnViewKeyDown(int mode);
        
        [DispId(3)]
        void OnMagChanged(float mag);
        
        [DispId(4)]
        void OnPasswordRequired(int r);
        
        /// <summary>
        /// ComAliasName only records the LONG_PTR alias name from the type library. Marshaling
        /// follows the declared managed type, which is a 32-bit int.
        /// </summary>
        [DispId(5)]
        void OnViewFormClick([ComAliasName("LansaRio.LONG_PTR")] int avarParams);
        
        [DispId(6)]
        void OnTextSelect(int iSelectTxtSts);
        
        [DispId(7)]
        void OnChangeNaviViewMode(int imode);
        
        [DispId(8)]
        void OnRenderingWarning(int info);
        
        [DispId(9)]
        void OnEnableUndo(int enable);
        
        [DispId(10)]
        void OnSigned(int status);
        
        [DispId(11)]
        void OnSetStatusBarSigStatus(int index, int status);
        
        /// <summary>
        /// The IDispatch object is passed by reference, so a handler can replace it. The reference
        /// it leaves in the parameter goes back to the caller when the call returns.
        /// </summary>
        [DispId(12)]
        void DoAnnotationCall([MarshalAs(UnmanagedType.IDispatch)] ref object ppdisp);
        
        [DispId(13)]
        void OnPageEdit(int totalPageNum);
        
        /// <summary>
        /// The DispIds jump from 13 to 15 here, and they skip numbers again further down. Each
        /// value must equal the ID the control fires with, so the numbers must not be renumbered to
        /// close the gaps.
        /// </summary>
        [DispId(15)]
        void OnViewPointFormData([MarshalAs(UnmanagedType.BStr)] string data);
        
        [DispId(16)]
        void OnSnapShotEvent(int enable);
        
        [DispId(17)]
        void OnURIActionClicked([MarshalAs(UnmanagedType.BStr)] string uri);
        
        /// <summary>
        /// This callback and some others below take no arguments. They report only that the event
        /// happened.
        /// </summary>
        [DispId(18)]
        void OnProcessingTimeout();
        
        /// <summary>
        /// This event and OnProcessingPageResult below take the same pageNo and type pair. The
        /// result event adds a third integer.
        /// </summary>
        [DispId(20)]
        void OnProcessingPage(int pageNo, int type);
        
        [DispId(21)]
        void OnProcessingPageResult(int pageNo, int type, int result);
        
        [DispId(22)]
        void PrintingPage(int pageNo, int pageCount);
        
        [DispId(24)]
        void OnFocus();
        
        [DispId(25)]
        void OnLButtonDown(int wParam, int x, int y);
        
        [DispId(26)]
        void OnScroll();
        
        [DispId(29)]
        void OnViewRotateChanged(int rotate);
        
        /// <summary>
        /// The selected area arrives as a page number plus two corner points, (x1, y1) and (x2,
        /// y2), given as doubles rather than integers.
        /// </summary>
        [DispId(30)]
        void OnAreaSelect(int pageNo, double x1, double y1, double x2, double y2);
        
        [DispId(31)]
        void OnInkStroked(int inkStatus);
        
        [DispId(32)]
        void OnInkStrokedTimer();
        
        /// <summary>
        /// The six arguments are positional: the current field's name and type, then the next
        /// field's name, type and value, then a text colour. BStr marshaling turns each string into
        /// a managed string.
        /// </summary>
        [DispId(36)]
        void OnSelectedFormField([MarshalAs(UnmanagedType.BStr)] string curFieldName, int curFieldType, [MarshalAs(UnmanagedType.BStr)] string nextFieldName, int nextFieldType, [MarshalAs(UnmanagedType.BStr)] string nextFieldValue, int textColor);
        
        /// <summary>
        /// cryptMode is marshaled as an unsigned 16-bit value, unlike the int mode and status
        /// arguments elsewhere in this interface.
        /// </summary>
        [DispId(38)]
        void OnInkDecryptPasswordRequired([MarshalAs(UnmanagedType.BStr)] string formName, ushort cryptMode);
        
        /// <summary>
        /// Interface-typed arguments such as SPStub arrive as COM interface pointers. The handler
        /// receives a runtime callable wrapper around the caller's object.
        /// </summary>
        [DispId(39)]
        void OnEventStub([MarshalAs(UnmanagedType.Interface)] SPStub info);
        
        [DispId(40)]
        void OnFormPushButtonClicked([MarshalAs(UnmanagedType.BStr)] string curFieldName, [MarshalAs(UnmanagedType.Interface)] SPActionInfo info);
        
        /// <summary>
        /// With no MarshalAs on it, isCreate uses the default COM marshaling for bool in an
        /// interface method, which is VARIANT_BOOL. ResultCode is passed by reference, so a value
        /// the handler writes is seen by the caller after the call.
        /// </summary>
        [DispId(41)]
        void OnCreatedForms(int Page, bool isCreate, ref short ResultCode);
        
        /// <summary>
        /// DispIds 42 through 50 all take the same four arguments: form name, form type as a short,
        /// page number and an SPFormEventArgs interface. Only the DispId tells these nine form
        /// events apart.
        /// </summary>
        [DispId(42)]
        void OnFormSetFocus([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(43)]
        void OnFormKillFocus([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(44)]
        void OnFormTextChanged([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(45)]
        void OnFormTextUpdate([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(46)]
        void OnFormMaxText([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(47)]
        void OnFormSelChanged([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(48)]
        void OnFormDubleClicked([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        [DispId(49)]
        void OnFormSelEndCancel([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
        
        /// <summary>
        /// This is the last form event in the interface. Its signature is the same as the eight
        /// form events above it.
        /// </summary>
        [DispId(50)]
        void OnFormClicked([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types out of anything exported to COM. Each delegate
    /// copies one interface method's parameters and marshaling attributes in the same order, so a
    /// handler of that type fits that event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnPageMovedEventHandler(int pageNo);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnViewKeyDownEventHandler(int mode);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnMagChangedEventHandler(float mag);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnPasswordRequiredEventHandler(int r);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnViewFormClickEventHandler([ComAliasName("LansaRio.LONG_PTR")] int avarParams);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnTextSelectEventHandler(int iSelectTxtSts);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnChangeNaviViewModeEventHandler(int imode);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnRenderingWarningEventHandler(int info);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnEnableUndoEventHandler(int enable);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnSignedEventHandler(int status);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnSetStatusBarSigStatusEventHandler(int index, int status);
    
    /// <summary>
    /// The ref object parameter is kept from the interface method, so a handler attached through
    /// this delegate can also hand back a replacement object.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_DoAnnotationCallEventHandler([MarshalAs(UnmanagedType.IDispatch)] ref object ppdisp);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnPageEditEventHandler(int totalPageNum);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnViewPointFormDataEventHandler([MarshalAs(UnmanagedType.BStr)] string data);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnSnapShotEventEventHandler(int enable);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnURIActionClickedEventHandler([MarshalAs(UnmanagedType.BStr)] string uri);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnProcessingTimeoutEventHandler();
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnProcessingPageEventHandler(int pageNo, int type);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnProcessingPageResultEventHandler(int pageNo, int type, int result);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_PrintingPageEventHandler(int pageNo, int pageCount);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFocusEventHandler();
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnLButtonDownEventHandler(int wParam, int x, int y);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnScrollEventHandler();
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnViewRotateChangedEventHandler(int rotate);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnAreaSelectEventHandler(int pageNo, double x1, double y1, double x2, double y2);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnInkStrokedEventHandler(int inkStatus);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnInkStrokedTimerEventHandler();
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnSelectedFormFieldEventHandler([MarshalAs(UnmanagedType.BStr)] string curFieldName, int curFieldType, [MarshalAs(UnmanagedType.BStr)] string nextFieldName, int nextFieldType, [MarshalAs(UnmanagedType.BStr)] string nextFieldValue, int textColor);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnInkDecryptPasswordRequiredEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, ushort cryptMode);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnEventStubEventHandler([MarshalAs(UnmanagedType.Interface)] SPStub info);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormPushButtonClickedEventHandler([MarshalAs(UnmanagedType.BStr)] string curFieldName, [MarshalAs(UnmanagedType.Interface)] SPActionInfo info);
    
    /// <summary>
    /// As in the interface method, ResultCode stays a ref parameter, so a handler can pass a value
    /// back to the caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnCreatedFormsEventHandler(int Page, bool isCreate, ref short ResultCode);
    
    /// <summary>
    /// The nine form-event delegates from here on have identical signatures but are distinct types.
    /// A delegate of one type cannot be assigned to another without building a new delegate.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormSetFocusEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormKillFocusEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormTextChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormTextUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormMaxTextEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormSelChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormDubleClickedEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormSelEndCancelEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
    
    /// <summary>
    /// This delegate matches OnFormClicked (DispId 50), the last method in the interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IGalmeZoControlEvents_OnFormClickedEventHandler([MarshalAs(UnmanagedType.BStr)] string formName, short FormType, int Page, [MarshalAs(UnmanagedType.Interface)] SPFormEventArgs FormEventArgs);
}

/*
 * Declares the managed side of a COM event source: nine delegate types, one per event method, and
 * the dispatch interface those events arrive through. Each delegate has the same parameter list as
 * the interface method of the same name, so a handler can take the values that method receives.
 */
namespace CBMLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// ComVisible(false) keeps these delegates out of the COM type information exported from this
    /// assembly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnStartEventHandler(int lDetID, int lChan);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnStopEventHandler(int lDetID, int lChan);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnErrorEventHandler(int lErrCode, int lParam);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnProgStartEventHandler(int lProgID, int lParam);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnProgStopEventHandler(int lProgID, int lParam);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnRackChangedEventHandler(int lUnitID, int lRackCode);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnCommErrorEventHandler(int lErrCode, int lParam);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnDebugEventHandler(int lStatus, int lParam);
    
    [ComVisible(false)]
    public delegate void _DCBMEvents_OnUnexpectedStopEventHandler(int lP1, int lP2);
    
    /// <summary>
    /// The GUID must match the interface identifier in the COM type library, or the connection for
    /// these events cannot be made.
    /// </summary>
    [ComImport()]
    [Guid("83AB1989-2FDB-4302-B079-04156E2F34B6")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(((short)(2)))]
    public interface _DCBMEvents
    {
        /// <summary>
        /// DispIds 1 to 9 must match the type library's numbering; a wrong id sends the call to
        /// another method.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnStart(int lDetID, int lChan);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnStop(int lDetID, int lChan);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnError(int lErrCode, int lParam);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnProgStart(int lProgID, int lParam);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnProgStop(int lProgID, int lParam);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnRackChanged(int lUnitID, int lRackCode);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCommError(int lErrCode, int lParam);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnDebug(int lStatus, int lParam);
        /// <summary>
        /// PreserveSig keeps the declared void signature, with no HRESULT translation.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnUnexpectedStop(int lP1, int lP2);
    }
}

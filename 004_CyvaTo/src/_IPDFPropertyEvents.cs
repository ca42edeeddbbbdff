/*
 * Declares the IDispatch event interface the COM object raises, with two callbacks carrying a job
 * id and status, plus matching delegate types for .NET handlers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyvaTo
{
    /// <summary>
    /// ComVisible(false) keeps these delegates hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPDFPropertyEvents_ErrorEventHandler(int jobId, int status);

    [ComVisible(false)]
    public delegate void _IPDFPropertyEvents_ProcessingEventHandler(int jobId, int status);

    /// <summary>
    /// Events arrive by DispId through IDispatch, so ids 1 and 2 must stay paired with Processing
    /// and Error.
    /// </summary>
    [Guid("1CD196A1-E99C-4320-BC49-5F2E1ADCDD91")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _IPDFPropertyEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Processing(int jobId, int status);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Error(int jobId, int status);
    }
}

/*
 * Declares a COM-imported ActiveX control whose members are all extern calls into the native
 * component named by the class GUID, so no logic runs in managed code. Each method marshals its
 * arguments (strings as BSTR, object as VARIANT, bool as VARIANT_BOOL, ref parameters both ways).
 * Because of PreserveSig, each method returns the raw HRESULT as an int instead of throwing.
 * Results reach the caller only through ref parameters and that returned code. Nine events arrive
 * from the component through the source interface listed in ComSourceInterfaces. The wrapper has
 * no fields and imposes no call order, so any sequencing or state rules belong to the native
 * component.
 */
#pragma warning disable 1591

namespace CBMLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Class CBMClass
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("CBMLib._DCBMEvents\0\0")]
    [Guid("71E15A8B-4AE0-4876-9A25-BFE391D3E45E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CBMClass : _DCBM, CBM, _DCBMEvents_Event {
        
        /// <summary>
        /// Success codes are zero or positive. A failure comes back as a negative int rather than
        /// an exception: for example E_FAIL, 0x80004005, reads as -2147467259. Callers must
        /// therefore test the result, by comparing it with 0 or by passing it to
        /// Marshal.ThrowExceptionForHR. The same convention holds for every int-returning method
        /// below. Both strings are sent as BSTRs, and a null string goes across as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetSystemID([MarshalAs(UnmanagedType.BStr)] string pRegKey, [MarshalAs(UnmanagedType.BStr)] string pSystemID);
        
        /// <summary>
        /// The storage time travels as a 32-bit int by value. Nothing on the managed side validates
        /// it, so a negative or zero value reaches the component unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetStorageTime([MarshalAs(UnmanagedType.BStr)] string pRegKey, int lStorageTime);
        
        /// <summary>
        /// pvarDevCnf is a VARIANT passed by reference, so the component can read it and also
        /// replace it, and after the call the caller's variable may hold a different object.
        /// lCounts is sent separately and is never compared here with the length of any array
        /// inside the VARIANT, so keeping the two consistent rests with the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetInstallInfo([MarshalAs(UnmanagedType.BStr)] string pRegKey, [MarshalAs(UnmanagedType.Struct)] ref object pvarDevCnf, int lCounts);
        
        /// <summary>
        /// The count is written back through plCounts. Because it is ref rather than out, the
        /// caller must initialise the variable. On a failing HRESULT nothing here guarantees that a
        /// new value was written.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetDeviceCount(ref int plCounts);
        
        /// <summary>
        /// Passing a null object sends an empty VARIANT. On return, whatever the component stored
        /// is converted back to a managed value (a SAFEARRAY, for instance, arrives as a managed
        /// array), so the caller has to cast to the type it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetInstallInfo([MarshalAs(UnmanagedType.Struct)] ref object pvarDevCnf);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SaveEnvSettings();
        
        /// <summary>
        /// nMode is a 16-bit short, so an int mode needs an explicit cast, and values outside
        /// -32768 to 32767 cannot be expressed. SSConnect takes these same two arguments after an
        /// extra IUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Connect([MarshalAs(UnmanagedType.BStr)] string pRegKey, short nMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Disconnect();
        
        /// <summary>
        /// The command goes across as a single BSTR. The wrapper does no parsing, so its content is
        /// interpreted only by the component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int CmdExec([MarshalAs(UnmanagedType.BStr)] string pCmd);
        
        /// <summary>
        /// SetValue, SetValueStr and SetValueLong share a pCode key but are separate DISPIDs taking
        /// float, BSTR and 32-bit int. Choosing one selects a different native member; the value is
        /// not converted between forms. The same three-way split recurs for set points, current
        /// values, status, parameters and config parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetValue([MarshalAs(UnmanagedType.BStr)] string pCode, float fValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetValueStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetValueLong([MarshalAs(UnmanagedType.BStr)] string pCode, int lValue);
        
        /// <summary>
        /// pfValue is a single-precision float passed by reference. A value such as 0.1 comes back
        /// as the nearest float, which widens to about 0.1000000015 as a double, so exact
        /// comparisons after widening can fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetSetPoint([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        /// <summary>
        /// pbstrValue is a BSTR passed by reference. The caller's string goes in, the component may
        /// free and replace it, and the replacement becomes a new managed string on return. The
        /// variable must be initialised, and null is allowed as its starting value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetSetPointStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] ref string pbstrValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetSetPointLong([MarshalAs(UnmanagedType.BStr)] string pCode, ref int plValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetCurrentValue([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetCurrentValueStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] ref string pbstrValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetCurrentValueLong([MarshalAs(UnmanagedType.BStr)] string pCode, ref int plValue);
        
        /// <summary>
        /// lSize goes in by value while plActual is written back, so the reported count can differ
        /// from the one requested. pvarBuf is a by-reference VARIANT carrying the data.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int WriteFile([MarshalAs(UnmanagedType.BStr)] string pFName, [MarshalAs(UnmanagedType.Struct)] ref object pvarBuf, int lSize, ref int plActual);
        
        /// <summary>
        /// Same shape as WriteFile, but here the data comes back in pvarBuf, which the component
        /// may replace. plActual is the count to rely on after the call; lSize is only what was
        /// asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int ReadFile([MarshalAs(UnmanagedType.BStr)] string pFName, [MarshalAs(UnmanagedType.Struct)] ref object pvarBuf, int lSize, ref int plActual);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetStatus([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetStatusStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] ref string pbstrValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetStatusLong([MarshalAs(UnmanagedType.BStr)] string pCode, ref int plValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Setup();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int ClearProg();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int LockMethod();
        
        /// <summary>
        /// fApply crosses as a VARIANT_BOOL, with true sent as -1 and false as 0. LockMethod takes
        /// no argument, and this class keeps no fields, so any locked state lives entirely in the
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int UnlockMethod(bool fApply);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetEditFileNo([MarshalAs(UnmanagedType.BStr)] string pCode, short nFileNo);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int InitMethod([MarshalAs(UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// Five of the six arguments are ref outputs: mode and fraction as 16-bit shorts, valid
        /// values as a VARIANT, the default as a float and the list count as an int. GetProgRange
        /// has the identical signature under its own DISPID, so calling the wrong one compiles
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetParamRange([MarshalAs(UnmanagedType.BStr)] string pCode, ref short pnMode, ref short pnFrac, [MarshalAs(UnmanagedType.Struct)] ref object pvarValidVal, ref float pfDefault, ref int plListCnt);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetParameter([MarshalAs(UnmanagedType.BStr)] string pCode, float fValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetParameterStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetParameterLong([MarshalAs(UnmanagedType.BStr)] string pCode, int lValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetParameter([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetParameterStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] ref string pbstrValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetParameterLong([MarshalAs(UnmanagedType.BStr)] string pCode, ref int plValue);
        
        /// <summary>
        /// There is no ref parameter, so any yes or no answer can only be carried in the returned
        /// int. Success codes include both 0 and positive values such as S_FALSE, which is 1, so
        /// callers must tell them apart explicitly rather than treat every nonzero code as failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int HasProgValue([MarshalAs(UnmanagedType.BStr)] string pCode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetProgCodeCount([MarshalAs(UnmanagedType.BStr)] string pName, ref int plCounts);
        
        /// <summary>
        /// Takes the same pName as GetProgCodeCount. The count comes back there through plCounts,
        /// while here the table arrives through a by-reference VARIANT and is converted to a
        /// managed object on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetProgCodeTable([MarshalAs(UnmanagedType.BStr)] string pName, [MarshalAs(UnmanagedType.Struct)] ref object pvarCodeTbl);
        
        /// <summary>
        /// Time, code and value are all passed by value in that order. SetLCFracProg has the same
        /// int, BSTR, float shape under a different DISPID.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetTimeProg(int lTime, [MarshalAs(UnmanagedType.BStr)] string pCode, float fValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetLCFracProg(int lTime, [MarshalAs(UnmanagedType.BStr)] string pCode, float fValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(43)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetLCPretProg([MarshalAs(UnmanagedType.BStr)] string pCmdLine);
        
        /// <summary>
        /// nMode is sent by value and the text is returned through a by-reference BSTR. The
        /// component builds the text, and the wrapper only converts it to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetDefaultLCPretProg(short nMode, [MarshalAs(UnmanagedType.BStr)] ref string pbstrText);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetADChannelCount(ref int plCounts);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetADConfig([MarshalAs(UnmanagedType.Struct)] ref object pvarADCnf);
        
        /// <summary>
        /// lChan is a 32-bit value passed by value; no range check happens on this side. DetFree,
        /// DetCalib, SetupAD, InitAD, GetADPoints, GetAD, GetUploadDataPoints and GetMaxBufferSize
        /// take it in the same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(47)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int DetZero(int lChan);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(48)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int DetFree(int lChan);
        
        /// <summary>
        /// The channel goes in by value and plLevel comes back by reference, so the variable must
        /// be initialised before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(49)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int DetCalib(int lChan, ref int plLevel);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int StartAD();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int StopAD();
        
        /// <summary>
        /// All four arguments are 32-bit ints passed by value, so supplying them in the wrong order
        /// still compiles. Keep to the declared order: channel, period, run time, mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(52)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetupAD(int lChan, int lPeriod, int lRunTime, int lMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int InitAD(int lChan);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetADPoints(int lChan, ref int pPoints);
        
        /// <summary>
        /// lValueCnt is sent by value and is not checked here against anything inside pvarADC.
        /// GetADPoints, which takes the same lChan, reports its own count through a ref int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(55)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetAD(int lChan, [MarshalAs(UnmanagedType.Struct)] ref object pvarADC, int lValueCnt);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetStorageMode(bool fStorageMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetNoOfDataStored(ref int plNoOfData);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(58)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetUploadDataPoints(int lChan, ref int plDataPoints);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(59)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetUploadBufferSize(int lDID, ref int plSize);
        
        /// <summary>
        /// Shares the lDID argument with GetUploadBufferSize. pvarData is a by-reference VARIANT
        /// that the component fills, and plActual reports how much it placed there.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Upload(int lDID, [MarshalAs(UnmanagedType.Struct)] ref object pvarData, ref int plActual);
        
        /// <summary>
        /// fPurgeAll crosses as a VARIANT_BOOL. This flag is the only input, so the wrapper offers
        /// no finer choice.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Purge(bool fPurgeAll);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(62)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetMaxBufferSize(int lChan, ref int plSize);
        
        /// <summary>
        /// The sequence table is a by-reference VARIANT with its element count in lCounts. As with
        /// SetInstallInfo, the two are never checked against each other here.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(63)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int LoadBatch([MarshalAs(UnmanagedType.Struct)] ref object pvarSeqTbl, int lCounts);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(64)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int StartBatch();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(65)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int CancelBatch();
        
        /// <summary>
        /// Status comes back in a VARIANT whose managed type depends on what the component stores
        /// in it, so the caller must inspect or cast the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(66)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetBatchStatus([MarshalAs(UnmanagedType.Struct)] ref object pvarSeqSts);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(67)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetProgRange([MarshalAs(UnmanagedType.BStr)] string pCode, ref short pnMode, ref short pnFrac, [MarshalAs(UnmanagedType.Struct)] ref object pvarValidVal, ref float pfDefault, ref int plListCnt);
        
        /// <summary>
        /// device_id and nHwType are shorts, so int values need a cast. SetStgHwConfig repeats the
        /// same three trailing arguments but takes an IUnknown instead of the registry key.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(68)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetHwConfig([MarshalAs(UnmanagedType.BStr)] string pRegKey, short device_id, short nHwType, [MarshalAs(UnmanagedType.BStr)] string pPortName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(69)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetConfigParameter([MarshalAs(UnmanagedType.BStr)] string pCode, float fValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(70)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetConfigParameterStr([MarshalAs(UnmanagedType.BStr)] string pCode, [MarshalAs(UnmanagedType.BStr)] string pszValue);
        
        /// <summary>
        /// As with its float and string siblings, the result is the raw int from the native call.
        /// PreserveSig keeps failures from being thrown here too, so check the value the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern int SetConfigParameterLong([MarshalAs(UnmanagedType.BStr)] string pCode, int lValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(72)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SaveConfigSettings([MarshalAs(UnmanagedType.BStr)] string pRegKey, short nInstType);
        
        /// <summary>
        /// The first argument is marshalled as an IUnknown pointer, so any COM-visible object can
        /// be passed, and null sends a null pointer. The Stg methods, SaveRegistryConfigSettings
        /// and SSConnect all take this form, while SetSystemID takes a registry key string in its
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(73)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetStgSystemID([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, [MarshalAs(UnmanagedType.BStr)] string pSystemID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetStgHwConfig([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, short device_id, short nHwType, [MarshalAs(UnmanagedType.BStr)] string pPortName);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(75)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetStgInstallInfo([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, [MarshalAs(UnmanagedType.Struct)] ref object pvarDevCnf, int lCounts);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SaveStgConfigSettings([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, short nInstType);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SSConnect([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, [MarshalAs(UnmanagedType.BStr)] string pRegKey, short nMode);
        
        /// <summary>
        /// With no output parameter, this method, IsInstrumentReady and IsAvailable can answer only
        /// through the returned int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsInstrumentBusy();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(79)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsInstrumentReady();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(80)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsAvailable(int lUID);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Activate(bool fSW);
        
        /// <summary>
        /// nDet and nSCFILE are both shorts passed by value. IsScanning and CancelScanSpectrum take
        /// the same nDet, so the same short value must be used across all three.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int DoScanSpectrum(short nDet, short nSCFILE);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsScanning(short nDet);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(84)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int CancelScanSpectrum(short nDet);
        
        /// <summary>
        /// pfStorageMode is a VARIANT_BOOL passed by reference. Any nonzero value returned converts
        /// to true, matching the -1 that SetStorageMode sends for true.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(85)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetStorageMode(ref bool pfStorageMode);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(86)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Pump(bool fSW);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(87)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Oven(bool fSW);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(88)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SILPurge();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(89)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SILRinse();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(90)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int FRCDrn(bool fSW);
        
        /// <summary>
        /// Combines a short detector value with a VARIANT_BOOL switch. Pump, Oven, FRCDrn, KeyLock
        /// and Activate take only the switch.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(91)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int RIDPurge(short nDet, bool fSW);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(92)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int RIDBalance(short nDet);
        
        /// <summary>
        /// nDoType goes in by value and there is no output parameter here. GetVPStatusEx is the
        /// member that exposes status outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(93)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int DoSystemCheck(short nDoType);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(94)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int CancelSystemCheck();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(95)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetVPStatus(ref int plStatus);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(96)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetVPError(ref int plError);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(97)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int ClearError();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(98)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SetCustomInfo([MarshalAs(UnmanagedType.Struct)] ref object pvarBuf, int lSize);
        
        /// <summary>
        /// SetCustomInfo sends its size by value, whereas here plSize is by reference, so a size
        /// can come back alongside the VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(99)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetCustomInfo([MarshalAs(UnmanagedType.Struct)] ref object pvarBuf, ref int plSize);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(100)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int KeyLock(bool fSW);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int SaveRegistryConfigSettings([MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, [MarshalAs(UnmanagedType.BStr)] string pRegKey);
        
        /// <summary>
        /// pfValue is by reference, so the component can overwrite it; read it again after the call
        /// instead of assuming it is unchanged. IsProgValid has the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(102)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsParamValid([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsProgValid([MarshalAs(UnmanagedType.BStr)] string pCode, ref float pfValue);
        
        /// <summary>
        /// The command line goes in as a BSTR and plSize is written back by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int IsLCPretProgValid([MarshalAs(UnmanagedType.BStr)] string pCmdLine, ref int plSize);
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(105)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Start();
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int Stop();
        
        /// <summary>
        /// Seven outputs come back in fixed order: a VARIANT_BOOL followed by six 32-bit ints.
        /// Because the six ints share a type, passing variables in the wrong positions compiles and
        /// silently mislabels the results.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Error)]
        public virtual extern int GetVPStatusEx(ref bool pbIsBusy, ref int plSystemCheckStatus, ref int plTotalJudgement, ref int plProgressRate, ref int plRemainTime, ref int plCheckList, ref int plProgress);
        
        /// <summary>
        /// -552 is the standard DISPID for an ActiveX control's about box. This member returns
        /// void, so unlike the others it gives the caller no HRESULT to inspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(-552)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// The events are declared extern, so subscribing and unsubscribing go through the
        /// _DCBMEvents_Event interface the class implements. That interface is tied to the source
        /// interface named in ComSourceInterfaces, and each handler delegate type fixes its event's
        /// arguments.
        /// </summary>
        public virtual extern event _DCBMEvents_OnStartEventHandler OnStart;
        public virtual extern event _DCBMEvents_OnStopEventHandler OnStop;
        public virtual extern event _DCBMEvents_OnErrorEventHandler OnError;
        public virtual extern event _DCBMEvents_OnProgStartEventHandler OnProgStart;
        public virtual extern event _DCBMEvents_OnProgStopEventHandler OnProgStop;
        public virtual extern event _DCBMEvents_OnRackChangedEventHandler OnRackChanged;
        public virtual extern event _DCBMEvents_OnCommErrorEventHandler OnCommError;
        public virtual extern event _DCBMEvents_OnDebugEventHandler OnDebug;
        public virtual extern event _DCBMEvents_OnUnexpectedStopEventHandler OnUnexpectedStop;
    }
}

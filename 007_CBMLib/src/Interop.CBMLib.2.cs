#pragma warning disable CS1591

namespace CBMLib {
    /// <summary>
    /// ComImport means the runtime supplies no implementation. A reference is obtained by casting a
    /// COM object created elsewhere, and that cast depends on the object answering to the GUID
    /// below, so altering the GUID breaks every cast. InterfaceType 2 is InterfaceIsIDispatch, so
    /// every call goes through IDispatch::Invoke with the member's DispId. Member order here
    /// therefore does not matter, but a DispId that differs from the component's invokes a
    /// different member or fails. The short casts match the attribute constructors that take raw
    /// values.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4112)))]
    [global::System.Runtime.InteropServices.GuidAttribute("FE5C5D1F-F85C-4946-8C2E-8B0FA55DC7A2")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    public interface _DCBM {
        
        /// <summary>
        /// Both arguments cross as BSTRs. The same pRegKey argument is taken by SetStorageTime,
        /// SetInstallInfo, Connect, SetHwConfig and SaveConfigSettings, while SetStgSystemID is the
        /// counterpart that takes an IUnknown in its place. PreserveSig, present on every member,
        /// keeps the declared int as the call's own result, so callers read that value for the
        /// outcome.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetSystemID([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pRegKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pSystemID);
        
        /// <summary>
        /// lStorageTime is a 32-bit signed int passed by value, so it spans -2147483648 to
        /// 2147483647. The unit it is counted in is set by the component, not by this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetStorageTime([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pRegKey, int lStorageTime);
        
        /// <summary>
        /// pvarDevCnf is a VARIANT passed by reference, and lCounts is a separate value, so the
        /// element count travels independently of whatever the VARIANT holds. A managed array
        /// placed in the object is carried as a SAFEARRAY, and the component may replace the
        /// object's contents before the call returns. SetStgInstallInfo has the same shape with an
        /// IUnknown in place of pRegKey.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetInstallInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pRegKey, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object pvarDevCnf, int lCounts);
        
        /// <summary>
        /// Because plCounts is ref, C# requires the caller to initialise it first, for example int
        /// n = 0. The value the component writes replaces it after the call, and the returned int
        /// is a separate result from that count.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetDeviceCount(ref int plCounts);
        
        /// <summary>
        /// Has the same VARIANT-by-reference shape as SetInstallInfo but takes no count. Any size
        /// information therefore has to be read from the object handed back; if it arrives as a
        /// managed array, that means its Length.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetInstallInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarDevCnf);
        
        /// <summary>
        /// Takes no arguments and returns only the int, so nothing it acts on is supplied by this
        /// call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SaveEnvSettings();
        
        /// <summary>
        /// nMode is a 16-bit short, so a wider value must be cast, and the cast wraps: (short)40000
        /// becomes -25536. SSConnect takes the same pRegKey and nMode pair after a leading
        /// IUnknown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Connect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pRegKey, short nMode);
        
        /// <summary>
        /// Takes no arguments, so nothing identifies a target from this side, and the returned int
        /// is the sole result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Disconnect();
        
        /// <summary>
        /// pCmd is sent as a single BSTR, and nothing but the int comes back, so this member gives
        /// any text a command might produce no path back to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int CmdExec([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pCmd);
        
        /// <summary>
        /// First of a triple, with SetValueStr and SetValueLong, that takes a pCode key with the
        /// value as a float, a string or an int. The float travels as a 4-byte single, so some
        /// integers above 2^24 lose precision: 16777217 arrives as 16777216, while SetValueLong
        /// carries it exactly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetValue([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pCode, float fValue);
        
        /// <summary>
        /// Both the key and the value are BSTRs, so no numeric conversion happens on the managed
        /// side, and the text is handed over as written, formatting included.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetValueStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pszValue);
        
        /// <summary>
        /// Int form of the pCode setter triple. It is 32-bit signed, so values outside int range
        /// cannot be expressed through it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetValueLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pCode, int lValue);
        
        /// <summary>
        /// Starts a getter triple, with GetSetPointStr and GetSetPointLong, that uses a pCode key
        /// with float, string and int outputs. pfValue is ref, so it must be initialised before the
        /// call and holds the component's value afterwards. Like every float output here, it
        /// carries only single precision, about seven significant digits.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetSetPoint([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// The BSTR is passed by reference so the component can return a new string, which means a
        /// value the caller passes in may be replaced by the time the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetSetPointStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string pbstrValue);
        
        /// <summary>
        /// Int form of the set-point triple. plValue comes back as a 32-bit signed value, so it
        /// holds integers above 16777216 exactly, where the float form rounds some of them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetSetPointLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref int plValue);
        
        /// <summary>
        /// Second getter triple over pCode, with the same float, string and int shapes as the
        /// set-point getters and differing only in dispatch id. Swapping the ids of the two triples
        /// would read one family through the other's call without any compile error.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetCurrentValue([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// BSTR-by-reference form. The text arrives as a managed string, and any parsing into
        /// numbers is left to the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetCurrentValueStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string pbstrValue);
        
        /// <summary>
        /// Int form of the current-value triple, using the same initialise-then-read pattern as the
        /// other ref getters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetCurrentValueLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref int plValue);
        
        /// <summary>
        /// Shares its exact signature with ReadFile: a file name, a VARIANT buffer by reference, a
        /// size by value and a count by reference. lSize is only sent while plActual comes back, so
        /// the two can differ; for example, lSize 512 with plActual 300 means the component
        /// reported 212 fewer than requested.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int WriteFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pFName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarBuf, int lSize, ref int plActual);
        
        /// <summary>
        /// Same shape as WriteFile, with pvarBuf passed by reference so the component can place
        /// data into the caller's object. plActual comes back after the call while lSize is only
        /// sent, so only plActual can reflect what happened during the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int ReadFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pFName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarBuf, int lSize, ref int plActual);
        
        /// <summary>
        /// Third pCode getter triple, again with float, string and int forms, and the same
        /// single-precision limit on the float form.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetStatus([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// BSTR-by-reference status form. As with the other string getters, the caller's variable
        /// is replaced by whatever string the component returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetStatusStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string pbstrValue);
        
        /// <summary>
        /// Int form of the status triple, filling plValue by reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetStatusLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref int plValue);
        
        /// <summary>
        /// Parameterless, so nothing is passed in or out besides the returned int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Setup();
        
        /// <summary>
        /// Also parameterless, so it takes no file or code argument that could aim it at a single
        /// entry from the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int ClearProg();
        
        /// <summary>
        /// LockMethod has no arguments, so the only choice this pair exposes is the flag
        /// UnlockMethod takes, which is made at unlock time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int LockMethod();
        
        /// <summary>
        /// fApply is a bool, which a dispatch call carries as a VARIANT_BOOL where true is -1 and
        /// false is 0. The same applies to every bool parameter in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int UnlockMethod(
                    bool fApply);
        
        /// <summary>
        /// nFileNo is a 16-bit short, which limits it to -32768 through 32767, and it is paired
        /// with a pCode key like the value setters.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetEditFileNo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, short nFileNo);
        
        /// <summary>
        /// pName is the only input, and nothing comes back besides the int. GetProgCodeCount and
        /// GetProgCodeTable take the same kind of pName argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int InitMethod([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pName);
        
        /// <summary>
        /// Returns five values for one pCode, all by reference: pnMode, pnFrac, pvarValidVal,
        /// pfDefault and plListCnt, so every one of those variables must be initialised before the
        /// call. plListCnt comes back separately from pvarValidVal, which gives the caller a count
        /// to check the VARIANT's contents against. GetProgRange has an identical signature under a
        /// different dispatch id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetParamRange([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref short pnMode, ref short pnFrac, 
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object pvarValidVal, ref float pfDefault, ref int plListCnt);
        
        /// <summary>
        /// Starts a setter triple, with SetParameterStr and SetParameterLong, over a pCode key. It
        /// mirrors the SetValue triple in shape but has its own dispatch ids, so the two families
        /// are separate calls to the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetParameter([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, float fValue);
        
        /// <summary>
        /// BSTR form of the parameter setter triple, which passes the text unconverted.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetParameterStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pszValue);
        
        /// <summary>
        /// 32-bit int form, exact for every int value, unlike the float form, which rounds some
        /// integers above 16777216 to the nearest representable single.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetParameterLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, int lValue);
        
        /// <summary>
        /// Float getter matching SetParameter's key type. pfValue is written back after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetParameter([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// String getter of the parameter triple. The BSTR passed by reference is replaced with the
        /// component's answer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetParameterStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string pbstrValue);
        
        /// <summary>
        /// Int getter that completes the float, string and int parameter set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetParameterLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref int plValue);
        
        /// <summary>
        /// Takes a pCode but has no ref output, so whatever answer it gives can only be carried in
        /// the returned int, and the caller reads that value rather than an out-parameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int HasProgValue([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode);
        
        /// <summary>
        /// Shares its pName argument with GetProgCodeTable. The two are separate calls, so plCounts
        /// reflects the component at the moment of this call, which need not be when the table is
        /// fetched.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetProgCodeCount([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pName, ref int plCounts);
        
        /// <summary>
        /// pvarCodeTbl is a VARIANT by reference that the component fills. Unlike SetInstallInfo,
        /// no count is passed, so the size of what comes back is read from the object itself or
        /// compared with GetProgCodeCount's result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetProgCodeTable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object pvarCodeTbl);
        
        /// <summary>
        /// lTime comes first, then a pCode and a float, so each call carries one value for one time
        /// and code, and several points take one call each. SetLCFracProg has the same shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetTimeProg(int lTime, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, float fValue);
        
        /// <summary>
        /// Identical signature to SetTimeProg, distinguished only by its dispatch id, so swapping
        /// the two would go unnoticed by the compiler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetLCFracProg(int lTime, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, float fValue);
        
        /// <summary>
        /// pCmdLine is a single BSTR. IsLCPretProgValid takes the same kind of argument and adds a
        /// ref int output.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetLCPretProg([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pCmdLine);
        
        /// <summary>
        /// nMode is a short passed by value, and the text comes back through a BSTR by reference,
        /// the same type SetLCPretProg takes as input.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetDefaultLCPretProg(short nMode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    ref string pbstrText);
        
        /// <summary>
        /// The count is written back by reference. The channel-taking calls below accept lChan as a
        /// 32-bit int with no range check on the managed side, so any int is sent as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetADChannelCount(ref int plCounts);
        
        /// <summary>
        /// A VARIANT by reference with no count parameter, shaped like GetInstallInfo, whose
        /// contents are decided by the component.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetADConfig([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarADCnf);
        
        /// <summary>
        /// DetZero, DetFree and DetCalib each take lChan by value, and of the three only DetCalib
        /// has an output, plLevel.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int DetZero(int lChan);
        
        /// <summary>
        /// Takes the same single lChan argument as DetZero, with only the returned int as a result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int DetFree(int lChan);
        
        /// <summary>
        /// plLevel is ref, so it must be initialised before the call, and afterwards it holds
        /// whatever the component wrote.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int DetCalib(int lChan, ref int plLevel);
        
        /// <summary>
        /// StartAD and StopAD take no channel, unlike SetupAD and InitAD, so from this side they
        /// cannot be limited to one channel.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int StartAD();
        
        /// <summary>
        /// Parameterless partner of StartAD.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int StopAD();
        
        /// <summary>
        /// Takes four 32-bit ints by value in a fixed order: lChan, lPeriod, lRunTime and lMode.
        /// Because all four share a type, the compiler cannot catch misordered arguments, so
        /// swapping lPeriod and lRunTime compiles without complaint.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetupAD(int lChan, int lPeriod, int lRunTime, int lMode);
        
        /// <summary>
        /// Takes a single channel argument, like DetZero, and has no output.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int InitAD(int lChan);
        
        /// <summary>
        /// pPoints is written back by reference. GetAD takes the same lChan together with an
        /// explicit lValueCnt.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetADPoints(int lChan, ref int pPoints);
        
        /// <summary>
        /// pvarADC is a VARIANT by reference that comes back filled, while lValueCnt is only sent.
        /// No separate count is returned, so the number of values delivered can only be read from
        /// the object itself.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetAD(int lChan, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarADC, int lValueCnt);
        
        /// <summary>
        /// Set side of a bool pair with GetStorageMode; the flag travels as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetStorageMode(
                    bool fStorageMode);
        
        /// <summary>
        /// The count is written back through plNoOfData and, like the other ref counts, must be
        /// initialised first.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetNoOfDataStored(ref int plNoOfData);
        
        /// <summary>
        /// Channel-indexed count that takes lChan like GetMaxBufferSize and GetADPoints.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetUploadDataPoints(int lChan, ref int plDataPoints);
        
        /// <summary>
        /// Takes lDID, the same argument Upload takes, and returns plSize by reference. Neither
        /// call sends a size in, so any sizing of the buffer happens outside these two signatures.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetUploadBufferSize(int lDID, ref int plSize);
        
        /// <summary>
        /// pvarData is filled by the component, and plActual reports a count beside it. Because no
        /// capacity is sent, the component alone determines how much goes into the VARIANT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Upload(int lDID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarData, ref int plActual);
        
        /// <summary>
        /// fPurgeAll is a single bool, and no identifier for a narrower target is passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Purge(
                    bool fPurgeAll);
        
        /// <summary>
        /// Takes lChan by value and plSize by reference, the same shape as GetUploadDataPoints.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetMaxBufferSize(int lChan, ref int plSize);
        
        /// <summary>
        /// pvarSeqTbl and lCounts follow the same VARIANT-plus-count pattern as SetInstallInfo.
        /// StartBatch, CancelBatch and GetBatchStatus take nothing that names a batch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int LoadBatch([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarSeqTbl, int lCounts);
        
        /// <summary>
        /// Takes no arguments, and only the returned int comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int StartBatch();
        
        /// <summary>
        /// Takes no arguments, like StartBatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int CancelBatch();
        
        /// <summary>
        /// The status comes back as a VARIANT by reference whose layout is set by the component, so
        /// callers unpack it from the object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetBatchStatus([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarSeqSts);
        
        /// <summary>
        /// Has the same five ref outputs as GetParamRange, in the same order: pnMode, pnFrac,
        /// pvarValidVal, pfDefault and plListCnt. Only the dispatch id differs, so an edit that
        /// swaps the two ids would quietly exchange their behaviour.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetProgRange([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref short pnMode, ref short pnFrac, 
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object pvarValidVal, ref float pfDefault, ref int plListCnt);
        
        /// <summary>
        /// device_id and nHwType are adjacent shorts, so swapped arguments compile silently, and
        /// pPortName is a BSTR. SetStgHwConfig takes the same last three arguments with an IUnknown
        /// in place of pRegKey.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetHwConfig(
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pRegKey, short device_id, short nHwType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pPortName);
        
        /// <summary>
        /// Third float, string and int setter triple over pCode, with dispatch ids separate from
        /// both SetValue and SetParameter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetConfigParameter([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, float fValue);
        
        /// <summary>
        /// BSTR form of the config setter triple.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetConfigParameterStr([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pszValue);
        
        /// <summary>
        /// Int form of the config setter triple, sending lValue as a 32-bit signed int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetConfigParameterLong([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, int lValue);
        
        /// <summary>
        /// nInstType is a short. SaveStgConfigSettings takes the same short after an IUnknown in
        /// place of pRegKey.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SaveConfigSettings([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pRegKey, short nInstType);
        
        /// <summary>
        /// Begins the group that takes an object marshaled as IUnknown, together with
        /// SetStgHwConfig, SetStgInstallInfo, SaveStgConfigSettings, SSConnect and
        /// SaveRegistryConfigSettings. A managed object passed here is exposed to the component
        /// through a COM callable wrapper, while a COM object is passed as its own IUnknown
        /// pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetStgSystemID([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pSystemID);
        
        /// <summary>
        /// After the IUnknown, takes the same arguments in the same order as SetHwConfig:
        /// device_id, nHwType and pPortName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetStgHwConfig([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, short device_id, short nHwType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pPortName);
        
        /// <summary>
        /// The same VARIANT-plus-count pair as SetInstallInfo, preceded by the IUnknown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetStgInstallInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    ref object pvarDevCnf, int lCounts);
        
        /// <summary>
        /// Save call of the IUnknown group, taking the same nInstType short as SaveConfigSettings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SaveStgConfigSettings([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, short nInstType);
        
        /// <summary>
        /// Differs from Connect only by the leading IUnknown; pRegKey and nMode are passed exactly
        /// as they are there.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SSConnect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pRegKey, short nMode);
        
        /// <summary>
        /// IsInstrumentBusy and IsInstrumentReady have no outputs, so their answer is carried only
        /// by the returned int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsInstrumentBusy();
        
        /// <summary>
        /// Same no-argument shape as IsInstrumentBusy, with nothing but the int coming back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(79)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsInstrumentReady();
        
        /// <summary>
        /// lUID is a 32-bit int by value, and as with the other Is calls, the answer comes only
        /// through the returned int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsAvailable(int lUID);
        
        /// <summary>
        /// Takes a single bool switch, like Pump, Oven, FRCDrn and KeyLock, and each such flag
        /// crosses as a VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Activate(
                    bool fSW);
        
        /// <summary>
        /// Both arguments are shorts passed by value. nDet is the same argument that IsScanning and
        /// CancelScanSpectrum take, while nSCFILE appears only here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int DoScanSpectrum(short nDet, short nSCFILE);
        
        /// <summary>
        /// Has no output parameter, so the state for nDet is conveyed only through the returned
        /// int, and a caller checking it repeatedly makes a new call each time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsScanning(short nDet);
        
        /// <summary>
        /// Takes the same nDet as DoScanSpectrum, so each call addresses one nDet value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int CancelScanSpectrum(short nDet);
        
        /// <summary>
        /// Get side of the storage-mode pair. pfStorageMode is a bool by reference and must be
        /// initialised before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetStorageMode(
                    ref bool pfStorageMode);
        
        /// <summary>
        /// A single bool switch, like Oven.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Pump(
                    bool fSW);
        
        /// <summary>
        /// A single bool switch, like Pump.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Oven(
                    bool fSW);
        
        /// <summary>
        /// SILPurge and SILRinse take no arguments, and only the int comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(88)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SILPurge();
        
        /// <summary>
        /// Same shape as SILPurge.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SILRinse();
        
        /// <summary>
        /// A bool switch with no other argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int FRCDrn(
                    bool fSW);
        
        /// <summary>
        /// Takes an nDet short before its bool switch, unlike the other switch calls, which take
        /// only the flag. RIDBalance takes the same nDet on its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(91)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int RIDPurge(short nDet, 
                    bool fSW);
        
        /// <summary>
        /// Takes a single nDet short, like IsScanning and CancelScanSpectrum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(92)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int RIDBalance(short nDet);
        
        /// <summary>
        /// nDoType is a short. CancelSystemCheck takes nothing, and GetVPStatusEx reports
        /// plSystemCheckStatus among its outputs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(93)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int DoSystemCheck(short nDoType);
        
        /// <summary>
        /// Parameterless, so it names no particular check and returns only the int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(94)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int CancelSystemCheck();
        
        /// <summary>
        /// GetVPStatus and GetVPError each write one int by reference, while GetVPStatusEx returns
        /// a bool and six ints in one call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(95)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetVPStatus(ref int plStatus);
        
        /// <summary>
        /// The int is written back by reference. ClearError takes no arguments.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(96)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetVPError(ref int plError);
        
        /// <summary>
        /// Takes no arguments and returns only the int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(97)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int ClearError();
        
        /// <summary>
        /// lSize goes in by value alongside the VARIANT, whereas GetCustomInfo takes its size by
        /// reference, so on the read side the size is both sent and returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(98)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SetCustomInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarBuf, int lSize);
        
        /// <summary>
        /// plSize is ref, so the caller must initialise it and the component may overwrite it;
        /// after the call it holds the component's value, which need not be the one sent.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetCustomInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvarBuf, ref int plSize);
        
        /// <summary>
        /// A bool switch, like Pump.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int KeyLock(
                    bool fSW);
        
        /// <summary>
        /// Like SSConnect, takes both the IUnknown and a pRegKey BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int SaveRegistryConfigSettings([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] 
                    object pIUnknown, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pRegKey);
        
        /// <summary>
        /// IsParamValid and IsProgValid take pfValue by reference, so the value passed in is sent
        /// to the component, and the variable may hold a different value afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsParamValid([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// Same shape as IsParamValid, under its own dispatch id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsProgValid([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCode, ref float pfValue);
        
        /// <summary>
        /// Takes the command line as a BSTR, like SetLCPretProg, and writes plSize back by
        /// reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int IsLCPretProgValid([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string pCmdLine, ref int plSize);
        
        /// <summary>
        /// Start and Stop take no arguments, and only their int results come back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Start();
        
        /// <summary>
        /// Parameterless partner of Start.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int Stop();
        
        /// <summary>
        /// Returns seven outputs in one call, one bool and six ints, all by reference and all
        /// needing initialisation. Because the six ints share a type, passing them in the wrong
        /// order still compiles, for example with plProgressRate and plRemainTime swapped.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Error)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        int GetVPStatusEx(
                    ref bool pbIsBusy, ref int plSystemCheckStatus, ref int plTotalJudgement, ref int plProgressRate, ref int plRemainTime, ref int plCheckList, ref int plProgress);
        
        /// <summary>
        /// The negative id is the standard DISPID_ABOUTBOX rather than one of the sequential ids
        /// above, and the void return means no status comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        [global::System.Runtime.InteropServices.PreserveSigAttribute()]
        void AboutBox();
    }
}
#pragma warning restore CS1591

/*
 * Declares an unmanaged maintenance component's COM interface so managed code can call it, and
 * suppresses the missing-XML-documentation warning for its public members. Text crosses the
 * boundary as BSTR and every binary buffer as a SAFEARRAY of unsigned bytes, and no byte layout is
 * defined here. None of the methods uses PreserveSig, so a failing HRESULT from the native side
 * surfaces as a managed exception rather than a return code. The declared order of members is the
 * contract with the native vtable.
 */
#pragma warning disable CS1591

namespace Interop.GUM_CalvetixQTFL
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The GUID is the IID passed to QueryInterface. Because the interface is IUnknown-based, each
    /// method maps to the vtable slot after the three IUnknown slots in declaration order, so
    /// inserting, removing or reordering members makes calls land on the wrong native function.
    /// </summary>
    [GuidAttribute("0FE3C5C1-3EC8-485A-BDCF-8CCEF79C2EDB")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQTFL_MaintenanceTool
    {
        
        /// <summary>
        /// A void method here corresponds to a native method whose only result is its HRESULT. The
        /// managed string is converted to a BSTR for the duration of the call.
        /// </summary>
        void VerifyPassword([In, MarshalAs(UnmanagedType.BStr)] string password);
        
        void InitializeObject();
        
        void Connect([In, MarshalAs(UnmanagedType.BStr)] string productName, [In, MarshalAs(UnmanagedType.BStr)] string serialNumber);
        
        void DisConnect();
        
        void ResetFirmware();
        
        /// <summary>
        /// The native BSTR result is converted to a managed string and the BSTR is freed by the
        /// marshaller, so callers get an ordinary string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLatestFirmwareVersionZynq();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLatestFirmwareVersionSH();
        
        void UpdateFirmware();
        
        /// <summary>
        /// Both arrays are out parameters, so the native side allocates the SAFEARRAYs and the
        /// marshaller copies each one into a new managed byte array.
        /// </summary>
        void GetInstrumentMonitorStatus(
                    [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] ppInstSafeArray, 
                    [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] ppErrSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetInstrumentSettingParameters();
        
        /// <summary>
        /// The managed array is copied into a SAFEARRAY for the call, so changes made natively are
        /// not seen in pSafeArray afterwards.
        /// </summary>
        void SetInstrumentSettingParameters([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetNonVolatileMemoryData();
        
        void SetNonVolatileMemoryData([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        /// <summary>
        /// A bool in a COM interface method marshals by default as a two-byte VARIANT_BOOL, not a
        /// four-byte Win32 BOOL, so the native parameter must use that type.
        /// </summary>
        void SetInstallationDate([In] bool isEnabled);
        
        void SetSafeInspectionDate();
        
        void SetSerialNumber([In, MarshalAs(UnmanagedType.BStr)] string serialNumber);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceTempCommand();
        
        void SetMaintenanceTempCommand([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceTOFTempCommand();
        
        void SetMaintenanceTOFTempCommand([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceGasCommand();
        
        void SetMaintenanceGasCommand([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceRFCommand();
        
        void SetMaintenanceRFCommand([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceSoftwareParameters([In, MarshalAs(UnmanagedType.BStr)] string serialNumber);
        
        void SetMaintenanceSoftwareParameters([In, MarshalAs(UnmanagedType.BStr)] string serialNumber, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetSettingParameterRange();
        
        /// <summary>
        /// This method sends one byte buffer and returns another, so it needs both an input
        /// SAFEARRAY and a returned SAFEARRAY.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetPullerNoise([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetPusherNoise([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
        
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)]
        byte[] GetMaintenanceToolTuningParameter();
        
        void InitializePullerOnDelayTime();
        
        void RestoreNonVolatileMemoryData();
        
        void InitializeGasPIDParameters();
        
        void InitializeTemperaturePIDParameters();
        
        void InitializeTOFTemperaturePIDParameters();
        
        /// <summary>
        /// The native retval becomes the bool result, while a failing HRESULT still throws instead
        /// of producing false.
        /// </summary>
        bool SetPartsVersion([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] pSafeArray);
    }
}
#pragma warning restore CS1591

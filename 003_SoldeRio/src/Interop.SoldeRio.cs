#pragma warning disable 1591

namespace SoldeRio
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches the sink only
    /// through _DLSSDataExplorerEvents.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DLSSDataExplorerEvents_SinkHelper : _DLSSDataExplorerEvents
    {
        /// <summary>
        /// Each delegate field is public and starts as null; while a field stays null, the matching
        /// event is dropped.
        /// </summary>
        public _DLSSDataExplorerEvents_ItemChangedEventHandler m_ItemChangedDelegate;
        public _DLSSDataExplorerEvents_ReturnKeyDownEventHandler m_ReturnKeyDownDelegate;
        public _DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler m_LeftButtonDoubleClickDelegate;
        /// <summary>
        /// Starts at zero in the constructor; no shown code in this class reads or changes it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes the file name through unchanged. The null check makes an event with no subscriber
        /// a no-op instead of a NullReferenceException.
        /// </summary>
        public void ItemChanged(string @strFileName)
        {
            if ((m_ItemChangedDelegate != null))
            {
                m_ItemChangedDelegate(strFileName);
            }
        }
        
        public void ReturnKeyDown(string @strFileName)
        {
            if ((m_ReturnKeyDownDelegate != null))
            {
                m_ReturnKeyDownDelegate(strFileName);
            }
        }
        
        public void LeftButtonDoubleClick(string @strFileName)
        {
            if ((m_LeftButtonDoubleClickDelegate != null))
            {
                m_LeftButtonDoubleClickDelegate(strFileName);
            }
        }
        /// <summary>
        /// Being internal, only code in this assembly can create a sink.
        /// </summary>
        internal _DLSSDataExplorerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemChangedDelegate = null;
            m_ReturnKeyDownDelegate = null;
            m_LeftButtonDoubleClickDelegate = null;
        }
    }
    
    /// <summary>
    /// ComSourceInterfaces names _DLSSDataExplorerEvents as the event source, which lets the
    /// runtime link the three extern events below to the COM object's outgoing calls of the same
    /// names.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("E2BC8E2C-2E69-42EF-A1F1-1AFA070C4160")]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(_DLSSDataExplorerEvents))]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class DALDARELDataExplorerClass : _DLSSDataExplorer, DALDARELDataExplorer, _DLSSDataExplorerEvents_Event
    {
        /// <summary>
        /// Uses the same dispatch ID, -552, as _DLSSDataExplorer.AboutBox, so both declarations
        /// reach one COM member. With extern, InternalCall and PreserveSig, the call goes straight
        /// to the COM object with no managed code and no HRESULT-to-exception translation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// The add and remove accessors are extern, so subscribing and unsubscribing are handled by
        /// the runtime and not by code here.
        /// </summary>
        public virtual extern event _DLSSDataExplorerEvents_ItemChangedEventHandler ItemChanged;
        public virtual extern event _DLSSDataExplorerEvents_ReturnKeyDownEventHandler ReturnKeyDown;
        public virtual extern event _DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler LeftButtonDoubleClick;
    }
    
    [global::System.Runtime.InteropServices.GuidAttribute("CB5AE404-0D53-4006-B126-915EE76BF4FB")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DLSSDataExplorer
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(-552)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();
    }
    
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("CCD79D01-8D09-47D4-BB13-E618FA6F82B9")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface _DLSSDataExplorerEvents
    {
        
        /// <summary>
        /// The control fires events by dispatch ID, not by name or order. Here 1 means
        /// LeftButtonDoubleClick, 2 ReturnKeyDown and 3 ItemChanged. The sink helper declares them
        /// in a different order without effect, but changing an ID here would route calls to the
        /// wrong handler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LeftButtonDoubleClick([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ReturnKeyDown([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ItemChanged([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the three handler delegates out of COM's view; they are used only on
    /// the managed side.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DLSSDataExplorerEvents_ItemChangedEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
    
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DLSSDataExplorerEvents_LeftButtonDoubleClickEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
    
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DLSSDataExplorerEvents_ReturnKeyDownEventHandler([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @strFileName);
}
#pragma warning restore 1591

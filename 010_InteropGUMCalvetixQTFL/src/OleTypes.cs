namespace Interop.GUM_CalvetixQTFL
{
    using System;
    using System.Runtime.InteropServices;

    // The OLE remoting forms of a window handle and a bitmap handle (the wireHWND and wireHBITMAP
    // parameters) and the kind of an ITypeComp.Bind result.

    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _RemotableHandle
    {
        public int fContext;
        public _RemotableHandle_u u;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    public struct _RemotableHandle_u
    {
        [FieldOffset(0)] public int hInproc;
        [FieldOffset(0)] public int hRemote;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _userHBITMAP
    {
        public int fContext;
        public _userHBITMAP_u u;
    }

    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    public struct _userHBITMAP_u
    {
        [FieldOffset(0)] public int hInproc;
        [FieldOffset(0)] public IntPtr hRemote;
        [FieldOffset(0)] public long hInproc64;
    }

    public enum tagDESCKIND
    {
        DESCKIND_NONE = 0,
        DESCKIND_FUNCDESC = 1,
        DESCKIND_VARDESC = 2,
        DESCKIND_TYPECOMP = 3,
        DESCKIND_IMPLICITAPPOBJ = 4,
        DESCKIND_MAX = 5
    }
}

namespace Interop.GUM_CalvetixQTFL
{
    // Data interfaces of the component that the files name only as parameter types. No file holds
    // their IIDs or members and no code calls a member, so each is declared empty, without
    // ComImport or Guid.

    public interface IGUD_2DData { }
    public interface IGUD_2DDataItem { }
    public interface IGUD_ConfigInfo { }
    public interface IGUD_ConfigTree { }
    public interface IGUD_DisplayMessageInfo { }
    public interface IGUD_ErrorInfo { }
    public interface IGUD_MonitorData { }
    public interface IGUD_MonitorLayout { }
    public interface IGUD_MonitorTableStyle { }
    public interface IGUD_NotifyData { }
    public interface IGUD_SystemParameter { }
    public interface IGUD_TimeProgram { }
    public interface IGUD_TimeProgramLineData { }
    public interface IGUD_ToolBarBar { }
    public interface IGUD_ToolBarButton { }
    public interface IGUD_UnitInfo { }
}

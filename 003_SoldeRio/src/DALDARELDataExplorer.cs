namespace SoldeRio
{
    /// <summary>
    /// Coclass interface of DALDARELDataExplorerClass: `new DALDARELDataExplorer()` creates that
    /// class. It carries the GUID of _DLSSDataExplorer, the class's default interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("CB5AE404-0D53-4006-B126-915EE76BF4FB")]
    [global::System.Runtime.InteropServices.CoClassAttribute(typeof(DALDARELDataExplorerClass))]
    public interface DALDARELDataExplorer : _DLSSDataExplorer, _DLSSDataExplorerEvents_Event
    {
    }
}

namespace CBMLib
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Coclass interface: `new CBM()` creates CBMClass. It carries the GUID of _DCBM, the class's
  /// default interface.
  /// </summary>
  [ComImport, Guid("FE5C5D1F-F85C-4946-8C2E-8B0FA55DC7A2"), CoClass(typeof(CBMClass))]
  public interface CBM : _DCBM, _DCBMEvents_Event
  {
  }
}

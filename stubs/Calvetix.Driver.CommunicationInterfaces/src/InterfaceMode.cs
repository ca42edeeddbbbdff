// Stand-in for the instrument driver (Calvetix.Driver.CommunicationInterfaces): the interface mode of
// the instrument.
namespace Calvetix.Driver.CommunicationInterfaces
{
    public enum InterfaceMode
    {
        LCMS = 1,
    }
}

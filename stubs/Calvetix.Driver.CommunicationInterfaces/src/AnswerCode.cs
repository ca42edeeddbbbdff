// Stand-in for the instrument driver (Calvetix.Driver.CommunicationInterfaces): the firmware's answer
// code in a reply header. ECHO_MODE_SUCCEED (0) is success.
namespace Calvetix.Driver.CommunicationInterfaces
{
    public enum AnswerCode : ushort
    {
        ECHO_MODE_SUCCEED = 0,
        E_UNDEF,
        E_DEVID,
        E_DATASIZE,
        E_COMMAND,
        E_MESSAGE,
        E_PARAMSIZE,
        E_PARAM_OUTOFRANGE,
        E_STATUS,
        E_COMMAND_FAIL,
        E_DISCONNECT,
        E_UNITNO,
    }
}

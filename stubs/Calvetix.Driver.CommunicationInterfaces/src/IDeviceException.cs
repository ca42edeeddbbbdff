// Stand-in for the instrument driver (Calvetix.Driver.CommunicationInterfaces): the exception a
// communication driver throws, with its reason.
using System;

namespace Calvetix.Driver.CommunicationInterfaces
{
    public interface IDeviceException
    {
        Reason ReasonValue { get; }

        enum Reason
        {
            DEVICE_NOT_CONNECTED,
            PROTOCOL_BUSY_ERROR,
            PROTOCOL_DRIVER_ERROR,
            PROTOCOL_HARDWARE_ERROR,
            PROTOCOL_INVALID_CMD_ERROR,
            PROTOCOL_INVALID_HANDLE_ERROR,
            PROTOCOL_INVALID_PARAMETER_ERROR,
            PROTOCOL_NOTENOUGH_SPEED_ERROR,
            PROTOCOL_NO_MEMORY_ERROR,
            PROTOCOL_NO_TARGET,
            PROTOCOL_RETRY_EXCEEDED_ERROR,
            PROTOCOL_TIMEOUT,
            PROTOCOL_UNEXPECTED_ERROR,
        }
    }

    public class IDeviceExceptionEx : Exception, IDeviceException
    {
        public IDeviceExceptionEx(IDeviceException.Reason reason, Exception innerException)
            : base(reason.ToString(), innerException)
        {
            ReasonValue = reason;
        }

        public IDeviceException.Reason ReasonValue { get; }
    }
}

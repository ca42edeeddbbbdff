// Stand-in for the instrument driver (Calvetix.Driver.CommunicationInterfaces): the 8-byte header in
// front of every command and every reply.
namespace Calvetix.Driver.CommunicationInterfaces
{
    public class SendCommandHeader
    {
        public uint DeviceId { get; set; }
        public CommandCode CommandCode { get; set; }
        /// <summary>Bytes that follow the header.</summary>
        public uint DataSize { get; set; }

        public override string ToString() => $"DeviceId:0x{DeviceId:X}, CommandCode:{CommandCode}, DataSize:{DataSize}";
    }

    public class ReceiveCommandHeader
    {
        public uint DeviceId { get; set; }
        public AnswerCode AnswerCode { get; set; }
        /// <summary>Bytes that follow the header.</summary>
        public uint DataSize { get; set; }

        public override string ToString() => $"DeviceId:0x{DeviceId:X}, AnswerCode:{AnswerCode}, DataSize:{DataSize}";
    }
}

/*
 * Holds the fixed TCP and UDP port numbers for the device.
 */
namespace RalveBex.Device
{
    public static class FirmwareDefinition
    {
        // モジュールマスタ定数
        public static readonly uint TCPIP_Port = 5000;
        public static readonly uint UDP_Port = 1600;
    }
}

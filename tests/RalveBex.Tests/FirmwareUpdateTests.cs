/*
 * Checks the frame that Firmware writes for a flash read-back, using a port that records the last
 * buffer written and then fails.
 */
using System;
using Calvetix.Driver.CommunicationInterfaces;
using RalveBex.Device;
using Xunit;
using SW = RalveBex.ErrorCodeDefinition.ErrorCode;

public class FirmwareUpdateTests
{
    // Keeps the last frame written and answers nothing.
    private class RecordingPort : ICommunication
    {
        /// <summary>
        /// Holds the buffer passed to the last Write.
        /// </summary>
        public byte[] Written;

        public ConnectionMode ConnectionMode => ConnectionMode.Ethernet;
        public SW Open() => SW.SUCCEED;
        public SW Close() => SW.SUCCEED;

        public SW Write(byte[] data, uint length, out uint written)
        {
            Written = data;
            written = 0;
            // Reports zero bytes and E_DISCONNECT, so the frame is captured but no exchange
            // completes.
            return SW.E_DISCONNECT;
        }

        public SW Read(ref byte[] data, out uint actual)
        {
            actual = 0;
            return SW.E_DISCONNECT;
        }
    }

    // Reading back a flash region sends the read command with the offset and size, not the erase.
    [Fact]
    public void Reading_a_flash_region_sends_the_read_command()
    {
        var port = new RecordingPort();
        var firmware = new Firmware();
        Assert.Equal(SW.SUCCEED, firmware.OpenPort(port));

        // The result is ignored; only the written frame is checked.
        firmware.UpdateFirmware_Read(0x60000, 0x100);

        // The command code is read at byte 2, the offset at byte 8 and the size at byte 12.
        Assert.Equal((ushort)CommandCode.UPDATE_FIRMWARE_ROM_READ, BitConverter.ToUInt16(port.Written, 2));
        Assert.Equal(0x60000, BitConverter.ToInt32(port.Written, 8));
        Assert.Equal(0x100, BitConverter.ToInt32(port.Written, 12));
    }
}

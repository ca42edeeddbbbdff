/*
 * Builds a 512-byte ROM header by hand and checks that RomInfoConverter reads every image-header
 * field and all eight image records from their offsets. It also checks that a buffer of the wrong
 * length is refused.
 */
using System;
using System.Text;
using RalveBex;
using Xunit;

public class RomInfoConverterTests
{
    // A .rom header: 64-byte image header, then eight 32-byte image records (little-endian).
    private static byte[] CreateHeader()
    {
        // 512 bytes is 64 header bytes plus 8 × 32 record bytes. Bytes that are never set stay
        // zero, and the expected strings show those trailing zeros are trimmed.
        var data = new byte[512];
        Encoding.ASCII.GetBytes("RM").CopyTo(data, 0);
        // BitConverter writes in host byte order, which matches the header's little-endian layout
        // on little-endian hosts.
        BitConverter.GetBytes((short)3).CopyTo(data, 2);
        new byte[] { 0x91, 0x95, 0x92, 0x75, 0x41 }.CopyTo(data, 4);          // "装置A" in Shift_JIS
        // The comment field starts at 20 and Clock starts at 36, so the comment takes 16 bytes.
        Encoding.ASCII.GetBytes("V1.23").CopyTo(data, 20);
        BitConverter.GetBytes((ushort)20000).CopyTo(data, 36);
        // Reserved starts at 38 and BaudRate is a 4-byte int at 52. ImageNum at 60 and the
        // checksum at 62 complete the 64-byte header.
        Encoding.ASCII.GetBytes("ABCD").CopyTo(data, 38);
        BitConverter.GetBytes(115200).CopyTo(data, 52);
        BitConverter.GetBytes((short)2).CopyTo(data, 60);
        BitConverter.GetBytes((ushort)0xBEEF).CopyTo(data, 62);
        for (int i = 0; i < 8; i++)
        {
            // Record i starts at 64 + 32·i. RomStart is 0x60000 + i·0x10000, so record 1 gets
            // 0x70000. WriteStart is 0x1000·i, so record 7 gets 0x7000.
            BitConverter.GetBytes(0x60000u + (uint)i * 0x10000u).CopyTo(data, 64 + i * 32);     // RomStart
            BitConverter.GetBytes(0x8000u).CopyTo(data, 64 + i * 32 + 4);                        // RomSize
            BitConverter.GetBytes(0x1000u * (uint)i).CopyTo(data, 64 + i * 32 + 8);               // WriteStart
        }
        // Offset 28 within a record is the compress flag; record 2 is left at zero and reads as
        // false.
        data[64 + 32 + 28] = 1;                                                                    // record 1 is compressed
        return data;
    }

    // A 512-byte ROM header becomes ROMHeaderInfo (Shift_JIS device name, eight records).
    [Fact]
    public void Rom_header_is_read()
    {
        var info = RomInfoConverter.ConvertRomInfo(CreateHeader());

        Assert.Equal("RM", info.ImageHeader.Magic);
        Assert.Equal(3, info.ImageHeader.FileVer);
        Assert.Equal("装置A", info.ImageHeader.DeviceName);
        Assert.Equal("V1.23", info.ImageHeader.Comment);
        Assert.Equal(20000, info.ImageHeader.Clock);
        Assert.Equal("ABCD", info.ImageHeader.Reserved);
        Assert.Equal(115200, info.ImageHeader.BaudRate);
        Assert.Equal(2, info.ImageHeader.ImageNum);
        Assert.Equal(0xBEEF, info.ImageHeader.Chksum);
        // All eight records are read even though ImageNum is 2.
        Assert.Equal(8, info.ImageInfoList.Count);
        Assert.Equal(0x70000u, info.ImageInfoList[1].RomStart);
        Assert.Equal(0x8000u, info.ImageInfoList[1].RomSize);
        Assert.Equal(0x7000u, info.ImageInfoList[7].WriteStart);
        Assert.True(info.ImageInfoList[1].IsCompress);
        Assert.False(info.ImageInfoList[2].IsCompress);
    }

    [Fact]
    public void Header_of_another_length_is_refused()
    {
        // A buffer one byte short of 512 is enough to be refused with InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => RomInfoConverter.ConvertRomInfo(new byte[511]));
    }
}

/*
 * Holds the address, size, checksum and compression fields of one ROM image generation as settable
 * properties, with no logic of its own.
 */
namespace RalveBex
{
    /// <summary>
    /// ROM イメージ 1 世代分の情報 (32byte)
    /// </summary>
    public class ImageInfo
    {
        public uint RomStart { get; set; }

        public uint RomSize { get; set; }

        public uint WriteStart { get; set; }

        public uint WriteSize { get; set; }

        public uint ProgStart { get; set; }

        public uint Offset { get; set; }

        public uint AddrsChksum { get; set; }

        public bool IsCompress { get; set; }
    }
}

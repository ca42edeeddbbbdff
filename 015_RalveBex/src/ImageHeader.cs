/*
 * Holds the decoded fields of a ROM image header as settable properties, with no parsing,
 * validation or checksum logic of its own.
 */
namespace RalveBex
{
    /// <summary>
    /// ROM イメージのヘッダー (64byte)
    /// </summary>
    public class ImageHeader
    {
        public string Magic { get; set; }

        public short FileVer { get; set; }

        public string DeviceName { get; set; }

        /// <summary>バージョン番号の文字列</summary>
        public string Comment { get; set; }

        public ushort Clock { get; set; }

        public string Reserved { get; set; }

        public int BaudRate { get; set; }

        public short ImageNum { get; set; }

        public ushort Chksum { get; set; }
    }
}

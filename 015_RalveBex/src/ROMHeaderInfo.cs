using System.Collections.Generic;

namespace RalveBex
{
    /// <summary>
    /// ROM イメージファイルのヘッダー情報 (ヘッダー 64byte + イメージ情報 32byte×8)
    /// </summary>
    public class ROMHeaderInfo
    {
        public ImageHeader ImageHeader { get; set; }

        public List<ImageInfo> ImageInfoList { get; set; } = new List<ImageInfo>();
    }
}

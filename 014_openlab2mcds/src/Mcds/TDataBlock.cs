/*
 * Writes a length-prefixed block. StartStore reserves an int32 at the current position; EndStore
 * writes the bytes written since then, minus those four, into that slot and seeks back to the end.
 * The stream must therefore be seekable.
 */
using System.IO;

namespace openlab2mcds.Mcds {
  class TDataBlock {
    private long StartPos { get; set; }
    private long EndPos { get; set; }

    internal TDataBlock() : base() {
      StartPos = 0;
      EndPos = 0;
    }

    internal void StartStore(BinaryWriter aWriter) {
      StartPos = aWriter.Seek(0, SeekOrigin.Current);
      aWriter.Write((int)0);
    }

    internal void EndStore(BinaryWriter aWriter) {
      EndPos = aWriter.Seek(0, SeekOrigin.Current );
      int blockSize = (int)(EndPos - StartPos);

      aWriter.Seek( -blockSize, SeekOrigin.Current);
      int szBlock = (int)(blockSize - 4);
      aWriter.Write(szBlock);
      aWriter.Seek(szBlock, SeekOrigin.Current);
    }
  }
}

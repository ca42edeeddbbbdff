/*
 * Reads an exported file back in write order and asserts the fixed parts of the layout. Each
 * channel's marker chooses between one chromatogram point set, preceded by axis metadata, and a
 * numbered list of spectra, each with its own scan time.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace empower2mcds.Tests {
    /// <summary>
    /// Reads a written .mcds file back with the TBase rules (int32-length UTF-8 strings, int32-count
    /// metadata, int32-size blocks) in the layout TInjection and TChannel write.
    /// </summary>
    class McdsFile {
        internal Dictionary<string, string> Run, SampleSet, Injection;
        internal string SampleSetName, InjectionName;
        internal List<Channel> Channels = new List<Channel>();

        internal class Channel {
            internal string Name;
            /// <summary>
            /// Value 2 means a chromatogram; any other value is read as a spectrum list.
            /// </summary>
            internal char Marker;
            internal Dictionary<string, string> Metadata;
            internal List<double> Times = new List<double>();
            /// <summary>
            /// One [X, Y] pair of arrays for a chromatogram, or one pair per spectrum, in the same
            /// order as Times.
            /// </summary>
            internal List<double[][]> Points = new List<double[][]>();
        }

        internal static McdsFile Read(string aPath) {
            var f = new McdsFile();
            using (var r = new BinaryReader(File.OpenRead(aPath))) {
                Assert.Equal("MCDS", Str(r));
                Assert.Equal(1, r.ReadInt32());
                Block(r);
                f.Run = Meta(r);
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal(1, r.ReadInt32());
                f.SampleSetName = Str(r);
                Block(r);
                f.SampleSet = Meta(r);
                Assert.Equal(1, r.ReadInt32());
                // The injection-level count is read here without being checked.
                r.ReadInt32();
                f.InjectionName = Str(r);
                Block(r);
                f.Injection = Meta(r);
                int channels = r.ReadInt32();
                for (int c = 1; c <= channels; c++) {
                    Assert.Equal(c, r.ReadInt32());
                    var ch = new Channel { Name = Str(r) };
                    Block(r);
                    // ReadChar decodes UTF-8, so a marker below 128 takes one byte.
                    ch.Marker = r.ReadChar();
                    ch.Metadata = Meta(r);
                    if (ch.Marker == (char)2) {
                        // Axis entries are merged into Metadata; a key present in both makes Add
                        // throw.
                        foreach (var axis in Meta(r)) ch.Metadata.Add(axis.Key, axis.Value);
                        ch.Points.Add(Points(r));
                    }
                    else {
                        int spectra = r.ReadInt32();
                        for (int s = 1; s <= spectra; s++) {
                            // Spectra are numbered from 1 and each must equal its position.
                            Assert.Equal(s, r.ReadInt32());
                            Meta(r);
                            ch.Times.Add(r.ReadDouble());
                            ch.Points.Add(Points(r));
                        }
                    }
                    Block(r);
                    f.Channels.Add(ch);
                }
                Block(r);
                Block(r);
                Block(r);
                Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
            }
            return f;
        }

        static string Str(BinaryReader r) {
            return Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32()));
        }

        static void Block(BinaryReader r) {
            // Unlike the Chromeleon reader, which requires size 0, this skips a block of any size.
            r.ReadBytes(r.ReadInt32());
        }

        static Dictionary<string, string> Meta(BinaryReader r) {
            var m = new Dictionary<string, string>();
            // A repeated key makes Add throw.
            for (int n = r.ReadInt32(); n > 0; n--) m.Add(Str(r), Str(r));
            return m;
        }

        static double[][] Points(BinaryReader r) {
            int n = r.ReadInt32();
            // All n X values come before all n Y values; n = 0 gives two empty arrays.
            var xy = new[] { new double[n], new double[n] };
            for (int a = 0; a < 2; a++)
                for (int i = 0; i < n; i++) xy[a][i] = r.ReadDouble();
            return xy;
        }
    }
}

/*
 * Parses a written .mcds file in the order it was written and asserts the fixed markers along the
 * way, so any change to the layout fails at the first field that is out of place. The constructor
 * reads the header, the sequence and injection sections and then each channel, and stores the
 * names and metadata dictionaries on the object. The private helpers Text, Block, Meta and Points
 * each consume one field from the shared reader, so they must be called in exactly the file's
 * order. Reading ends by asserting that the position equals the stream length, so trailing bytes
 * also fail the read.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace openlab2mcds.Tests
{
    /// <summary>
    /// Reads a written .mcds file back with the TBase rules (strings: int32 byte count + UTF-8;
    /// metadata: int32 count + key/value strings; blocks: int32 size).
    /// </summary>
    internal class McdsFile
    {
        /// <summary>
        /// One channel read back: either a single point series with axis metadata, when the marker
        /// is 2, or a list of time-stamped spectra.
        /// </summary>
        internal class Channel
        {
            internal int Id;
            internal string Name;
            internal char Marker;
            internal Dictionary<string, string> Metadata;
            internal Dictionary<string, string> AxisMetadata;
            internal double[] X, Y;
            /// <summary>
            /// Initialised empty, so a marker-2 channel reads back with zero spectra rather than
            /// null.
            /// </summary>
            internal List<(double Time, double[] X, double[] Y)> Spectra = new List<(double, double[], double[])>();
        }

        internal Dictionary<string, string> Metadata, SequenceMetadata, InjectionMetadata;
        internal string SequenceName, InjectionName;
        internal List<Channel> Channels = new List<Channel>();

        /// <summary>
        /// Set only inside the constructor's using block, so the helpers work only while the
        /// constructor runs.
        /// </summary>
        private readonly BinaryReader r;

        internal McdsFile(string aPath)
        {
            using (r = new BinaryReader(File.OpenRead(aPath)))
            {
                // The magic tag is read with the same length-prefixed rule as every other string.
                Assert.Equal("MCDS", Text());
                Assert.Equal(1, r.ReadInt32());
                Block();
                Metadata = Meta();
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal(1, r.ReadInt32());
                SequenceName = Text();
                Block();
                SequenceMetadata = Meta();
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal(1, r.ReadInt32());
                InjectionName = Text();
                Block();
                InjectionMetadata = Meta();
                // Channel count; zero skips the loop and also the block that follows the channel
                // list.
                int count = r.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Channel c = new Channel { Id = r.ReadInt32(), Name = Text() };
                    Block();
                    c.Marker = r.ReadChar();
                    c.Metadata = Meta();
                    // Marker 2 means one point series preceded by its axis metadata; any other
                    // marker means a counted list of spectra.
                    if (c.Marker == (char)2)
                    {
                        c.AxisMetadata = Meta();
                        (c.X, c.Y) = Points();
                    }
                    else
                    {
                        int spectra = r.ReadInt32();
                        for (int s = 0; s < spectra; s++)
                        {
                            // Spectra must be numbered from 1 upward in order; each one's metadata
                            // is read and discarded.
                            Assert.Equal(s + 1, r.ReadInt32());
                            Meta();
                            double time = r.ReadDouble();
                            (double[] x, double[] y) = Points();
                            c.Spectra.Add((time, x, y));
                        }
                    }
                    Block();
                    Channels.Add(c);
                }
                // The block after the channel list is only present when at least one channel was
                // written.
                if (count > 0) Block();
                Block();
                Block();
                // Confirms that nothing follows the last block.
                Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
            }
        }

        /// <summary>
        /// Reads an int32 byte count and then decodes that many bytes as UTF-8.
        /// </summary>
        private string Text() => Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32()));

        /// <summary>
        /// Every block in these files must be empty, which means its int32 size is zero.
        /// </summary>
        private void Block() => Assert.Equal(0, r.ReadInt32());

        private Dictionary<string, string> Meta()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // A count of zero or less gives an empty dictionary, and a repeated key throws from
            // Dictionary.Add, so a file with duplicate keys fails.
            for (int i = r.ReadInt32(); i > 0; i--)
                result.Add(Text(), Text());
            return result;
        }

        private (double[], double[]) Points()
        {
            // All n X values come first and then all n Y values, not interleaved pairs; for
            // example, n = 2 reads x0, x1, y0, y1.
            int n = r.ReadInt32();
            double[] x = new double[n], y = new double[n];
            for (int i = 0; i < n; i++) x[i] = r.ReadDouble();
            for (int i = 0; i < n; i++) y[i] = r.ReadDouble();
            return (x, y);
        }
    }
}

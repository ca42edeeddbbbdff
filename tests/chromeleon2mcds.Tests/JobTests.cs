/*
 * Runs the built program under mono as a separate process, each run with its own temporary HOME,
 * and checks exit codes, console text, exchange and log files, and the .mcds files it writes. The
 * McdsFile reader parses each written file field by field, asserting the fixed counts and empty
 * blocks as it goes, so any change to the written layout fails here. One test instead builds
 * TChromeleonInstance in this process on an STA thread and drives its windows from the test thread
 * through Invoke. It then checks the selected URIs, the exported file and the registry values left
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using chromeleon2mcds;
using chromeleon2mcds.Mcds;
using Thermo.Chromeleon.Sdk.Interfaces.UserInterface;
using Xunit;

namespace chromeleon2mcds.Tests
{
    public class JobTests
    {
        private const string Vault = "chrom://local/SampleVault/Demo";
        /// <summary>
        /// The path of the assembly holding TDataSet is handed to mono as the program to start.
        /// </summary>
        private static readonly string Exe = typeof( TDataSet ).Assembly.Location;

        private static string NewDir()
        {
            // A random name gives every test its own output and HOME, so runs never see each
            // other's files.
            string dir = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
            Directory.CreateDirectory( dir );
            return dir;
        }

        /// <summary>Runs the program as a user does, with a private HOME.</summary>
        private static (int Code, string Output) Run( string aHome, string aArgs )
        {
            // UseShellExecute must be false for RedirectStandardOutput and for the
            // EnvironmentVariables set below to take effect.
            ProcessStartInfo psi = new( "mono", $"\"{Exe}\" {aArgs}" ) { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables[ "HOME" ] = aHome;
            // MONO_IOMAP=all lets Mono resolve paths without regard to case or backslashes.
            psi.EnvironmentVariables[ "MONO_IOMAP" ] = "all";
            using Process p = Process.Start( psi );
            // The output is read to the end before WaitForExit, so a full output pipe cannot block
            // the child while the test waits for it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // The exit code arrives as an unsigned byte; casting to sbyte restores the sign, e.g.
            // 255 becomes -1 and 155 becomes -101.
            return ( ( sbyte )p.ExitCode, output );
        }

        [Fact]
        public void BatchExport_InjectionSequenceAndFolder_WritesOneMcdsPerInjection()
        {
            string home = NewDir();
            string outDir = Path.Combine( home, "out" );

            // The -c value joins three URIs with '|', one of them in a different vault from Vault.
            string args = $"-b -u analyst -k analyst1 -d \"{outDir}\" -c \"{Vault}/Calibration/Std1|{Vault}/Runs/Batch7|chrom://local/ArchiveVault/Old\"";
            var (code, _) = Run( home, args );

            Assert.Equal( 0, code );
            // Each file path has outDir and its separator (Length + 1) cut off, and the list is
            // sorted so it can be compared with this fixed array.
            Assert.Equal( new[] { "Batch7/Sample1.mcds", "Blanks/Blank1.mcds", "Calibration/Std1.mcds" },
                          Directory.GetFiles( outDir, "*.mcds", SearchOption.AllDirectories ).Select( f => f.Substring( outDir.Length + 1 ) ).OrderBy( f => f ) );

            McdsFile file = McdsFile.Read( Path.Combine( outDir, "Calibration", "Std1.mcds" ) );
            Assert.Equal( "chrom://local/SampleVault/", file.Metadata[ "DataVault" ] );
            Assert.Equal( "analyst", file.Metadata[ "Username" ] );
            Assert.Equal( "Calibration", file.SequenceName );
            Assert.Equal( "Caffeine calibration", file.SequenceMetadata[ "Description" ] );
            Assert.Equal( "Std1", file.InjectionName );
            Assert.Equal( "RA1", file.InjectionMetadata[ "Position" ] );
            Assert.Equal( new[] { "UV_VIS_1", "UV_VIS_2" }, file.Channels.Select( c => c.Name ) );
            McdsChannel channel = file.Channels[ 0 ];
            Assert.Equal( "mAU", channel.Axes[ "YAxis.Unit" ] );
            Assert.Equal( 41, channel.X.Length );
            // The 41 X values end at 10.0, which is index 40.
            Assert.Equal( 10.0, channel.X[ 40 ] );
            Assert.Equal( 120.5, channel.Y.Max() );

            // Existing files are skipped (2) unless -o; the deleted one is written again.
            File.Delete( Path.Combine( outDir, "Calibration", "Std1.mcds" ) );
            Assert.Equal( 2, Run( home, args ).Code );
            Assert.True( File.Exists( Path.Combine( outDir, "Calibration", "Std1.mcds" ) ) );
        }

        [Fact]
        public void Logon_WrongPassword_FailsWithMinusOne()
        {
            string home = NewDir();
            var (code, output) = Run( home, $"-b -u analyst -k wrong -d \"{home}\" -c \"{Vault}\"" );

            // -1 here is the sign-restored value from Run.
            Assert.Equal( -1, code );
            Assert.Contains( "Login failed", output );
        }

        [Fact]
        public void ExchangeAndLog_AreWrittenWhereTheOptionsSay()
        {
            string home = NewDir();
            string outDir = Path.Combine( home, "out" );
            string json = Path.Combine( home, "x.json" );
            string log = Path.Combine( home, "run.log" );

            var (code, _) = Run( home, $"-b -u analyst -k analyst1 -d \"{outDir}\" -c \"{Vault}\" -e \"{json}\" -l \"{log}\"" );

            Assert.Equal( 0, code );
            string text = File.ReadAllText( json );
            // The three paths must appear in this order, joined by '/' after outDir.
            Assert.Contains( $"\"mcds_files\":[\"{outDir}/Calibration/Std1.mcds\",\"{outDir}/Calibration/Std2.mcds\",\"{outDir}/Batch7/Sample1.mcds\"]", text );
            Assert.Contains( $"\"common_deepest_directory\":\"{outDir}\"", text );
            Assert.Contains( "ALL URI have been processed", File.ReadAllText( log ) );
        }

        /// <summary>
        /// "-- -x" must end with 0; "-b -d out" without logon options must end with -101.
        /// </summary>
        [Theory]
        [InlineData( "-- -x", 0 )]
        [InlineData( "-b -d out", -101 )]
        public void Options_GiveTheirExitCode( string aArgs, int aCode )
        {
            Assert.Equal( aCode, Run( NewDir(), aArgs ).Code );
        }

        /// <summary>
        /// The interactive run: silent logon, FormSelection with the object picker, FormDisplay
        /// with the log; the windows are driven through their own controls.
        /// </summary>
        [Fact]
        public void InteractiveRun_SelectionAndProgressWindow_ExportsAndReturnsCode()
        {
            string outDir = Path.Combine( NewDir(), "out" );
            // The static flag is set before TOptions is built from the arguments.
            TOptions.interactive = true;
            TOptions options = new( [ "-u", "analyst", "-k", "analyst1" ] );
            // int.MinValue remains if the UI thread never gets to assign Run's result.
            int code = int.MinValue;
            Thread ui = new( () => code = new TChromeleonInstance( options ).Run() );
            // Windows Forms windows and dialogs need a single-threaded apartment thread.
            ui.SetApartmentState( ApartmentState.STA );
            // A background thread does not keep the test process alive if the windows never close.
            ui.IsBackground = true;
            ui.Start();

            Form picker = WaitForForm( f => f is IObjectPickerDialog );
            picker.Invoke( () =>
            {
                // Nodes flattens the whole tree, so matching nodes are found at any depth.
                foreach ( TreeNode node in Nodes( Find<TreeView>( picker ).Nodes ).Where( n => n.Text == "Std1" || n.Text == "Sample1" ) ) { node.Checked = true; }
                picker.AcceptButton.PerformClick();
            } );
            // The selection window counts as ready only once tbSelection holds text, which is
            // after the picker's result has arrived.
            Form selection = WaitForForm( f => f is FormSelection && f.Controls[ "tbSelection" ].Text.Length > 0 );
            selection.Invoke( () =>
            {
                selection.Controls[ "tbDirectory" ].Text = outDir;
                ( ( Button )selection.Controls[ "buttonOK" ] ).PerformClick();
            } );
            // The close button being enabled is taken as the sign that the export run has
            // finished.
            Form display = WaitForForm( f => f is FormDisplay && f.Controls.Find( "buttonClose", true )[ 0 ].Enabled );
            // The log text is read through Invoke because the control belongs to the UI thread.
            string log = ( string )display.Invoke( () => Find<RichTextBox>( display ).Text );
            display.Invoke( () => ( ( Button )display.Controls.Find( "buttonClose", true )[ 0 ] ).PerformClick() );
            // Join waits at most 20 seconds for Run to return after the window is closed.
            Assert.True( ui.Join( 20000 ) );

            Assert.Equal( 0, code );
            Assert.Equal( new List<string> { $"{Vault}/Calibration/Std1", $"{Vault}/Runs/Batch7/Sample1" }, options.ChromeleonUris );
            Assert.Contains( "Injection was successfully saved", log );
            Assert.True( File.Exists( Path.Combine( outDir, "Batch7", "Sample1.mcds" ) ) );
            Assert.Equal( "injection", WindowsRegistry.GetValue( WindowsRegistry.cKeyLastSelectionType ) );
            Assert.Equal( outDir, WindowsRegistry.GetValue( WindowsRegistry.cKeyLastDirectory ) );
        }

        /// <summary>
        /// Polls up to 200 times at 100 ms, about 20 seconds, before throwing TimeoutException.
        /// OpenForms is copied with ToList so the loop does not walk a collection that may change.
        /// Each visible form's predicate runs on the form's own thread through Invoke.
        /// </summary>
        private static Form WaitForForm( Func<Form, bool> aMatch )
        {
            for ( int i = 0; i < 200; i++ )
            {
                Form form = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault( f => f.Visible && ( bool )f.Invoke( () => aMatch( f ) ) );
                if ( form != null ) { return form; }
                Thread.Sleep( 100 );
            }
            throw new TimeoutException( "Window not shown" );
        }

        /// <summary>
        /// Looks among the direct children first and only then searches each child's subtree in
        /// order.
        /// </summary>
        private static T Find<T>( Control aParent ) where T : Control =>
            aParent.Controls.OfType<T>().FirstOrDefault() ?? aParent.Controls.Cast<Control>().Select( Find<T> ).First( c => c != null );

        /// <summary>
        /// Pre-order flattening: Prepend places each node ahead of all its descendants.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes( TreeNodeCollection aNodes ) =>
            aNodes.Cast<TreeNode>().SelectMany( n => Nodes( n.Nodes ).Prepend( n ) );
    }

    /// <summary>
    /// One channel as read back: its name, its axis metadata, and X and Y arrays of the same
    /// length.
    /// </summary>
    internal class McdsChannel
    {
        internal string Name;
        internal Dictionary<string, string> Axes;
        internal double[] X;
        internal double[] Y;
    }

    /// <summary>
    /// Reads a one-injection .mcds file back with the TBase rules: int32-prefixed UTF-8 strings,
    /// int32-counted key/value metadata, int32-sized data blocks.
    /// </summary>
    internal class McdsFile
    {
        internal Dictionary<string, string> Metadata, SequenceMetadata, InjectionMetadata;
        internal string SequenceName, InjectionName;
        internal List<McdsChannel> Channels = [];

        internal static McdsFile Read( string aPath )
        {
            using BinaryReader r = new( File.OpenRead( aPath ) );
            // A string is an int32 byte count followed by that many UTF-8 bytes.
            string Str() => Encoding.UTF8.GetString( r.ReadBytes( r.ReadInt32() ) );
            // An int32 pair count followed by key/value strings; a repeated key makes ToDictionary
            // throw.
            Dictionary<string, string> Meta() => Enumerable.Range( 0, r.ReadInt32() ).Select( _ => ( Str(), Str() ) ).ToDictionary( m => m.Item1, m => m.Item2 );
            // A block here must have size 0, that is, be empty.
            void Block() => Assert.Equal( 0, r.ReadInt32() );
            double[] Doubles( int n ) => Enumerable.Range( 0, n ).Select( _ => r.ReadDouble() ).ToArray();

            McdsFile file = new();
            Assert.Equal( "MCDS", Str() );
            // Each 1 read at this level and the two below must match exactly; any other count
            // fails the test.
            Assert.Equal( 1, r.ReadInt32() );
            Block();
            file.Metadata = Meta();
            Assert.Equal( 1, r.ReadInt32() );
            Assert.Equal( 1, r.ReadInt32() );
            file.SequenceName = Str();
            Block();
            file.SequenceMetadata = Meta();
            Assert.Equal( 1, r.ReadInt32() );
            Assert.Equal( 1, r.ReadInt32() );
            file.InjectionName = Str();
            Block();
            file.InjectionMetadata = Meta();
            int channels = r.ReadInt32();
            // Channel numbers start at 1 and each must equal its position in the file.
            for ( int i = 1; i <= channels; i++ )
            {
                Assert.Equal( i, r.ReadInt32() );
                McdsChannel channel = new() { Name = Str() };
                Block();
                // Byte 2 must come before the channel metadata, whose MCDS.Type must be
                // "Chromatogram".
                Assert.Equal( 2, r.ReadByte() );
                Assert.Equal( "Chromatogram", Meta()[ "MCDS.Type" ] );
                channel.Axes = Meta();
                // One count n is used for both arrays: all n X values are read first, then all n Y
                // values.
                int n = r.ReadInt32();
                channel.X = Doubles( n );
                channel.Y = Doubles( n );
                Block();
                file.Channels.Add( channel );
            }
            // Three empty blocks close the file.
            Block();
            Block();
            Block();
            // Position equal to Length means no bytes are left unread.
            Assert.Equal( r.BaseStream.Length, r.BaseStream.Position );
            return file;
        }
    }
}

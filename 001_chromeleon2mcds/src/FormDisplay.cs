/*
 * Shows the export log in a read-only box while a worker thread runs, and keeps that worker's
 * result. The constructor records the window in a static field. The Shown handler releases
 * TChromeleonInstance.ewh so that logging starts only once the window exists. Finished, AppendText
 * and ReplaceLastLine move themselves onto the UI thread through Invoke. After FormClosed sets
 * closed, all three return at once.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace chromeleon2mcds
{
    /// <summary>
    /// Progress window: mirrors the log while the worker of TChromeleonInstance runs and keeps its
    /// return code. Every public method may be called from the worker thread.
    /// </summary>
    public partial class FormDisplay : Form
    {
        private static FormDisplay instance;
        /// <summary>
        /// Written on the UI thread and read by calls arriving from the worker before they reach
        /// Invoke, hence volatile.
        /// </summary>
        private volatile bool closed;

        /// <summary>
        /// -1 until the worker finishes, 1 when the user cancels, else the worker's code.
        /// </summary>
        internal int ReturnCode { get; set; }

        internal static FormDisplay Instance
        {
            get => instance;
        }

        internal FormDisplay()
        {
            InitializeComponent();
            // Cancel stays active and Done disabled until Finished swaps them.
            buttonCancel.Enabled = true;
            buttonClose.Enabled = false;

            instance = this;
            // Only the exact text "True" ticks the box. Ticking it here raises CheckedChanged,
            // which writes the same value back.
            cbAutomaticallyClose.Checked = WindowsRegistry.GetValue( WindowsRegistry.cKeyAutomaticallyClose, "" ) == true.ToString();
            ReturnCode = -1;
        }

        private void FormDisplay_Shown( object sender, EventArgs e )
        {
            // The worker waits for this before it logs anything into the window.
            TChromeleonInstance.ewh.Set();
        }

        private void FormDisplay_FormClosed( object sender, FormClosedEventArgs e )
        {
            closed = true;
        }

        internal void Finished( int aReturnCode )
        {
            // Checked before InvokeRequired, so nothing is invoked on a window that has already
            // closed.
            if ( closed ) { return; }
            if ( InvokeRequired )
            {
                // Invoke blocks the calling thread until the UI thread has run the call, so log
                // updates arrive in the order they were sent.
                Invoke( new Action<int>( Finished ), aReturnCode );
                return;
            }
            ReturnCode = aReturnCode;
            buttonCancel.Enabled = false;
            buttonClose.Enabled = true;

            // Closes by itself only on code 0 with the box ticked. With 2 or -1 the window stays
            // open, Done enabled, so the warnings can be read.
            if ( ReturnCode == 0 && cbAutomaticallyClose.Checked )
            {
                Thread.Sleep( 500 );
                Close();
            }
        }

        internal void AppendText( string aMessage )
        {
            if ( closed ) { return; }
            if ( InvokeRequired )
            {
                Invoke( new Action<string>( AppendText ), aMessage );
                return;
            }
            // Appends the text as given, so the caller supplies any line breaks.
            rtbDisplay.AppendText( aMessage );
            rtbDisplay.ScrollToCaret();
            // Handles pending window messages so the text repaints before returning.
            Application.DoEvents();
        }

        internal void ReplaceLastLine( string aMessage )
        {
            if ( closed ) { return; }
            if ( InvokeRequired )
            {
                Invoke( new Action<string>( ReplaceLastLine ), aMessage );
                return;
            }
            string[] lines = rtbDisplay.Lines;
            // An empty box has no lines, so the length is 0 and the message is inserted at
            // position 0.
            int lastLineLength = lines.Length == 0 ? 0 : lines[ lines.Length - 1 ].Length;
            // Selects from the last line break to the end. For "a\nbc": length 4, last line "bc",
            // selection (2, 2), which the message then overwrites.
            rtbDisplay.Select( rtbDisplay.Text.Length - lastLineLength, lastLineLength );
            rtbDisplay.SelectedText = aMessage;
            Application.DoEvents();
        }

        private void buttonClose_Click( object sender, EventArgs e )
        {
            Close();
        }

        private void buttonCancel_Click( object sender, EventArgs e )
        {
            // Set before Close. FormClosed then makes a later Finished from the worker a no-op, so
            // the 1 is kept.
            ReturnCode = 1;
            Close();
        }

        private void cbAutomaticallyClose_CheckedChanged( object sender, EventArgs e )
        {
            WindowsRegistry.UpdateKey( WindowsRegistry.cKeyAutomaticallyClose, cbAutomaticallyClose.Checked.ToString() );
        }
    }
}

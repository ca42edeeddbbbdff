/*
 * Drives the open and save dialogs without a person. A WinForms timer looks for the dialog by its
 * title, types a name into the form's editable combo box and clicks the named button. Meanwhile
 * the test thread is blocked in the modal dialog call. The returned paths show a name typed
 * without an extension coming back as a full path ending in .rpc.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLLEVEL.File;
using Xunit;

namespace SOLLEVEL.File.Tests
{
    // The dialogs open under Xvfb with the callback's settings; a timer types a name and presses the button.
    public class FileDlgTests
    {
        /// <summary>
        /// Depth-first search that returns the first matching control, counting the root, or null
        /// when nothing matches.
        /// </summary>
        static Control Find(Control c, Func<Control, bool> match)
        {
            if (match(c)) return c;
            return c.Controls.Cast<Control>().Select(x => Find(x, match)).FirstOrDefault(x => x != null);
        }

        static string Run(Func<string> show, string title, string typed, string button)
        {
            string seenTitle = null;
            // A WinForms timer ticks on the UI message loop, which the modal dialog keeps running
            // while show() blocks.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
                // The dialog is not open yet, so the timer keeps ticking until it appears.
                if (form == null) return;
                timer.Stop();
                seenTitle = form.Text;
                // Only a drop-down combo box placed directly on the form is treated as the
                // file-name box.
                Find(form, c => c is ComboBox cb && cb.DropDownStyle == ComboBoxStyle.DropDown && c.Parent == form).Text = typed;
                ((Button)Find(form, c => c is Button && c.Text == button)).PerformClick();
            };
            timer.Start();
            string result = show();
            timer.Dispose();
            // seenTitle is set only when the timer found the dialog, so this assertion fails if
            // the dialog never appeared.
            Assert.Equal(title, seenTitle);
            return result;
        }

        [Fact]
        public void OpenAndSaveDialogs()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sollevel-dlg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Creates the file that typing run1 is expected to resolve to.
                System.IO.File.WriteAllText(Path.Combine(dir, "run1.rpc"), "");
                // name is passed by ref and replaced with the chosen full path.
                string name = "unchanged";
                string opened = Run(() =>
                {
                    Assert.True(FileDlg.GetOpenFileName(ref name, d => { d.Title = "Pick run"; d.InitialDirectory = dir; }));
                    return name;
                }, "Pick run", "run1", "Open");
                Assert.Equal(Path.Combine(dir, "run1.rpc"), opened);

                // name now holds the opened path, and the save dialog replaces it with run2's
                // path.
                string saved = Run(() =>
                {
                    Assert.True(FileDlg.GetSaveFileName(ref name, d => { d.Title = "Save run"; d.InitialDirectory = dir; }));
                    return name;
                }, "Save run", "run2", "Save");
                Assert.Equal(Path.Combine(dir, "run2.rpc"), saved);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}

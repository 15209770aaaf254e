/*
 * Tests BaseFormDialog's behaviour through TestDialog, a subclass that adds a fixed set of
 * controls and makes the protected members callable. Each test hands OnSta a body. OnSta builds
 * and shows a fresh dialog on its own STA thread, pumps pending messages, runs the body, disposes
 * the dialog, and rethrows any failure on the test thread. Key presses go straight to OnKeyDown,
 * so their effects can be asserted on the next line. Tests that change state outside the dialog
 * (image files in the configured folder, appenders on the log4net repository) undo it in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CustomControls;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository.Hierarchy;
using Xunit;

namespace Kokyosuikei.Tests
{
    /// <summary>
    /// BaseFormDialog's jobs on a dialog derived here. WinForms needs a display: run under `xvfb-run -a`.
    /// Keys are injected through OnKeyDown (as KeyPreview delivers them), not as X events.
    /// </summary>
    public class BaseFormDialogTests
    {
        /// <summary>
        /// The layout is fixed: two text boxes inside a panel, a one-row grid, an image button and
        /// three function buttons. The one-line wrappers at the end expose BaseFormDialog's
        /// protected members to the tests.
        /// </summary>
        private sealed class TestDialog : BaseFormDialog
        {
            public readonly Panel Pnl = new Panel { Name = "pnl" };
            public readonly TextBox Txt1 = new TextBox { Name = "txt1", Text = "abc" };
            public readonly TextBox Txt2 = new TextBox { Name = "txt2", Text = "def" };
            /// <summary>
            /// With AllowUserToAddRows off, the grid has only the row added in the constructor, so
            /// row 0 is the "x" row that the colour test uses.
            /// </summary>
            public readonly KokyoSuikeiDataGridView Grid = new KokyoSuikeiDataGridView { Name = "grid", AllowUserToAddRows = false };
            /// <summary>
            /// The button starts with an image, so the BtnEnable test sees the image swapped, not
            /// merely set.
            /// </summary>
            public readonly Button BtnImg = new Button { Name = "btnImg", BackgroundImage = new Bitmap(2, 2) };
            /// <summary>
            /// Holds the FunctionKey of each function button clicked, in click order; the function
            /// key test compares against this list.
            /// </summary>
            public readonly List<FunctionKeyID> Clicked = new List<FunctionKeyID>();

            public TestDialog()
            {
                // The text boxes sit in the panel, not on the form, so Find("txt2") shows the
                // control lookup reaches nested children.
                Pnl.Controls.Add(Txt1);
                Pnl.Controls.Add(Txt2);
                Controls.Add(Pnl);
                Grid.Columns.Add("c1", "c1");
                Grid.Rows.Add("x");
                Controls.Add(Grid);
                Controls.Add(BtnImg);
                // Only F1, Shift+F3 and F12 get buttons; the test relies on plain F3 and F5 having
                // none.
                foreach (var k in new[] { FunctionKeyID.F1, FunctionKeyID.ShiftF3, FunctionKeyID.F12 })
                {
                    var fb = new FunctionButton { Name = "fb" + k, FunctionKey = k };
                    // The handler reads the key from the sender, so one lambda serves all three
                    // buttons.
                    fb.Click += (s, e) => Clicked.Add(((FunctionButton)s).FunctionKey);
                    Controls.Add(fb);
                }
            }

            /// <summary>
            /// Calling OnKeyDown directly bypasses the message queue, so the handling finishes
            /// before Key returns.
            /// </summary>
            public void Key(Keys k) => OnKeyDown(new KeyEventArgs(k));
            public Control Find(string name) => FindControl(name);
            public void Err(Control c) => SetErrColor(c);
            public void Err(int row, string col) => SetErrColor(Grid, row, col);
            public void ResetErr() => InitializeErrColor();
            public void Enable(Button b, bool on) => BtnEnable(b, on);
            public void Write(string method, Exception ex) => WriteError(method, ex);
            /// <summary>
            /// Passes false, the case the Kill test covers.
            /// </summary>
            public void Kill() => KillProcess(false);
        }

        /// <summary>Shows a TestDialog on a dedicated STA thread, runs the body there and rethrows its failure.</summary>
        private static void OnSta(Action<TestDialog> body)
        {
            // An exception on the worker thread would never reach xUnit, so it is stored here and
            // rethrown after Join; assertion failures inside the body arrive this way too.
            Exception error = null;
            var t = new Thread(() =>
            {
                try
                {
                    // The using block disposes the dialog after the body, whether the body passes
                    // or throws.
                    using (var f = new TestDialog())
                    {
                        // The form must be shown, and its queued messages handled, before focus
                        // and ActiveControl mean anything to the body.
                        f.Show();
                        Application.DoEvents();
                        body(f);
                    }
                }
                catch (Exception ex) { error = ex; }
            });
            // WinForms controls need a single-threaded apartment, and the state must be set before
            // Start.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // Capture(...).Throw() rethrows the original exception with its stack trace, so xUnit
            // reports the real assertion failure.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        [Fact]
        public void TextBoxesSelectAllOnFocus_AndUpDownEnterMoveFocus()
        {
            OnSta(f =>
            {
                Assert.Equal(16, f.Icon.Width); // the blank placeholder from BaseFormDialog.resx
                f.Txt1.Focus();
                // Clears the selection first, so a SelectionLength of 3 after moving shows that
                // the focus change selected all of "def".
                f.Txt2.Select(0, 0);
                f.Key(Keys.Down);
                Assert.Same(f.Txt2, f.ActiveControl);
                Assert.Equal(3, f.Txt2.SelectionLength);
                f.Key(Keys.Up);
                Assert.Same(f.Txt1, f.ActiveControl);
                // Enter is expected to move forward like Down.
                f.Key(Keys.Enter);
                Assert.Same(f.Txt2, f.ActiveControl);
            });
        }

        [Fact]
        public void FunctionKeys_ClickTheRegisteredButton_AndUnregisteredKeysDoNothing()
        {
            OnSta(f =>
            {
                f.Key(Keys.F1);
                f.Key(Keys.F3 | Keys.Shift);
                f.Key(Keys.F12);
                // Plain F3 and F5 have no button, so they must add nothing; the expected list has
                // exactly three entries, in press order.
                f.Key(Keys.F3);
                f.Key(Keys.F5);
                Assert.Equal(new[] { FunctionKeyID.F1, FunctionKeyID.ShiftF3, FunctionKeyID.F12 }, f.Clicked.ToArray());

                // Mono keeps a closed message box among the owned forms, hidden: the keys must work again.
                using (var owned = new Form { Owner = f, ShowInTaskbar = false })
                {
                    // While the owned form is visible, F1 is expected to be ignored. After it is
                    // hidden, F12 works again, so only one more F12 appears in the list.
                    owned.Show();
                    f.Key(Keys.F1);
                    owned.Hide();
                    f.Key(Keys.F12);
                }
                Assert.Equal(new[] { FunctionKeyID.F1, FunctionKeyID.ShiftF3, FunctionKeyID.F12, FunctionKeyID.F12 }, f.Clicked.ToArray());
            });
        }

        [Fact]
        public void ErrColour_SetAndReset_OnTextBoxAndGridCell_AndFindControlFindsNested()
        {
            OnSta(f =>
            {
                f.Err(f.Txt1);
                // Marks one text box and one grid cell.
                f.Err(0, "c1");
                Assert.Equal(Color.LightPink, f.Txt1.BackColor);
                // The whole row is expected light yellow and the marked cell yellow.
                Assert.Equal(Color.LightYellow, f.Grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.Yellow, f.Grid["c1", 0].Style.BackColor);
                // Reset is expected to make the text box white and return the row and cell styles
                // to Color.Empty, meaning unset.
                f.ResetErr();
                Assert.Equal(Color.White, f.Txt1.BackColor);
                Assert.Equal(Color.Empty, f.Grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.Empty, f.Grid["c1", 0].Style.BackColor);

                Assert.Same(f.Txt2, f.Find("txt2"));
                // An unknown name gives null, not an exception.
                Assert.Null(f.Find("none"));
            });
        }

        [Fact]
        public void BtnEnable_SwapsTheButtonImage()
        {
            // App.config sets BtnImagePath (ConfigurationManager.AppSettings is read-only at run time);
            // the button gets a name of its own, so its two images in that folder are this test's alone.
            string dir = Path.GetFullPath(ConfigurationManager.AppSettings["BtnImagePath"]);
            string name = "btnImg" + Guid.NewGuid().ToString("N");
            // The enabled image has a red pixel and the "_disable" image a blue one, so pixel
            // (0,0) tells which file was loaded.
            var files = new[] { (Path.Combine(dir, name + ".png"), Color.Red), (Path.Combine(dir, name + "_disable.png"), Color.Blue) };
            Directory.CreateDirectory(dir);
            foreach (var (file, colour) in files)
            {
                using (var bmp = new Bitmap(2, 2))
                {
                    bmp.SetPixel(0, 0, colour);
                    // The files must exist before OnSta, because the dialog reads them during
                    // BtnEnable.
                    bmp.Save(file, ImageFormat.Png);
                }
            }
            try
            {
                OnSta(f =>
                {
                    f.BtnImg.Name = name;
                    f.Enable(f.BtnImg, false);
                    Assert.False(f.BtnImg.Enabled);
                    // The colours are compared with ToArgb because Color equality also compares
                    // the known-colour name, which a pixel read from a PNG lacks.
                    Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)f.BtnImg.BackgroundImage).GetPixel(0, 0).ToArgb());
                    f.Enable(f.BtnImg, true);
                    Assert.True(f.BtnImg.Enabled);
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)f.BtnImg.BackgroundImage).GetPixel(0, 0).ToArgb());
                });
            }
            finally
            {
                // The files are deleted even when an assertion fails.
                foreach (var (file, _) in files) File.Delete(file);
            }
        }

        [Fact]
        public void WriteError_ReachesProcessLogOutput()
        {
            // This is the repository of Process's assembly, where the test expects WriteError's
            // event to land.
            var repo = LogManager.GetRepository(typeof(Kokyosuikei.Wcf.Process).Assembly);
            var mem = new MemoryAppender();
            // Attaches the memory appender to that repository's root logger, so the events can be
            // inspected afterwards.
            BasicConfigurator.Configure(repo, mem);
            try
            {
                OnSta(f => f.Write("SaveButton_Click", new InvalidOperationException("boom")));
                // Single fails if there is no error event or more than one.
                var ev = mem.GetEvents().Single(e => e.Level == log4net.Core.Level.Error);
                // The event is expected under Process's logger name, even though the dialog wrote
                // it.
                Assert.Equal(typeof(Kokyosuikei.Wcf.Process).FullName, ev.LoggerName);
                Assert.Equal("SaveButton_Click", ev.RenderedMessage);
                Assert.Equal("boom", ev.ExceptionObject.Message);
            }
            finally { ((Hierarchy)repo).Root.RemoveAppender(mem); }
        }

        [Fact]
        public void KillProcessWithoutMessage_ClosesWithSystemEnd()
        {
            OnSta(f =>
            {
                bool closed = false;
                f.FormClosed += (s, e) => closed = true;
                // Kill is expected to close the form before it returns and to set NextFormNo to
                // SystemEnd.
                f.Kill();
                Assert.True(closed);
                Assert.Equal(ReturnCode.SystemEnd, f.NextFormNo);
            });
        }
    }
}

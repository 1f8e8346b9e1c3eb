/*
 * Drives launcher windows on the test thread by pumping the Windows Forms message loop instead of
 * running Application.Run. The pump helper lets timers and background-work callbacks run until a
 * condition holds. The click helper polls with a timer for a dialog, clicks one of its buttons and
 * records where the dialog stood, so a blocking show call can return its answer. Tests that set
 * LauncherProgram.appContext.MainForm reset it in finally, because that setting is shared by every
 * test.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyleDor.DorbeRio;
using CyleDor.DorbeRio.Controls;
using CyleDor.DorbeRio.Forms;
using CyleDor.MJCommons.MJLogView;
using LauncherStartup;
using Xunit;

namespace fendetor.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Pumps the message loop until done says so, or ten seconds pass.
        /// </summary>
        internal static void pump(Func<bool> done)
        {
            // pump gives up after ten seconds without failing, so each caller asserts its own
            // condition afterwards. The short sleep keeps the loop from spinning at full speed.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                // Timer ticks and the progress and completion callbacks posted to this thread only
                // run while messages are being processed.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Clicks the named button of the first open form of type T, once it is shown, and hands
        /// back where that form stood.
        /// </summary>
        internal static Func<Point?> clickWhenShown<T>(string button) where T : Form
        {
            Point? shownAt = null;
            // The timer must be started before the show call, because that call returns the answer
            // only after a button is clicked. Its ticks still arrive through the loop the dialog
            // runs while it is open.
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                // Ticks before the form exists or becomes visible do nothing. Stopping the timer
                // next makes sure only one click is sent.
                if (form == null || !form.Visible) return;
                timer.Stop();
                // The location is read before the click, because the click may close the form.
                shownAt = form.Location;
                // Only direct children are searched, and the indexer throws inside the tick if no
                // control has that name.
                Control target = form.Controls.Find(button, false)[0];
                // OnMouseClick is protected, so reflection is used to raise MouseClick as a left
                // click at (1,1).
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            };
            timer.Start();
            // The returned function gives null until a tick has found and clicked the form.
            return () => shownAt;
        }

        private static void assertCentred(Form parent, Rectangle box)
        {
            Point centre = new Point(parent.Left + parent.Width / 2, parent.Top + parent.Height / 2);
            // A tolerance of one pixel absorbs integer halving. For example, a box 367 wide has a
            // half-width of 183, so its left edge may sit at the centre minus 183 or minus 184.
            Assert.InRange(box.Left + box.Width / 2 - centre.X, -1, 1);
            Assert.InRange(box.Top + box.Height / 2 - centre.Y, -1, 1);
        }

        [Fact]
        public void BoxesOpenOverTheMainWindowAndGiveTheAnswerClicked()
        {
            CyleDor.MesssagingBox.init();
            // Centred on the screen, as CyvaNiaForm places the launcher's window.
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            using (var main = new Form() { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(screen.Width / 2 - 350, screen.Height / 2 - 250, 700, 500) })
            {
                main.Show();
                // The boxes are expected to position themselves over the form that MainForm holds.
                LauncherProgram.appContext.MainForm = main;
                try
                {
                    var yesAt = clickWhenShown<MJLQuestionBox>("mbbYes");
                    Assert.True(MJLQuestionBox.show("계속할까요?"));
                    // The box rectangle combines the location recorded by the helper with the size
                    // this test expects for a question box.
                    assertCentred(main, new Rectangle(yesAt().Value, new Size(367, 151)));

                    clickWhenShown<MJLQuestionBox>("mmbNo");
                    Assert.False(MJLQuestionBox.show("계속할까요?"));

                    var okAt = clickWhenShown<MJLMessageBox>("mbbOk");
                    MJLMessageBox.show("알림");
                    assertCentred(main, new Rectangle(okAt().Value, new Size(288, 90)));
                }
                finally
                {
                    LauncherProgram.appContext.MainForm = null;
                }
            }
        }

        private class ProgressWindow : CyvaNiaProgressForm
        {
            /// <summary>
            /// Images are set so the inherited window has something to draw and the bar widths can
            /// be scaled to a known width. The ticks are protected, so the properties below expose
            /// them.
            /// </summary>
            public ProgressWindow()
            {
                mbcNowTick.BackgroundImage = new Bitmap(418, 15);
                BackgroundImage = new Bitmap(500, 200, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }

            public DorbeRioTick Now { get { return mbcNowTick; } }
            public DorbeRioTick Total { get { return mbcTotalTick; } }
        }

        [Fact]
        public void ProgressSetsTheBarsOnTheImageScale()
        {
            using (var window = new ProgressWindow())
            {
                window.Show();
                bool completed = false;
                var worker = new BackgroundWorker();
                worker.DoWork += (s, e) =>
                {
                    worker.ReportProgress(33, PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
                    worker.ReportProgress(50, PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
                    // A user state that is not a PROGRESS_SEPARATE value is expected to leave both
                    // bars unchanged.
                    worker.ReportProgress(90, "not a bar");
                    // The result delegate is expected to be called when the work completes, which
                    // ends the pump below.
                    e.Result = new onProgressCompleted(o => completed = true);
                };
                // The worker is never started here, so the test relies on doProgress to run it.
                window.doProgress(worker);
                pump(() => completed);

                Assert.True(completed);
                // Both widths match the reported percentage of 418: 33% of 418 is 137.94, expected
                // as 138, and 50% of 418 is 209.
                Assert.Equal(138, window.Now.Width);
                Assert.Equal(209, window.Total.Width);

                // A work that throws leaves the window to its later completion handlers.
                var failing = new BackgroundWorker();
                failing.DoWork += (s, e) => { throw new System.IO.IOException("disk full"); };
                bool handled = false;
                window.doProgress(failing);
                // This handler is attached after doProgress. Completion is delivered through the
                // message loop, so it cannot arrive before pump runs.
                failing.RunWorkerCompleted += (s, e) => handled = e.Error != null;
                pump(() => handled);
                Assert.True(handled);
            }
        }

        [Fact]
        public void LabelDrawsWithTheFontGivenBackToIt()
        {
            using (var label = new DorbeRioLabel() { Size = new Size(100, 20) })
            {
                // Giving the label back its own font must not stop it from drawing.
                label.LabelFont = label.LabelFont;
                label.LabelMessage = "알림";
                Assert.NotNull(label.getCurrentImage());
            }
        }

        private class FadeWindow : CyvaNiaFadeForm
        {
            public FadeWindow()
            {
                BackgroundImage = new Bitmap(300, 200, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }

            public void fadeInBy(int step)
            {
                // A step of 7 does not divide 255: 36 steps reach 252. The test therefore checks
                // that the fade still finishes exactly at 255.
                fadeWindow(new CyvaNiaFadeArgs() { startOpacity = 0, endOpacity = 255, transValue = step, handler = onFadeInCompleted });
            }
        }

        [Fact]
        public void FadeInEndsAtFullOpacity()
        {
            using (var window = new FadeWindow())
            {
                window.Show();
                window.fadeInBy(7);
                // The fade continues after this call returns and needs the message pump to
                // advance.
                Assert.True(window.IsFading);
                pump(() => !window.IsFading);

                Assert.False(window.IsFading);
                Assert.Equal(255, window.CurrentOpacity);
            }
        }

        [Fact]
        public void SwappedWindowBecomesTheMainOne()
        {
            var old = new Form();
            var replacement = new Form();
            old.Show();
            LauncherProgram.appContext.MainForm = old;
            try
            {
                // swapForm is expected to make the replacement the main form, show it and dispose
                // the old one.
                CyleDor.Communicator.swapForm(old, replacement);

                Assert.Same(replacement, LauncherProgram.appContext.MainForm);
                Assert.True(old.IsDisposed);
                Assert.True(replacement.Visible);
            }
            finally
            {
                LauncherProgram.appContext.MainForm = null;
                // The replacement is shown, so it is disposed here; the old form is already
                // disposed by the swap.
                replacement.Dispose();
            }
        }
    }
}

/*
 * Tests for radio-button groups, the custom message box and the waiting window, each run on real
 * Windows Forms controls. Group builds side-by-side buttons in one form and one group, and the
 * tests check that selection moves to the clicked or activated button, that Click handlers run
 * before Selected changes, and that a button selected before it gets its images shows the right
 * band. The message box test runs its own Application loop, with a polling timer that clicks OK
 * and a watchdog that closes the box. The waiting-window test pumps events through PumpUntil while
 * it scans the open forms.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.Controls.UserControls.ZWaiting;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class ButtonAndDialogTests
    {
        public ButtonAndDialogTests()
        {
            TestEnvironment.Init();
        }

        /// <summary>
        /// Places count buttons 100 pixels apart (x = 0, 100, 200 for three), adds each to the form
        /// and then to a new group, and returns them in group order.
        /// </summary>
        private static JCustomRadioButton[] Group(Form form, int count)
        {
            // A fresh group per call, so buttons of different tests never share a selection.
            JCustomRadioButton.JRadioButtonGroup group = new JCustomRadioButton.JRadioButtonGroup();
            JCustomRadioButton[] buttons = new JCustomRadioButton[count];
            for (int i = 0; i < count; i++)
            {
                buttons[i] = new JCustomRadioButton();
                buttons[i].Location = new Point(i * 100, 0);
                form.Controls.Add(buttons[i]);
                group.Add(buttons[i]);
            }
            return buttons;
        }

        [Fact]
        public void OneButtonOfAGroupStaysSelected()
        {
            using (Form form = new Form())
            {
                JCustomRadioButton[] tabs = Group(form, 3);
                form.Show();
                // Both Selected and ActivateButton are set so that tab 0 is the one selected
                // before the first click.
                tabs[0].Selected = true;
                tabs[0].ActivateButton();

                // The click alone must move the selection: tab 0 is cleared and only tab 1 is left
                // selected.
                tabs[1].PerformClick();
                Assert.Equal(new[] { false, true, false }, tabs.Select(t => t.Selected));

                // ActivateButton without a click moves the selection the same way.
                tabs[2].ActivateButton();
                Assert.Equal(new[] { false, false, true }, tabs.Select(t => t.Selected));
            }
        }

        [Fact]
        public void ClickHandlersSeeTheButtonStillUnselected()
        {
            // Header's tab handler returns early when the clicked tab is already selected.
            using (Form form = new Form())
            {
                JCustomRadioButton[] tabs = Group(form, 2);
                form.Show();
                tabs[0].ActivateButton();
                bool? selectedInHandler = null;
                // Records Selected at the moment the Click event fires, before the button's own
                // selection step could change it.
                tabs[1].Click += delegate { selectedInHandler = tabs[1].Selected; };

                tabs[1].PerformClick();

                // False inside the handler and true afterwards: the button becomes selected only
                // after the Click handlers have run.
                Assert.False(selectedInHandler);
                Assert.True(tabs[1].Selected);
            }
        }

        [Fact]
        public void SelectedTabShowsItsSelectedBandOnceSkinned()
        {
            // Header selects the home tab before its skin is loaded.
            Bitmap strip = new Bitmap(10, 30);
            using (Graphics g = Graphics.FromImage(strip))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
                g.FillRectangle(Brushes.Lime, 0, 10, 10, 10);
                g.FillRectangle(Brushes.Blue, 0, 20, 10, 10);
            }
            // Selected is set before any images exist. The strip passed next is 30 pixels high in
            // three 10-pixel bands: red, lime and blue.
            JCustomRadioButton tab = new JCustomRadioButton();
            tab.Selected = true;

            tab.InitializeBackgroundImages(strip);

            // The selected tab must show the bottom (blue) band, not the red band that the pixel
            // at (5,5) would hold if the strip were drawn unchanged.
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)tab.BackgroundImage).GetPixel(5, 5).ToArgb());
        }

        /// <summary>
        /// Clicks a button as the mouse would: the box's buttons are not selectable, so PerformClick
        /// does nothing on them.
        /// </summary>
        private class Clicker : Control
        {
            public void ClickOn(Control control)
            {
                // InvokeOnClick is protected on Control, so this subclass exposes it. It raises
                // Click on the target directly, without needing focus or selectability.
                InvokeOnClick(control, EventArgs.Empty);
            }
        }

        [Fact]
        public void MessageBoxOpensAndClosesWithItsOkButton()
        {
            Form owner = new Form();
            DialogResult result = DialogResult.None;
            bool shown = false;
            string text = null;
            // ShowDialog blocks the code that opens the box, so this UI-thread timer polls every
            // 200 ms from inside the modal loop until the box is visible.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                if (JCustomMessageBox.jCustomMessageBox.Visible)
                {
                    timer.Stop();
                    shown = true;
                    // The text is read before the click, while the box still holds it.
                    text = JCustomMessageBox.jCustomMessageBox.messageText;
                    new Clicker().ClickOn(JCustomMessageBox.jCustomMessageBox.Controls["jcstbtnOK"]);
                }
            };
            // Fails the test instead of hanging it if the button does not close the box.
            Timer watchdog = new Timer { Interval = 15000 };
            watchdog.Tick += delegate
            {
                watchdog.Stop();
                JCustomMessageBox.jCustomMessageBox.Close();
            };
            owner.Shown += delegate
            {
                watchdog.Start();
                // BeginInvoke puts ShowDialog after the Shown handler returns, so the owner is
                // fully shown when the modal box opens on top of it.
                owner.BeginInvoke(new MethodInvoker(delegate
                {
                    JCustomMessageBox.OwnForm = owner;
                    timer.Start();
                    // As the installer downloader (017) tells of a failed download.
                    result = JCustomMessageBox.ShowDialog("升级过程中出现错误！请\n\n\n新版学习管家。", "http://127.0.0.1:1/installer/LMSetup.exe");
                    // Closing the owner ends Application.Run once ShowDialog has returned.
                    owner.Close();
                }));
            };

            Application.Run(owner);
            timer.Dispose();
            watchdog.Dispose();

            Assert.True(shown);
            // The run of three line breaks in the message becomes a single line holding the second
            // argument, with one break on each side.
            Assert.Equal("升级过程中出现错误！请\nhttp://127.0.0.1:1/installer/LMSetup.exe\n新版学习管家。", text);
            Assert.Equal(DialogResult.OK, result);
            // The box is a static instance that stays around, so the check is that it is hidden,
            // not disposed.
            Assert.False(JCustomMessageBox.jCustomMessageBox.Visible);
        }

        private static Waiting OpenWaiting()
        {
            // The window lives on a thread of its own; Mono adds and removes open forms under this lock.
            lock (Application.OpenForms)
            {
                return Application.OpenForms.OfType<Waiting>().FirstOrDefault(w => w.Visible);
            }
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            // Waits at most 10 seconds, pumping messages every 50 ms. The final call decides the
            // result, so a condition that turns true at the deadline still passes.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void WaitingWindowOpensAndCloses()
        {
            using (Form owner = new Form())
            {
                owner.Show();
                Application.DoEvents();

                WaitingHelper.Start("正在删除", owner);
                // The ?. and ?? "" keep the check false, rather than throwing, while no waiting
                // window is open yet.
                Assert.True(PumpUntil(() => (OpenWaiting()?.lbWaiting.Text ?? "").StartsWith("正在删除")));
                // It belongs to its owner's thread: under Mono a window of a second thread races the
                // first thread's message loop.
                Assert.False(OpenWaiting().InvokeRequired);

                // Ended and started again at once, as two deletes in a row: the first window closes.
                Waiting first = OpenWaiting();
                WaitingHelper.End();
                WaitingHelper.Start("正在删除", owner);
                // first was captured before End. The old instance must be hidden and a visible one
                // found, so the restart produced a window of its own.
                Assert.True(PumpUntil(() => !first.Visible && OpenWaiting() != null));

                WaitingHelper.End();
                // After the last End, no visible waiting window may remain.
                Assert.True(PumpUntil(() => OpenWaiting() == null));
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.LMMainForm;
using GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            TestEnvironment.Init();
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The main form as Program.Main builds it, shown; the status bar's resize threads (500 ms)
        /// have run when it returns.
        /// </summary>
        private static MainForm mainForm;

        private static MainForm ShowMainForm()
        {
            // One main form per process, built once the program's data is loaded (as Program.Main
            // does after StartupInterface.InitializeSystem): its views subscribe static events.
            if (mainForm == null)
            {
                ManagerTests.LoadData();
                mainForm = new MainForm();
            }
            mainForm.Show();
            Pump(1000);
            return mainForm;
        }

        private static void CloseMainForm(MainForm mainForm)
        {
            mainForm.Hide();
        }

        /// <summary>
        /// Clicks a control as the mouse would (the header's buttons are not selectable).
        /// </summary>
        private class Clicker : Control
        {
            public void ClickOn(Control control)
            {
                InvokeOnClick(control, EventArgs.Empty);
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static bool SamePixel(Image shown, string skinName)
        {
            return ((Bitmap)shown).GetPixel(0, 0) == ((Bitmap)SkinResourcesManager.GetImage(skinName)).GetPixel(0, 0);
        }

        [Fact]
        public void MainFormShowsHeaderStatusBarAndFloatingWindow()
        {
            MainForm mainForm = ShowMainForm();
            try
            {
                Header header = mainForm.Controls.OfType<Header>().Single();
                CustomStatusBar statusBar = mainForm.Controls.OfType<CustomStatusBar>().Single();
                Assert.Equal(DockStyle.Top, header.Dock);
                Assert.Equal(DockStyle.Bottom, statusBar.Dock);
                Assert.Same(statusBar, CustomStatusBar.StatusBar);
                Assert.True(FloatingForm.FloatingWindow.Visible);
                // InitializeMainForm ran on the form: it bounds the window by the screen.
                Assert.NotEqual(Size.Empty, mainForm.MaximumSize);

                // OwnForm is the message box's owner.
                Form owner = null;
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    if (JCustomMessageBox.jCustomMessageBox.Visible)
                    {
                        timer.Stop();
                        owner = JCustomMessageBox.jCustomMessageBox.Owner;
                        JCustomMessageBox.jCustomMessageBox.Close();
                    }
                };
                timer.Start();
                JCustomMessageBox.ShowDialog("主界面", MessageBoxIcon.Information);
                timer.Dispose();
                Assert.Same(mainForm, owner);
            }
            finally
            {
                CloseMainForm(mainForm);
            }
        }

        [Fact]
        public void StatusBarShowsUsbCopyAndSpeed()
        {
            MainForm mainForm = ShowMainForm();
            try
            {
                CustomStatusBar statusBar = CustomStatusBar.StatusBar;
                CustomStatusBar.StatusBar.SetUsbImage(true);
                CustomStatusBar.StatusBar.SetCopyingImage(false);
                CustomStatusBar.StatusBar.SetCopyingImage(true);
                CustomStatusBar.StatusBar.SetTotalDownloadSpeed(2048);

                Assert.True(SamePixel(Find<PictureBox>(statusBar, "pctUsb").Image, "CustomStatusBar_Usb_yes"));
                Assert.True(SamePixel(Find<PictureBox>(statusBar, "pctCopying").Image, "CustomStatusBar_copy_yes"));
                Assert.True(SamePixel(Find<PictureBox>(statusBar, "pctDownloading").Image, "CustomStatusBar_Download_yes"));
                Assert.Equal("2.00K/S", Find<Label>(statusBar, "lblTotalDownloadSpeed").Text);

                // -1: the downloads have finished.
                CustomStatusBar.StatusBar.SetTotalDownloadSpeed(-1);
                CustomStatusBar.StatusBar.SetUsbImage(false);
                Assert.Equal("", Find<Label>(statusBar, "lblTotalDownloadSpeed").Text);
                Assert.True(SamePixel(Find<PictureBox>(statusBar, "pctDownloading").Image, "CustomStatusBar_Download_no"));
                Assert.True(SamePixel(Find<PictureBox>(statusBar, "pctUsb").Image, "CustomStatusBar_Usb_no"));
            }
            finally
            {
                CloseMainForm(mainForm);
            }
        }

        private static void RightClick(Form form)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 40, 10, 0) });
        }

        /// <summary>
        /// Needs 010's FloatingForm.
        /// </summary>
        [Fact]
        public void FloatingMenuHidesAndShowsTheMainWindow()
        {
            MainForm mainForm = ShowMainForm();
            FloatingForm floating = FloatingForm.FloatingWindow;
            try
            {
                RightClick(floating);
                floating.jcmnuFloating.Items[0].PerformClick();
                floating.jcmnuFloating.Close();
                Pump(300);
                Assert.False(mainForm.Visible);

                RightClick(floating);
                Assert.Equal("显示主界面", floating.jcmnuFloating.Items[0].Text);
                floating.jcmnuFloating.Items[0].PerformClick();
                floating.jcmnuFloating.Close();
                Pump(300);
                Assert.True(mainForm.Visible);
            }
            finally
            {
                CloseMainForm(mainForm);
            }
        }
    }
}

/*
 * Shows an animated waiting window from a background thread while the caller keeps working. The
 * window can be hosted in three ways: pumped by the new thread itself, shown with a control's form
 * as owner, or built on a given owner form's thread and centred over it. All three share the
 * static flag, thread, text and owner fields. Each pass of the loop resets the label and then adds
 * three dots. End only clears the flag, and the thread closes the window itself when it leaves the
 * loop.
 */
using System.Windows.Forms;

using System.Threading;
using System.Drawing;

namespace GARSAVO.LM.Controls.UserControls.ZWaiting
{
    /// <summary>
    /// Shows one waiting window at a time on its own thread; waitingShow is both the busy guard and
    /// the stop signal, and a window whose thread is no longer waitingThread stops too.
    /// </summary>
    public static class WaitingHelper
    {
        /// <summary>
        /// End writes this on the caller's thread and the window thread polls it; volatile makes
        /// each poll see the latest write without a lock.
        /// </summary>
        private static volatile bool waitingShow = false;
        private static Thread waitingThread = null;
        /// <summary>
        /// Each Start overload that takes text overwrites this, so a later Start() shows the text
        /// used last.
        /// </summary>
        private static string waitingText = @"请等待";
        private static Control controlOwner;
        /// <summary>
        /// Milliseconds that the owner-form thread waits after its loop before closing the window.
        /// End() sets it to 10 and End(int) sets the given time.
        /// </summary>
        private static int sleepTime = 10;

        private delegate void CustomAction();

        public static void Start()
        {
            Start(waitingText);
        }

        public static void Start(string text)
        {
            // While a window is running, further calls return at once without changing the text.
            if (waitingShow)   //防止重复调用
                return;

            waitingShow = true;
            waitingText = text;
            waitingThread = new Thread(new ThreadStart(
                delegate
                {
                    if (waitingShow)
                    {
                        try
                        {
                            Waiting waiting = new Waiting();
                            waiting.TopMost = true;
                            waiting.Show();
                            // One pass takes about 400 ms and shows the text, then the text with
                            // one, two and three dots. Because the flag is checked only here, End
                            // takes effect within one pass.
                            while (waitingShow && waitingThread == Thread.CurrentThread)
                            {
                                Thread.Sleep(100);
                                waiting.lbWaiting.Text = waitingText;

                                // The window belongs to this thread, which runs no message loop of
                                // its own, so DoEvents after each change lets it repaint.
                                Application.DoEvents();
                                for (int i = 0; i < 3; i++)
                                {
                                    Thread.Sleep(100);
                                    waiting.lbWaiting.Text += ".";
                                    Application.DoEvents();
                                }
                            }
                            waiting.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            ));

            // As a background thread it does not keep the process alive if End is never called.
            waitingThread.IsBackground = true;
            waitingThread.Start();
        }

        public static void Start(Control control)
        {
            Start(control, waitingText);
        }

        public static void Start(Control control, string text)
        {
            if (waitingShow)
                return;

            if (control == null)
            {
                Start();
                return;
            }

            waitingShow = true;
            waitingText = text;
            // The field lets the thread's delegates reach the control; a later call replaces it.
            controlOwner = control;
            waitingThread = new Thread(new ThreadStart(
                delegate
                {
                    try
                    {
                        Waiting waiting = new Waiting();
                        // The window is shown on the owner form's UI thread and this thread only
                        // drives it, so the owner's thread is not held while it shows.
                        controlOwner.FindForm().Invoke(new CustomAction(
                            delegate
                            {
                                if (waitingShow)
                                {
                                    waiting.Show(controlOwner);
                                }
                            }
                        ));
                        while (waitingShow && waitingThread == Thread.CurrentThread)
                        {
                            Thread.Sleep(100);
                            // Each change is sent with Invoke to the thread that owns the window,
                            // and this thread blocks until it has run.
                            waiting.Invoke(new CustomAction(delegate { waiting.lbWaiting.Text = waitingText; }));
                            for (int i = 0; i < 3; i++)
                            {
                                Thread.Sleep(100);
                                waiting.Invoke(new CustomAction(delegate { waiting.lbWaiting.Text += "."; }));
                            }
                        }
                        waiting.Invoke(new CustomAction(waiting.Close));
                    }
                    catch
                    {
                    }
                }
            ));

            waitingThread.IsBackground = true;
            waitingThread.Start();
        }

        /// <summary>
        /// Setting sleepTime before clearing the flag lets the owner-form thread read the new delay
        /// once it leaves its loop.
        /// </summary>
        public static void End()
        {
            sleepTime = 10;
            if (waitingShow)
                waitingShow = false;

        }

        public static void End(int time)
        {
            sleepTime = time;
            if (waitingShow)
                waitingShow = false;
           
        }

        /// <summary>
        /// 启动等待界面
        /// </summary>
        /// <param name="text">显示文字</param>
        /// <param name="ownerform">父窗体</param>
        public static void Start(string text, Form ownerform)
        {
            if (waitingShow || ownerform == null)   //防止重复调用
                return;

            waitingShow = true;
            waitingText = text;
            // Centres a 170 by 70 box over the owner in screen coordinates: an 800 by 600 owner at
            // (100, 50) gives (415, 315). The position is taken only once, so moving the owner
            // later leaves the window where it was.
            Point location = new Point(ownerform.Location.X + (ownerform.Width - 170) / 2, ownerform.Location.Y + (ownerform.Height - 70) / 2);
            waitingThread = new Thread(new ThreadStart(
                delegate
                {
                    if (waitingShow)
                    {
                        try
                        {
                            // The window belongs to the owner form's thread and this thread only
                            // drives it (Mono's Windows Forms serves the windows of one thread only).
                            Waiting waiting = null;
                            // Invoke blocks until the window has been created and shown, so
                            // waiting is set before the loop below uses it.
                            ownerform.Invoke(new CustomAction(delegate
                            {
                                waiting = new Waiting();
                                waiting.TopMost = true;
                                waiting.Show();
                                waiting.Location = location;
                            }));
                            while (waitingShow && waitingThread == Thread.CurrentThread)
                            {
                                Thread.Sleep(100);
                                waiting.Invoke(new CustomAction(delegate { waiting.lbWaiting.Text = waitingText; }));
                                for (int i = 0; i < 3; i++)
                                {
                                    Thread.Sleep(100);
                                    waiting.Invoke(new CustomAction(delegate { waiting.lbWaiting.Text += "."; }));
                                }
                            }
                            // The last dots stay visible for sleepTime milliseconds after End
                            // before the window closes.
                            Thread.Sleep(sleepTime);
                            waiting.Invoke(new CustomAction(waiting.Close));
                        }
                        catch
                        {
                        }
                    }
                }
            ));
            waitingThread.IsBackground = true;
            waitingThread.Start();
        }
    }
}

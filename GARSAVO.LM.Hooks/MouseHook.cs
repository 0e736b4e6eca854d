// Follows the pointer the way a global low-level mouse hook would, by polling the pointer position
// (Control.MousePosition) on a Windows Forms timer, so that it works on every platform.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Hooks
{
    /// <summary>
    /// Reports the pointer's screen position and its moves, also outside the program's windows.
    /// Several controls install and uninstall it independently, so installs are counted: it runs
    /// while at least one install has not been undone. Install on a thread with a message loop
    /// (a UI event handler); MouseMove is raised on that thread.
    /// </summary>
    public static class MouseHook
    {
        /// <summary>Milliseconds between two readings of the pointer position.</summary>
        private const int PollInterval = 50;

        private static Timer pollTimer;
        private static int installCount;
        private static Point mouseLocation;
        /// <summary>Whether MouseMove has been raised since the last start.</summary>
        private static bool reported;

        /// <summary>
        /// Raised with the new position (screen coordinates) each time the pointer has moved, and
        /// once on the first reading after an install.
        /// </summary>
        public static event MouseEventHandler MouseMove;

        /// <summary>The pointer's screen position at the last reading.</summary>
        public static Point MouseLocation
        {
            get { return mouseLocation; }
        }

        public static void InstallMouseHookProc()
        {
            if (pollTimer == null)
            {
                pollTimer = new Timer();
                pollTimer.Interval = PollInterval;
                pollTimer.Tick += new EventHandler(pollTimer_Tick);
            }
            installCount++;
            if (installCount == 1)
            {
                mouseLocation = Control.MousePosition;
                pollTimer.Start();
                // The first tick reports the position even if the pointer has not moved.
                reported = false;
            }
        }

        public static void UninstallMouseHookProc()
        {
            if (installCount == 0)
            {
                return;
            }
            installCount--;
            if (installCount == 0)
            {
                pollTimer.Stop();
            }
        }

        private static void pollTimer_Tick(object sender, EventArgs e)
        {
            Point location = Control.MousePosition;
            if (reported && location == mouseLocation)
            {
                return;
            }
            reported = true;
            mouseLocation = location;
            MouseEventHandler handler = MouseMove;
            if (handler != null)
            {
                handler(null, new MouseEventArgs(Control.MouseButtons, 0, location.X, location.Y, 0));
            }
        }
    }
}

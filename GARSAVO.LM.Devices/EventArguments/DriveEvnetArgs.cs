/*
 * Event data that carries a single Drive, set once in the constructor and read-only afterwards.
 */
using System;

namespace GARSAVO.LM.Devices.EventArguments
{
    /// <summary>
    /// 卷（盘符）事件参数
    /// </summary>
    public class DriveEvnetArgs : EventArgs
    {
        private readonly Drive drive;

        public DriveEvnetArgs(Drive drive)
        {
            this.drive = drive;
        }

        public Drive Drive
        {
            get { return drive; }
        }
    }
}

/*
 * Holds the locally recorded state of one updatable file: its path, version, two mark strings,
 * size and four flags. Every field has a public getter and setter with no checks, so any value,
 * null strings included, is accepted. The string fields start as empty strings, the size as 0 and
 * the flags as false.
 */
namespace GARSAVO.LM.AutoUpdater.Common
{
    public class LocalFile
    {
        private string path = "";
        /// <summary>
        /// Filled from the constructor's ver parameter and exposed as LastVer.
        /// </summary>
        private string lastver = "";
        private string mark = "";
        private string previousMark = "";
        private long size;
        private bool isDepress;
        private bool isAutoRun;
        private bool isUpdateCompleted;
        private bool isNeedUpdate;

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public string LastVer
        {
            get
            {
                return lastver;
            }
            set
            {
                lastver = value;
            }
        }

        public string Mark
        {
            get
            {
                return mark;
            }
            set
            {
                mark = value;
            }
        }
        public string PreviousMark
        {
            get
            {
                return previousMark;
            }
            set
            {
                previousMark = value;
            }
        }

        public long Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public bool IsDepress
        {
            get
            {
                return isDepress;
            }
            set
            {
                isDepress = value;
            }
        }

        public bool IsAutoRun
        {
            get
            {
                return isAutoRun;
            }
            set
            {
                isAutoRun = value;
            }
        }

        public bool IsUpdateCompleted
        {
            get
            {
                return isUpdateCompleted;
            }
            set
            {
                isUpdateCompleted = value;
            }
        }

        public bool IsNeedUpdate
        {
            get
            {
                return isNeedUpdate;
            }
            set
            {
                isNeedUpdate = value;
            }
        }

        /// <summary>
        /// Takes its nine values in the same order that DownloadProgress passes them to Config.Save
        /// after each download: path, version, mark, previous mark, size, the two file flags, then
        /// the completed and needs-update flags.
        /// </summary>
        public LocalFile(string path, string ver, string mark,string previousMark, long size, bool isDepress,bool isAutoRun,  bool isUpdateCompleted,bool isNeedUpdate)
        {
            this.path = path;
            lastver = ver;
            this.mark = mark;
            this.previousMark = previousMark;
            this.size = size;
            this.isDepress = isDepress;
            this.isAutoRun = isAutoRun;
            this.isUpdateCompleted = isUpdateCompleted;
            this.isNeedUpdate = isNeedUpdate;
        }

        /// <summary>
        /// Leaves every field at its initial value so the object can be filled through the
        /// properties afterwards.
        /// </summary>
        public LocalFile()
        { }
    }
}

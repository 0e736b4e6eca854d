/*
 * Wraps one copy job from a source path to a destination. The constructor only stores the id, both
 * paths and a CopyResourceType, and Start picks a CopyFile, CopyDirectory or CopyAllFiles copier
 * for that type. Start hooks the copier's state and progress events and re-raises them from this
 * object, so subscribers get this CopyResource as sender. Cancel forwards to the copier that Start
 * created, so Start must have run first.
 */
using System;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Copies.EventArguments;

namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    /// <summary>
    /// 需要拷贝的资源类
    /// </summary>
    public class CopyResource
    {
        #region 构造方法
        /// <summary>
        /// 拷贝资源构造方法
        /// </summary>
        /// <param name="id">资源唯一标示符</param>
        /// <param name="sourceResourcePath">源资源路径</param>
        /// <param name="destResourcePath">目标资源路径</param>
        /// <param name="copyResourceType">拷贝资源类型</param>
        public CopyResource(long id, string sourceResourcePath, string destResourcePath, CopyResourceType copyResourceType)
        {
            this.id = id;
            this.sourceResourcePath = sourceResourcePath;
            this.destResourcePath = destResourcePath;
            this.copyResourceType = copyResourceType;
        } 
        #endregion

        #region 读写属性
        /// <summary>
        /// Set once in the constructor; there is no setter, so the id, both paths and the type stay
        /// fixed for the object's life.
        /// </summary>
        private long id;
        /// <summary>
        /// 资源ID
        /// </summary>
        public long ID
        {
            get
            {
                return id;
            }
        }
        private string sourceResourcePath = string.Empty;
        /// <summary>
        /// 拷贝资源源路径
        /// </summary>
        public string SourceResourcePath
        {
            get
            {
                return sourceResourcePath;
            }
        }
        private string destResourcePath = string.Empty;
        /// <summary>
        /// 拷贝资源目标路径
        /// </summary>
        public string DestResourcePath
        {
            get
            {
                return destResourcePath;
            }
        }
        private CopyResourceType copyResourceType;
        /// <summary>
        /// 拷贝资源类型
        /// </summary>
        public CopyResourceType CopyResourceType
        {
            get
            {
                return copyResourceType;
            }
        }
        /// <summary>
        /// Null until Start sets it; each Start makes a new copier and replaces this reference,
        /// while the earlier copier keeps its handlers attached.
        /// </summary>
        private ICopy currentCopy;
        /// <summary>
        /// 当前拷贝的Copy对象
        /// </summary>
        public ICopy CurrentCopy
        {
            get
            {
                return currentCopy;
            }
        }
        /// <summary>
        /// 拷贝状态更改事件
        /// </summary>
        public event EventHandler<CopyStateEvnetArgs> CopyStateChanged;

        protected virtual void OnCopyStateChanged(CopyStateEvnetArgs e)
        {
            if (CopyStateChanged != null)
            {
                CopyStateChanged(this, e);
            }
        }
        /// <summary>
        /// 拷贝进度更改事件
        /// </summary>
        public event EventHandler<CopyProgressEventArgs> CopyProgressChanged;

        protected virtual void OnCopyProgressChanged(CopyProgressEventArgs e)
        {
            if (CopyProgressChanged != null)
            {
                CopyProgressChanged(this, e);
            }
        } 
        #endregion

        #region 方法
        /// <summary>
        /// 启动拷贝
        /// </summary>
        public void Start()
        {
            // Only the three listed types create a copier; any other value leaves CurrentCopy as
            // it was and starts nothing.
            switch (copyResourceType)
            {
                case CopyResourceType.File:
                    {
                        this.currentCopy = new CopyFile(sourceResourcePath, destResourcePath);
                        this.currentCopy.CopyProgressChanged += new EventHandler<CopyProgressEventArgs>(currentCopy_CopyProgressChanged);
                        this.currentCopy.CopyStateChanged += new EventHandler<CopyStateEvnetArgs>(currentCopy_CopyStateChanged);
                        this.currentCopy.Start(true); //直接覆盖
                        break;
                    }
                case CopyResourceType.Directory:
                    {
                        this.currentCopy = new CopyDirectory(sourceResourcePath, destResourcePath);
                        this.currentCopy.CopyProgressChanged += new EventHandler<CopyProgressEventArgs>(currentCopy_CopyProgressChanged);
                        this.currentCopy.CopyStateChanged += new EventHandler<CopyStateEvnetArgs>(currentCopy_CopyStateChanged);
                        this.currentCopy.Start(false);
                        break;
                    }
                case CopyResourceType.AllFiles:
                    {
                        this.currentCopy = new CopyAllFiles(sourceResourcePath, destResourcePath);
                        this.currentCopy.CopyProgressChanged += new EventHandler<CopyProgressEventArgs>(currentCopy_CopyProgressChanged);
                        this.currentCopy.CopyStateChanged += new EventHandler<CopyStateEvnetArgs>(currentCopy_CopyStateChanged);
                        this.currentCopy.Start(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Event arguments pass through unchanged; only the sender becomes this object.
        /// </summary>
        void currentCopy_CopyStateChanged(object sender, CopyStateEvnetArgs e)
        {
            OnCopyStateChanged(e);
        }

        void currentCopy_CopyProgressChanged(object sender, CopyProgressEventArgs e)
        {
            OnCopyProgressChanged(e);
        }
        /// <summary>
        /// 取消拷贝
        /// </summary>
        public void Cancel()
        {
            // Requires a copier from Start; if Start never ran or matched no type, currentCopy is
            // null and this call throws.
            this.currentCopy.Cancel();
        }
        #endregion
    }
}

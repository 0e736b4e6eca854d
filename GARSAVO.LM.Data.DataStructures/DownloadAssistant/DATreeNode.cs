/*
 * A WinForms TreeNode subclass that carries the integer bookkeeping the resource-list writer needs
 * for each directory. CreateDirectoryTree fills these values while it groups catalog rows into a
 * tree, and InitializeDirectoryBlock reads them back to build the fixed-size directory records.
 * The node's Name holds the directory name ID as text, which is the key that child lookups search
 * by.
 */
using System.Windows.Forms;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant
{
    /// <summary>
    /// 下载助手目录树节点
    /// </summary>
    public class DATreeNode : TreeNode
    {
        /// <summary>
        /// 资源数
        /// </summary>
        private int resourceCount;
        /// <summary>
        /// 资源数
        /// </summary>
        public int ResourceCount
        {
            // Raised once for every found resource whose path passes through this node; the root
            // is instead assigned the total number of found resources.
            set
            {
                this.resourceCount = value;
            }
            get
            {
                return (this.resourceCount);
            }
        }
        /// <summary>
        /// 子资源开始索引
        /// </summary>
        private int resourceStartIndex;
        /// <summary>
        /// 子资源开始索引
        /// </summary>
        public int ResourceStartIndex
        {
            // Holds the running index of the resource that first created this node. Later
            // resources only raise ResourceCount, so start plus count covers exactly this node's
            // resources only when its catalog rows are adjacent.
            set
            {
                this.resourceStartIndex = value;
            }
            get
            {
                return (this.resourceStartIndex);
            }
        }
        /// <summary>
        /// 父节点索引
        /// </summary>
        private int parentIndex;
        /// <summary>
        /// 父节点索引
        /// </summary>
        public int ParentIndex
        {
            // Set to the number of siblings already present when the node is added, so it is the
            // node's own position under its parent.
            set
            {
                this.parentIndex = value;
            }
            get
            {
                return (this.parentIndex);
            }
        }
        /// <summary>
        /// 子节点类型 1文件夹 2文件
        /// </summary>
        private int subNodeType;
        /// <summary>
        /// 子节点类型 1文件夹 2文件
        /// </summary>
        public int SubNodeType
        {
            set
            {
                this.subNodeType = value;
            }
            get
            {
                return (this.subNodeType);
            }
        }
        /// <summary>
        /// 目录NameID
        /// </summary>
        private int directoryNameId;
        /// <summary>
        /// 目录NameID
        /// </summary>
        public int DirectoryNameId
        {
            // Parsed with CustomConvert.ToInt from the same trimmed ID text that is used as the
            // node's Name.
            set
            {
                this.directoryNameId = value;
            }
            get
            {
                return (this.directoryNameId);
            }
        }
        /// <summary>
        /// 年级段
        /// </summary>
        private int moduleGrade;
        /// <summary>
        /// 年级段
        /// </summary>
        public int ModuleGrade
        {
            // Holds 0, 1 or 2, taken from the catalog row's grade group when the node is created;
            // the root keeps 0.
            set
            {
                this.moduleGrade = value;
            }
            get
            {
                return (this.moduleGrade);
            }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public DATreeNode()
        {
        }
    }
}

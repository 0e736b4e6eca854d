using System.Drawing;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZGridTreeView
{
    /// <summary>
    /// 表格式的树
    /// </summary>
    public class JGridTreeView : TableLayoutPanel
    {
        /// <summary>
        /// 叶子节点的列数
        /// </summary>
        public int LeafNodeColumnCount { get; set; }

        /// <summary>
        /// 节点尺寸
        /// </summary>
        public Size TreeNodeSize { get; set; }
    }
}

using System;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable
{
    /// <summary>
    /// 资源列表：数据源经由 BindingSource 绑定
    /// </summary>
    public class JTable : DataGridView
    {
        /// <summary>
        /// 绑定源，构造时即存在
        /// </summary>
        private BindingSource bindingSource = new BindingSource();

        /// <summary>
        /// 每次设置数据源后触发
        /// </summary>
        public event EventHandler DataSourceChanged_;

        /// <summary>
        /// 绑定源
        /// </summary>
        public BindingSource BindingSource
        {
            get { return bindingSource; }
        }

        /// <summary>
        /// 数据源：交给绑定源，表格绑定在绑定源上
        /// </summary>
        public new object DataSource
        {
            get { return bindingSource.DataSource; }
            set
            {
                // Mono's grid moves its current cell to the old position after the list is replaced,
                // past the end of a shorter list: the position goes back to the first row first.
                bindingSource.Position = 0;
                bindingSource.DataSource = value;
                base.DataSource = bindingSource;
                if (DataSourceChanged_ != null)
                {
                    DataSourceChanged_(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 按下的行先被选定：Mono 在按下时先引发 CellClick，当前单元格所在的行那时还未选定，
        /// 而操作列的处理程序取的是选定的行（.NET 在 CellClick 之前已选定）
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ModifierKeys == Keys.None && e.RowIndex >= 0 && !Rows[e.RowIndex].Selected)
            {
                ClearSelection();
                Rows[e.RowIndex].Selected = true;
            }
            base.OnCellMouseDown(e);
        }

        /// <summary>
        /// 右键单击单元格时取它的快捷菜单并显示：Mono 的 DataGridView 不引发 CellContextMenuStripNeeded
        /// </summary>
        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && Type.GetType("Mono.Runtime") != null)
            {
                DataGridViewCellContextMenuStripNeededEventArgs needed = new DataGridViewCellContextMenuStripNeededEventArgs(e.ColumnIndex, e.RowIndex);
                OnCellContextMenuStripNeeded(needed);
                if (needed.ContextMenuStrip != null)
                {
                    needed.ContextMenuStrip.Show(this, PointToClient(MousePosition));
                }
            }
        }
    }
}

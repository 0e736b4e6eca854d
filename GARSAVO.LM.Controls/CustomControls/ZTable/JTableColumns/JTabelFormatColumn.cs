/*
 * Defines an abstract DataGridView column that carries text alignment flags and a format type,
 * plus one concrete column for each kind of value: plain text, data size, download speed, date and
 * teacher. Each concrete constructor sets the value type, centers text in both directions, picks
 * its format type and installs a JTableFormatCell as the cell template, which the grid clones for
 * new rows. The columns only store these settings; nothing here reads them.
 */
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns
{
    /// <summary>
    /// 格式化列基类
    /// </summary>
    public abstract class JTabelFormatColumn : DataGridViewColumn
    {
        /// <summary>
        /// The default centers text vertically only; every concrete subclass below replaces it with
        /// both horizontal and vertical centering.
        /// </summary>
        private TextFormatFlags textFormatFlags = TextFormatFlags.VerticalCenter;
        /// <summary>
        /// Holds the enum's zero value until a subclass constructor assigns its own format type.
        /// </summary>
        private JTableFormatCell.JTableTextCellFormatType formatType;

        /// <summary>
        /// 文本格式标识
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TextFormatFlags TextFormatFlags
        {
            get { return this.textFormatFlags; }
            set { this.textFormatFlags = value; }
        }
        /// <summary>
        /// 格式化类型
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public JTableFormatCell.JTableTextCellFormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; }
        }
    }

    /// <summary>
    /// 文本信息
    /// </summary>
    public class JTabelFormatColumn_Text : JTabelFormatColumn
    {
        public JTabelFormatColumn_Text()
            : base()
        {
            // The text and teacher columns hold strings, the data size column holds long, and the
            // download speed column holds double.
            this.ValueType = typeof(string);
            this.TextFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            this.FormatType = JTableCells.JTableFormatCell.JTableTextCellFormatType.Text;
            this.CellTemplate = new JTableFormatCell();
        }
    }
    /// <summary>
    /// 数据包大小
    /// </summary>
    public class JTabelFormatColumn_DataSize : JTabelFormatColumn
    {
        public JTabelFormatColumn_DataSize()
            : base()
        {
            // A long can hold byte counts beyond the int range.
            this.ValueType = typeof(long);
            this.TextFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            this.FormatType = JTableCells.JTableFormatCell.JTableTextCellFormatType.DataSize;
            this.CellTemplate = new JTableFormatCell();
        }
    }
    /// <summary>
    /// 下载速度
    /// </summary>
    public class JTabelFormatColumn_DownloadSpeed : JTabelFormatColumn
    {
        public JTabelFormatColumn_DownloadSpeed()
            : base()
        {
            // A double keeps fractional speed values.
            this.ValueType = typeof(double);
            this.TextFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            this.FormatType = JTableCells.JTableFormatCell.JTableTextCellFormatType.DownloadSpeed;
            this.CellTemplate = new JTableFormatCell();
        }
    }
    /// <summary>
    /// 日期
    /// </summary>
    public class JTabelFormatColumn_Date : JTabelFormatColumn
    {
        public JTabelFormatColumn_Date()
            : base()
        {
            // Unlike the other columns, this one sets no ValueType, so it keeps whatever the base
            // column provides.
            this.TextFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            this.FormatType = JTableCells.JTableFormatCell.JTableTextCellFormatType.Date;
            this.CellTemplate = new JTableFormatCell();
        }
    }
    /// <summary>
    /// 教师
    /// </summary>
    public class JTabelFormatColumn_Teacher : JTabelFormatColumn
    {
        public JTabelFormatColumn_Teacher()
            : base()
        {
            this.ValueType = typeof(string);
            this.TextFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            this.FormatType = JTableCells.JTableFormatCell.JTableTextCellFormatType.Teacher;
            this.CellTemplate = new JTableFormatCell();
        }
    }
}

/*
 * Shows one chapter as an optional checkbox header above a grid of its resources. The DataSource
 * setter turns the first level-1 chapter name into the header, filters that row out of the grid
 * and sizes the control to fit every row, since the grid has no scroll bars. Cell clicks go to the
 * shared LearningResourceView handler, the header checkbox selects or clears all rows, and an
 * intro link click raises ResourceClassificationListClick with the cached intro. Chapter rows,
 * whose names start with "$", are drawn as indented headings with their other cells blank.
 * IsShowHeader must be set before DataSource, and the owning table control must be set before an
 * intro click.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable
{
    /// <summary>
    /// 分类栏目行：一个章节的标题与资源表格
    /// </summary>
    [ToolboxItem(false)]
    public class ResourceClassificationListItem : UserControl
    {
        #region 变量

        /// <summary>
        /// Its Parent gives the coordinate system for the point passed with an intro click.
        /// </summary>
        private ResourceClassificationTableControl resourceClassificationTableControl;
        private int index;
        /// <summary>
        /// Read by the DataSource setter, so a later change does not refilter or resize already
        /// bound data.
        /// </summary>
        private bool isShowHeader = true;

        #endregion

        #region 属性

        /// <summary>
        /// 是否显示章节标题（只有一个章节时不显示）
        /// </summary>
        public bool IsShowHeader
        {
            set
            {
                isShowHeader = value;
                jchkChapter.Visible = value;
            }
        }

        /// <summary>
        /// 章节的资源表：章节行的名称以“$1”至“$4”开头，标明其层级
        /// </summary>
        public DataTable DataSource
        {
            set
            {
                // 显示标题时，第一级章节名作为标题，不再列在表格中
                DataRow[] chapterRows = value.Select("_NAME LIKE '$1*'");
                jchkChapter.Text = chapterRows.Length > 0 ? chapterRows[0]["_NAME"].ToString().Substring(2) : string.Empty;
                jchkChapter.Checked = false;
                // Only the designer columns appear; each is bound by its DataPropertyName.
                jtblResource.AutoGenerateColumns = false;
                jtblResource.DataSource = value;
                // "_NAME IS NULL" keeps rows without a name, which NOT LIKE alone would drop;
                // without a header the filter is cleared, so the level-1 row stays in the grid.
                jtblResource.BindingSource.Filter = isShowHeader ? "_NAME IS NULL OR _NAME NOT LIKE '$1*'" : null;
                // Example: header shown and three filtered rows gives 30 + 30 + 3 × 40 + 1 = 181
                // pixels.
                this.Height = (isShowHeader ? jchkChapter.Height : 0) + jtblResource.ColumnHeadersHeight + jtblResource.BindingSource.Count * jtblResource.RowTemplate.Height + 1;
            }
        }

        /// <summary>
        /// 所属的分类栏目集合控件
        /// </summary>
        public ResourceClassificationTableControl ResourceClassificationTableControl
        {
            set { resourceClassificationTableControl = value; }
        }

        /// <summary>
        /// 在分类栏目集合中的索引
        /// </summary>
        public int Index
        {
            set { index = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 点击简介单元格时发生
        /// </summary>
        public event EventHandler<ResourceClassificationListEventArgs> ResourceClassificationListClick;
        protected void OnResourceClassificationListClick(ResourceClassificationListEventArgs e)
        {
            if (ResourceClassificationListClick != null)
            {
                ResourceClassificationListClick(this, e);
            }
        }

        #endregion

        public ResourceClassificationListItem()
        {
            InitializeComponent();
            // Size text is vertically centred in its cell.
            clmSize.TextFormatFlags = TextFormatFlags.VerticalCenter;
        }

        #region 方法

        /// <summary>
        /// 是否为章节行
        /// </summary>
        private bool IsChapterRow(int rowIndex)
        {
            // A null name becomes "" through Convert.ToString, so that row counts as a resource
            // row.
            return Convert.ToString(jtblResource.Rows[rowIndex].Cells["clmName"].Value).StartsWith("$");
        }

        /// <summary>
        /// 选择资源表格中的操作与勾选单元格
        /// </summary>
        private void jtblResource_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column-header clicks and chapter rows are ignored; everything else goes to the
            // shared handler, which gets both the grid and the header checkbox.
            if (e.RowIndex == -1 || IsChapterRow(e.RowIndex))
            {
                return;
            }
            LearningResourceView.ResourceTableCellClick(jtblResource, jchkChapter, e);
        }

        /// <summary>
        /// 章节全选
        /// </summary>
        private void jchkChapter_Click(object sender, EventArgs e)
        {
            // Checked selects every row in this chapter's grid; unchecked clears them all.
            if (jchkChapter.Checked)
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.SelectAllRows(jtblResource);
            }
            else
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClearSelectedAllRows(jtblResource);
            }
        }

        /// <summary>
        /// 点击简介单元格
        /// </summary>
        private void jtblResource_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 5 is clmContentSummary in the designer column order (ID, check, name, date,
            // size, intro).
            if (e.RowIndex == -1 || e.ColumnIndex != 5 || IsChapterRow(e.RowIndex))
            {
                return;
            }
            // The intro comes from the cached resource found by primary key, because the link cell
            // shows only the fixed column text; a resource not in the cache raises nothing.
            DataRow row = LocalCache.ResourceCache.Rows.Find(ServiceAuxiliaryModules.Utilities.ServiceAuxiliaryUtilities.GetResourceID(jtblResource.Rows[e.RowIndex]));
            if (row == null)
            {
                return;
            }
            // GetCellDisplayRectangle with cutOverflow false gives the whole cell in grid client
            // coordinates, which is then converted to screen coordinates.
            Rectangle rectangle = jtblResource.RectangleToScreen(jtblResource.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false));
            Point point = resourceClassificationTableControl.Parent.PointToClient(rectangle.Location);
            OnResourceClassificationListClick(new ResourceClassificationListEventArgs(Convert.ToString(row["_Intro"]), point, rectangle));
        }

        /// <summary>
        /// 章节行只显示去掉层级标记、按层级缩进的名称
        /// </summary>
        private void jtblResource_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 2 is clmName. Example: "$3Lesson" is level 3, so it shows as 8 spaces
            // followed by "Lesson".
            if (e.RowIndex >= 0 && e.ColumnIndex == 2 && Convert.ToString(e.Value).StartsWith("$"))
            {
                string name = Convert.ToString(e.Value);
                e.Value = new string(' ', 4 * (CustomConvert.ToInt(name.Substring(1, 1)) - 1)) + name.Substring(2);
                // Same orange as the header checkbox text.
                e.CellStyle.ForeColor = Color.FromArgb(196, 124, 12);
                // The grid then shows the new value as it is, without further formatting.
                e.FormattingApplied = true;
            }
        }

        private void jtblResource_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // On chapter rows every cell except the name gets only its background, so checkbox,
            // link, state and operation contents are not drawn.
            if (e.RowIndex >= 0 && e.ColumnIndex != 2 && IsChapterRow(e.RowIndex))
            {
                e.PaintBackground(e.ClipBounds, false);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The empty handler keeps the grid from showing its default dialog for data errors.
        /// </summary>
        private void jtblResource_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private JCheckBox jchkChapter;
        private JTable jtblResource;
        private DataGridViewTextBoxColumn clmID;
        private JTabelCheckBoxColumn clmCheck;
        private JTableTextColumn clmName;
        private JTabelFormatColumn_Date clmUpdateTime;
        private JTabelFormatColumn_DataSize clmSize;
        private JTableContentSummaryColumn clmContentSummary;
        private JTableProgressColumn clmProgress;
        private JTableResourceStateColumn clmState;
        private JTabelFormatColumn_DownloadSpeed clmSpeed;
        private JTableOperationColumn clmOperation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// clmState and clmOperation both bind _State; clmCheck stores "1" and "0". The header
        /// docks to the top and the grid fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.jchkChapter = new JCheckBox();
            this.jtblResource = new JTable();
            this.clmID = new DataGridViewTextBoxColumn();
            this.clmCheck = new JTabelCheckBoxColumn();
            this.clmName = new JTableTextColumn();
            this.clmUpdateTime = new JTabelFormatColumn_Date();
            this.clmSize = new JTabelFormatColumn_DataSize();
            this.clmContentSummary = new JTableContentSummaryColumn();
            this.clmProgress = new JTableProgressColumn();
            this.clmState = new JTableResourceStateColumn();
            this.clmSpeed = new JTabelFormatColumn_DownloadSpeed();
            this.clmOperation = new JTableOperationColumn();
            ((System.ComponentModel.ISupportInitialize)(this.jtblResource)).BeginInit();
            this.SuspendLayout();
            // 
            // jchkChapter
            // 
            this.jchkChapter.AutoSize = false;
            this.jchkChapter.BackColor = Color.FromArgb(247, 248, 250);
            this.jchkChapter.Dock = DockStyle.Top;
            this.jchkChapter.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.jchkChapter.ForeColor = Color.FromArgb(196, 124, 12);
            this.jchkChapter.Location = new Point(0, 0);
            this.jchkChapter.Name = "jchkChapter";
            this.jchkChapter.Padding = new Padding(33, 0, 0, 0);
            this.jchkChapter.Selectable = false;
            this.jchkChapter.Size = new Size(774, 30);
            this.jchkChapter.TabIndex = 0;
            this.jchkChapter.UseVisualStyleBackColor = false;
            this.jchkChapter.Click += new EventHandler(this.jchkChapter_Click);
            // 
            // jtblResource
            // 
            this.jtblResource.AllowUserToAddRows = false;
            this.jtblResource.AllowUserToDeleteRows = false;
            this.jtblResource.AllowUserToResizeRows = false;
            this.jtblResource.BackgroundColor = Color.FromArgb(247, 248, 250);
            this.jtblResource.BorderStyle = BorderStyle.None;
            this.jtblResource.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.jtblResource.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.jtblResource.ColumnHeadersHeight = 30;
            this.jtblResource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jtblResource.Columns.AddRange(new DataGridViewColumn[] {
            this.clmID,
            this.clmCheck,
            this.clmName,
            this.clmUpdateTime,
            this.clmSize,
            this.clmContentSummary,
            this.clmProgress,
            this.clmState,
            this.clmSpeed,
            this.clmOperation});
            this.jtblResource.Dock = DockStyle.Fill;
            this.jtblResource.GridColor = Color.FromArgb(224, 224, 224);
            this.jtblResource.Location = new Point(0, 30);
            this.jtblResource.Margin = new Padding(0);
            this.jtblResource.MultiSelect = false;
            this.jtblResource.Name = "jtblResource";
            this.jtblResource.ReadOnly = true;
            this.jtblResource.RowHeadersVisible = false;
            this.jtblResource.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(247, 248, 250);
            this.jtblResource.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F);
            this.jtblResource.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(100, 100, 100);
            this.jtblResource.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 225, 196);
            this.jtblResource.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(100, 100, 100);
            this.jtblResource.RowTemplate.Height = 40;
            this.jtblResource.ScrollBars = ScrollBars.None;
            this.jtblResource.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.jtblResource.Size = new Size(774, 70);
            this.jtblResource.TabIndex = 1;
            this.jtblResource.CellClick += new DataGridViewCellEventHandler(this.jtblResource_CellClick);
            this.jtblResource.CellContentClick += new DataGridViewCellEventHandler(this.jtblResource_CellContentClick);
            this.jtblResource.CellFormatting += new DataGridViewCellFormattingEventHandler(this.jtblResource_CellFormatting);
            this.jtblResource.CellPainting += new DataGridViewCellPaintingEventHandler(this.jtblResource_CellPainting);
            this.jtblResource.DataError += new DataGridViewDataErrorEventHandler(this.jtblResource_DataError);
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "_ID";
            this.clmID.HeaderText = "ID";
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            this.clmID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmID.Visible = false;
            // 
            // clmCheck
            // 
            this.clmCheck.DataPropertyName = "_check";
            this.clmCheck.FalseValue = "0";
            this.clmCheck.HeaderText = "";
            this.clmCheck.Name = "clmCheck";
            this.clmCheck.ReadOnly = true;
            this.clmCheck.Resizable = DataGridViewTriState.False;
            this.clmCheck.TrueValue = "1";
            this.clmCheck.Width = 80;
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.DataPropertyName = "_Name";
            this.clmName.HeaderText = "资源名称";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = DataGridViewTriState.False;
            this.clmName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmUpdateTime
            // 
            this.clmUpdateTime.DataPropertyName = "_AddTime";
            this.clmUpdateTime.HeaderText = "更新日期";
            this.clmUpdateTime.Name = "clmUpdateTime";
            this.clmUpdateTime.ReadOnly = true;
            this.clmUpdateTime.Resizable = DataGridViewTriState.False;
            this.clmUpdateTime.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // clmSize
            // 
            this.clmSize.DataPropertyName = "_FileSize";
            this.clmSize.HeaderText = "大小       ";
            this.clmSize.Name = "clmSize";
            this.clmSize.ReadOnly = true;
            this.clmSize.Resizable = DataGridViewTriState.False;
            this.clmSize.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSize.Width = 80;
            // 
            // clmContentSummary
            // 
            this.clmContentSummary.ActiveLinkColor = Color.FromArgb(0, 192, 0);
            this.clmContentSummary.DataPropertyName = "_Intro";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.clmContentSummary.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmContentSummary.HeaderText = "简介";
            this.clmContentSummary.LinkColor = Color.Green;
            this.clmContentSummary.Name = "clmContentSummary";
            this.clmContentSummary.ReadOnly = true;
            this.clmContentSummary.Resizable = DataGridViewTriState.False;
            this.clmContentSummary.Text = "简介";
            this.clmContentSummary.UseColumnTextForLinkValue = true;
            this.clmContentSummary.Width = 55;
            // 
            // clmProgress
            // 
            this.clmProgress.DataPropertyName = "_Progress";
            this.clmProgress.HeaderText = "进度";
            this.clmProgress.Name = "clmProgress";
            this.clmProgress.ReadOnly = true;
            this.clmProgress.Resizable = DataGridViewTriState.False;
            this.clmProgress.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmProgress.Visible = false;
            // 
            // clmState
            // 
            this.clmState.DataPropertyName = "_State";
            this.clmState.HeaderText = "状态";
            this.clmState.Name = "clmState";
            this.clmState.ReadOnly = true;
            this.clmState.Resizable = DataGridViewTriState.False;
            this.clmState.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmState.Width = 110;
            // 
            // clmSpeed
            // 
            this.clmSpeed.DataPropertyName = "_DownloadSpeed";
            this.clmSpeed.HeaderText = "速度";
            this.clmSpeed.Name = "clmSpeed";
            this.clmSpeed.ReadOnly = true;
            this.clmSpeed.Resizable = DataGridViewTriState.False;
            this.clmSpeed.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmSpeed.Width = 80;
            // 
            // clmOperation
            // 
            this.clmOperation.DataPropertyName = "_State";
            this.clmOperation.HeaderText = "操作";
            this.clmOperation.Name = "clmOperation";
            this.clmOperation.ReadOnly = true;
            this.clmOperation.Resizable = DataGridViewTriState.False;
            this.clmOperation.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ResourceClassificationListItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(247, 248, 250);
            this.Controls.Add(this.jtblResource);
            this.Controls.Add(this.jchkChapter);
            this.Margin = new Padding(0);
            this.Name = "ResourceClassificationListItem";
            this.Size = new Size(774, 100);
            ((System.ComponentModel.ISupportInitialize)(this.jtblResource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

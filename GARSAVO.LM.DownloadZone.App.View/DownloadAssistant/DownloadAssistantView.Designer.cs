#region Using

using GARSAVO.LM.Controls.CustomControls.ZScrollView;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using GARSAVO.LM.Controls.CustomControls.ZViewControl;
using GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DiskInfo;    

#endregion

namespace GARSAVO.LM.DownloadZone.App.View.DownloadAssistant
{
    partial class DownloadAssistantView
    {
        private delegate void CustomAction();

        #region IContainer
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            this.jViewControl = new JViewControl();
            this.jViewPage2 = new JViewPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.jScrollView = new JScrollView();
            this.jTableAssistant = new JTable();
            this.jViewPage1 = new JViewPage();
            this.diskInfoView = new DiskInfoView();

            this.clmID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmCheck = new JTabelCheckBoxColumn();
            this.Column1 = new JTableTextColumn();
            this.clmName = new JTableTextColumn();
            this.clmUpdateTime = new JTabelFormatColumn_Date();
            this.clmSize = new JTabelFormatColumn_DataSize();
            this.clmProgress = new JTableProgressColumn();
            this.clmState = new JTableResourceStateColumn();
            this.clmSpeed = new JTabelFormatColumn_DownloadSpeed();
            this.jViewControl.SuspendLayout();
            this.jViewPage2.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.jScrollView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jTableAssistant)).BeginInit();
            this.SuspendLayout();
            // 
            // jViewControl
            // 
            this.jViewControl.BackColor = System.Drawing.Color.White;
            this.jViewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jViewControl.Controls.Add(this.jViewPage1);
            this.jViewControl.Controls.Add(this.jViewPage2);
            this.jViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jViewControl.Location = new System.Drawing.Point(0, 0);
            this.jViewControl.Margin = new System.Windows.Forms.Padding(0);
            this.jViewControl.Name = "jViewControl";
            this.jViewControl.Pages.AddRange(new JViewPage[] {
            this.jViewPage1,
            this.jViewPage2});
            this.jViewControl.SelectedIndex = 0;
            this.jViewControl.SelectedPage = this.jViewPage1;
            this.jViewControl.Size = new System.Drawing.Size(900, 600);
            this.jViewControl.TabIndex = 1;
            // 
            // jViewPage2
            // 
            this.jViewPage2.BackColor = System.Drawing.Color.White;
            this.jViewPage2.Controls.Add(this.tableLayoutPanel);
            this.jViewPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jViewPage2.Location = new System.Drawing.Point(0, 20);
            this.jViewPage2.Name = "jViewPage2";
            this.jViewPage2.Size = new System.Drawing.Size(898, 578);
            this.jViewPage2.TabIndex = 3;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.jScrollView, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(898, 578);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.panel3.Controls.Add(this.diskInfoView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(898, 100);
            this.panel3.TabIndex = 0;
            // 
            // jScrollView
            // 
            this.jScrollView.AutoScroll = true;
            this.jScrollView.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.jScrollView.Controls.Add(this.jTableAssistant);
            this.jScrollView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jScrollView.Location = new System.Drawing.Point(0, 100);
            this.jScrollView.Margin = new System.Windows.Forms.Padding(0);
            this.jScrollView.Name = "jScrollView";
            this.jScrollView.Size = new System.Drawing.Size(898, 478);
            this.jScrollView.TabIndex = 1;
            this.jScrollView.Paint += new System.Windows.Forms.PaintEventHandler(this.jScrollView1_Paint);
            // 
            // jTableAssistant
            // 
            this.jTableAssistant.AllowUserToAddRows = false;
            this.jTableAssistant.AllowUserToDeleteRows = false;
            this.jTableAssistant.AllowUserToResizeRows = false;
            this.jTableAssistant.BackgroundColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.jTableAssistant.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.jTableAssistant.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jTableAssistant.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.jTableAssistant.ColumnHeadersHeight = 30;
            this.jTableAssistant.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jTableAssistant.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmID,
            this.clmCheck,
            this.Column1,
            this.clmName,
            this.clmUpdateTime,
            this.clmSize,
            this.clmProgress,
            this.clmState,
            this.clmSpeed
            });
            this.jTableAssistant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jTableAssistant.GridColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.jTableAssistant.Location = new System.Drawing.Point(0, 0);
            this.jTableAssistant.Margin = new System.Windows.Forms.Padding(0);
            this.jTableAssistant.MultiSelect = false;
            this.jTableAssistant.Name = "jTableAssistant";
            this.jTableAssistant.ReadOnly = true;
            this.jTableAssistant.RowHeadersVisible = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.FromArgb(231, 225, 196);
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.jTableAssistant.RowTemplate.DefaultCellStyle = dataGridViewCellStyle14;
            this.jTableAssistant.RowTemplate.Height = 40;
            this.jTableAssistant.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.jTableAssistant.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.jTableAssistant.Size = new System.Drawing.Size(898, 478);
            this.jTableAssistant.TabIndex = 4;
            this.jTableAssistant.VirtualMode = true;
            this.jTableAssistant.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.jTableAssistant_DataError);
            // 
            // jViewPage1
            // 
            this.jViewPage1.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.jViewPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jViewPage1.Location = new System.Drawing.Point(0, 20);
            this.jViewPage1.Name = "jViewPage1";
            this.jViewPage1.Size = new System.Drawing.Size(898, 578);
            this.jViewPage1.TabIndex = 2;
            this.jViewPage1.Paint += new System.Windows.Forms.PaintEventHandler(this.jViewPage1_Paint);
            // 
            // diskInfoView
            // 
            this.diskInfoView.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.diskInfoView.AutoSize = true;
            this.diskInfoView.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.diskInfoView.Location = new System.Drawing.Point(159, 2);
            this.diskInfoView.Name = "diskInfoView";
            this.diskInfoView.Size = new System.Drawing.Size(570, 100);
            this.diskInfoView.TabIndex = 0;
            // 
            // ClmID
            // 
            this.clmID.DataPropertyName = "_ID";
            this.clmID.HeaderText = "ID";
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            this.clmID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmID.Visible = false;
            // 
            // ClmCheck
            // 
            this.clmCheck.DataPropertyName = "_Check";
            this.clmCheck.FalseValue = "0";
            this.clmCheck.HeaderText = "全选";
            this.clmCheck.Name = "clmCheck";
            this.clmCheck.ReadOnly = true;
            this.clmCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmCheck.TrueValue = "1";
            this.clmCheck.Visible = false;
            this.clmCheck.Width = 60;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 30;
            // 
            // ClmName
            // 
            this.clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.DataPropertyName = "_Name";
            this.clmName.HeaderText = "资源名称";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ClmUpdateTime
            // 
            this.clmUpdateTime.DataPropertyName = "_AddTime";
            this.clmUpdateTime.HeaderText = "更新日期";
            this.clmUpdateTime.Name = "clmUpdateTime";
            this.clmUpdateTime.ReadOnly = true;
            this.clmUpdateTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmUpdateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ClmSize
            // 
            this.clmSize.DataPropertyName = "_FileSize";
            this.clmSize.HeaderText = "大小       ";
            this.clmSize.Name = "clmSize";
            this.clmSize.ReadOnly = true;
            this.clmSize.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmSize.Width = 80;
            //
            // ClmProgess
            // 
            this.clmProgress.DataPropertyName = "_Progress";
            this.clmProgress.HeaderText = "进度";
            this.clmProgress.Name = "clmProgress";
            this.clmProgress.ReadOnly = true;
            this.clmProgress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmProgress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmProgress.Visible = false;
            // 
            // ClmState
            // 
            this.clmState.DataPropertyName = "_State";
            this.clmState.HeaderText = "状态";
            this.clmState.Name = "clmState";
            this.clmState.ReadOnly = true;
            this.clmState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmState.Width = 110;
            // 
            // clmSpeed
            // 
            this.clmSpeed.DataPropertyName = "_DownloadSpeed";
            this.clmSpeed.HeaderText = "速度";
            this.clmSpeed.Name = "clmSpeed";
            this.clmSpeed.ReadOnly = true;
            this.clmSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmSpeed.Width = 80;
            // 
            // DownloadAssistantView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.jViewControl);
            this.Name = "DownloadAssistantView";
            this.Size = new System.Drawing.Size(900, 600);
            this.jViewControl.ResumeLayout(false);
            this.jViewPage2.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.jScrollView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jTableAssistant)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private JViewControl jViewControl;
        private JViewPage jViewPage2;
        private JViewPage jViewPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel3;
        private JScrollView jScrollView;
        private DiskInfoView diskInfoView;
        public JTable jTableAssistant;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmID;
        private JTabelCheckBoxColumn clmCheck;
        private JTableTextColumn Column1;
        private JTableTextColumn clmName;
        private JTabelFormatColumn_Date clmUpdateTime;
        private JTabelFormatColumn_DataSize clmSize;
        private JTableProgressColumn clmProgress;
        private JTableResourceStateColumn clmState;
        private JTabelFormatColumn_DownloadSpeed clmSpeed;
    }
}

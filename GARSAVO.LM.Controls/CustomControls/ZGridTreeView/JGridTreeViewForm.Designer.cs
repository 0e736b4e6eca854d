namespace GARSAVO.LM.Controls.CustomControls.ZGridTreeView
{
    partial class JGridTreeViewForm
    {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.jGridTreeView = new JGridTreeView();
            this.SuspendLayout();
            // 
            // jGridTreeView
            // 
            this.jGridTreeView.AutoSize = true;
            this.jGridTreeView.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.jGridTreeView.ColumnCount = 2;
            this.jGridTreeView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.jGridTreeView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.jGridTreeView.LeafNodeColumnCount = 1;
            this.jGridTreeView.Location = new System.Drawing.Point(4, 4);
            this.jGridTreeView.Name = "jGridTreeView";
            this.jGridTreeView.RowCount = 1;
            this.jGridTreeView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.jGridTreeView.Size = new System.Drawing.Size(13, 13);
            this.jGridTreeView.TabIndex = 0;
            this.jGridTreeView.TreeNodeSize = new System.Drawing.Size(100, 20);
            // 
            // JGridTreeViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(100, 250);
            this.Controls.Add(this.jGridTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "JGridTreeViewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "JGridTreeViewForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public JGridTreeView jGridTreeView;
    }
}

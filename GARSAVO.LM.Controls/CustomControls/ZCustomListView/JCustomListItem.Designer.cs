namespace GARSAVO.LM.Controls.CustomControls.ZCustomListView
{
    partial class JCustomListItem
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // JCustomListItem
            // 
            this.BackColor = System.Drawing.Color.FromArgb(253, 253, 253);
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.Color.FromArgb(85, 85, 85);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(40, 61);
            this.MouseLeave += new System.EventHandler(this.JCustomListItem_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JCustomListItem_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.JCustomListItem_MouseUp);
            this.MouseEnter += new System.EventHandler(this.JCustomListItem_MouseEnter);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

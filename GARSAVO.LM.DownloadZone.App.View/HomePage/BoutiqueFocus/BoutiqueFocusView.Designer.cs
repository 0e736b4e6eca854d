namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    partial class BoutiqueFocusView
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.pctBoutiqueFocusFace = new System.Windows.Forms.PictureBox();
            this.lblErrorShow = new System.Windows.Forms.Label();
            this.boutiqueFocusNavigation = new BoutiqueFocusNavigation();
            ((System.ComponentModel.ISupportInitialize)(this.pctBoutiqueFocusFace)).BeginInit();
            this.SuspendLayout();
            // 
            // pctBoutiqueFocusFace
            // 
            this.pctBoutiqueFocusFace.BackColor = System.Drawing.Color.Transparent;
            this.pctBoutiqueFocusFace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pctBoutiqueFocusFace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pctBoutiqueFocusFace.Location = new System.Drawing.Point(10, 10);
            this.pctBoutiqueFocusFace.Margin = new System.Windows.Forms.Padding(0);
            this.pctBoutiqueFocusFace.Name = "pctBoutiqueFocusFace";
            this.pctBoutiqueFocusFace.Size = new System.Drawing.Size(940, 250);
            this.pctBoutiqueFocusFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctBoutiqueFocusFace.TabIndex = 0;
            this.pctBoutiqueFocusFace.TabStop = false;
            this.pctBoutiqueFocusFace.MouseLeave += new System.EventHandler(this.pctRecommend_MouseLeave);
            this.pctBoutiqueFocusFace.Click += new System.EventHandler(this.pctRecommend_Click);
            this.pctBoutiqueFocusFace.MouseEnter += new System.EventHandler(this.pctRecommend_MouseEnter);
            // 
            // lblErrorShow
            // 
            this.lblErrorShow.AutoSize = true;
            this.lblErrorShow.BackColor = System.Drawing.Color.Transparent;
            this.lblErrorShow.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrorShow.Location = new System.Drawing.Point(376, 125);
            this.lblErrorShow.Name = "lblErrorShow";
            this.lblErrorShow.Size = new System.Drawing.Size(216, 29);
            this.lblErrorShow.TabIndex = 2;
            this.lblErrorShow.Text = "数据加载错误！";
            // 
            // boutiqueFocusNavigation
            // 
            this.boutiqueFocusNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boutiqueFocusNavigation.BackColor = System.Drawing.Color.OliveDrab;
            this.boutiqueFocusNavigation.Location = new System.Drawing.Point(365, 242);
            this.boutiqueFocusNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.boutiqueFocusNavigation.Name = "boutiqueFocusNavigation";
            this.boutiqueFocusNavigation.Size = new System.Drawing.Size(231, 18);
            this.boutiqueFocusNavigation.TabIndex = 3;
            // 
            // BoutiqueFocusView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.boutiqueFocusNavigation);
            this.Controls.Add(this.pctBoutiqueFocusFace);
            this.Controls.Add(this.lblErrorShow);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BoutiqueFocusView";
            this.Size = new System.Drawing.Size(960, 278);
            ((System.ComponentModel.ISupportInitialize)(this.pctBoutiqueFocusFace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pctBoutiqueFocusFace;
        private System.Windows.Forms.Label lblErrorShow;
        private BoutiqueFocusNavigation boutiqueFocusNavigation;
    }
}

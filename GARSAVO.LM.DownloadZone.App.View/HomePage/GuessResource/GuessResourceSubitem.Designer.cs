namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource
{
    partial class GuessResourceSubitem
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
            this.ckRecourseInfo = new GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox();
            this.lblSynopsis = new GARSAVO.LM.Controls.ExtendedControls.ZLabel.JLable();
            this.SuspendLayout();
            // 
            // ckRecourseInfo
            // 
            this.ckRecourseInfo.AutoSize = true;
            this.ckRecourseInfo.Checked = true;
            this.ckRecourseInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckRecourseInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.ckRecourseInfo.Location = new System.Drawing.Point(5, 5);
            this.ckRecourseInfo.Name = "ckRecourseInfo";
            this.ckRecourseInfo.Selectable = false;
            this.ckRecourseInfo.Size = new System.Drawing.Size(15, 14);
            this.ckRecourseInfo.TabIndex = 1;
            this.ckRecourseInfo.UseVisualStyleBackColor = true;
            // 
            // lblSynopsis
            // 
            this.lblSynopsis.AutoSize = true;
            this.lblSynopsis.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSynopsis.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSynopsis.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblSynopsis.Location = new System.Drawing.Point(272, 5);
            this.lblSynopsis.Name = "lblSynopsis";
            this.lblSynopsis.Size = new System.Drawing.Size(29, 12);
            this.lblSynopsis.TabIndex = 0;
            this.lblSynopsis.Text = "简介";
            this.lblSynopsis.Click += new System.EventHandler(this.lblSynopsis_Click);
            // 
            // GuessResourceSubitem
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.lblSynopsis);
            this.Controls.Add(this.ckRecourseInfo);
            this.Size = new System.Drawing.Size(320, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GARSAVO.LM.Controls.ExtendedControls.ZLabel.JLable lblSynopsis;
        private GARSAVO.LM.Controls.ExtendedControls.ZCheckBox.JCheckBox ckRecourseInfo;
    }
}

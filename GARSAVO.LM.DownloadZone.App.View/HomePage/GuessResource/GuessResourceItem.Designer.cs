namespace GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource
{
    partial class GuessResourceItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pctBookFace = new System.Windows.Forms.PictureBox();
            this.lblBookName = new GARSAVO.LM.Controls.ExtendedControls.ZLabel.JLable();
            this.jcbtnDownload = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pctBookFace)).BeginInit();
            this.SuspendLayout();
            // 
            // pctBookFace
            // 
            this.pctBookFace.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.pctBookFace.Location = new System.Drawing.Point(0, 40);
            this.pctBookFace.Name = "pctBookFace";
            this.pctBookFace.Size = new System.Drawing.Size(128, 128);
            this.pctBookFace.TabIndex = 3;
            this.pctBookFace.TabStop = false;
            // 
            // lblBookName
            // 
            this.lblBookName.AutoSize = true;
            this.lblBookName.BackColor = System.Drawing.Color.Transparent;
            this.lblBookName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBookName.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.lblBookName.ForeColor = System.Drawing.Color.FromArgb(196, 124, 12);
            this.lblBookName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBookName.Location = new System.Drawing.Point(127, 12);
            this.lblBookName.MaximumSize = new System.Drawing.Size(300, 0);
            this.lblBookName.Name = "lblBookName";
            this.lblBookName.Size = new System.Drawing.Size(0, 19);
            this.lblBookName.TabIndex = 2;
            this.lblBookName.Click += new System.EventHandler(this.lblBookName_Click);
            // 
            // jcbtnDownload
            // 
            this.jcbtnDownload.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
            this.jcbtnDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnDownload.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnDownload.FlatAppearance.BorderSize = 0;
            this.jcbtnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnDownload.Location = new System.Drawing.Point(137, 186);
            this.jcbtnDownload.Name = "jcbtnDownload";
            this.jcbtnDownload.Selectable = false;
            this.jcbtnDownload.Size = new System.Drawing.Size(100, 32);
            this.jcbtnDownload.TabIndex = 0;
            this.jcbtnDownload.ToolTipText = "";
            this.jcbtnDownload.UseVisualStyleBackColor = false;
            this.jcbtnDownload.Click += new System.EventHandler(this.jcbtnDownload_Click);
            // 
            // GuessResourceItem
            // 
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.jcbtnDownload);
            this.Controls.Add(this.lblBookName);
            this.Controls.Add(this.pctBookFace);
            this.Name = "GuessResourceItem";
            this.Size = new System.Drawing.Size(460, 232);
            ((System.ComponentModel.ISupportInitialize)(this.pctBookFace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pctBookFace;
        private GARSAVO.LM.Controls.ExtendedControls.ZLabel.JLable lblBookName;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnDownload;
    }
}

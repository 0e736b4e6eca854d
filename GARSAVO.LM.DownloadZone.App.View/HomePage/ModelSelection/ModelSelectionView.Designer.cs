namespace GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection
{
    partial class ModelSelectionView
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
            this.lblModel = new System.Windows.Forms.Label();
            this.jcmbModels = new GARSAVO.LM.Controls.ExtendedControls.ZComboBox.JComboBox();
            this.SuspendLayout();
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.BackColor = System.Drawing.Color.Transparent;
            this.lblModel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblModel.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.lblModel.Location = new System.Drawing.Point(14, 10);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(80, 19);
            this.lblModel.TabIndex = 0;
            this.lblModel.Text = "当前机型：";
            // 
            // jcmbModels
            // 
            this.jcmbModels.DisplayMember = "Name";
            this.jcmbModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jcmbModels.FormattingEnabled = true;
            this.jcmbModels.Location = new System.Drawing.Point(100, 8);
            this.jcmbModels.Name = "jcmbModels";
            this.jcmbModels.Size = new System.Drawing.Size(160, 20);
            this.jcmbModels.TabIndex = 1;
            this.jcmbModels.SelectedIndexChanged += new System.EventHandler(this.jcmbModels_SelectedIndexChanged);
            // 
            // ModelSelectionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.jcmbModels);
            this.Controls.Add(this.lblModel);
            this.Name = "ModelSelectionView";
            this.Size = new System.Drawing.Size(1022, 36);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblModel;
        private GARSAVO.LM.Controls.ExtendedControls.ZComboBox.JComboBox jcmbModels;
    }
}

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification
{
    partial class ResourceClassificationControl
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
            this.resourceClassificationGroupSubject = new GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.ResourceClassificationGroup();
            this.resourceClassificationGroupDirectory3 = new GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.ResourceClassificationGroup();
            this.resourceClassificationGroupDirectory2 = new GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.ResourceClassificationGroup();
            this.resourceClassificationGroupCatalog = new GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.ResourceClassificationGroup();
            this.resourceClassificationGroupOtherCatalog = new GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.ResourceClassificationGroup();
            this.SuspendLayout();
            // 
            // resourceClassificationGroupSubject
            // 
            this.resourceClassificationGroupSubject.AutoSize = true;
            this.resourceClassificationGroupSubject.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resourceClassificationGroupSubject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.resourceClassificationGroupSubject.Dock = System.Windows.Forms.DockStyle.Top;
            this.resourceClassificationGroupSubject.Location = new System.Drawing.Point(0, 81);
            this.resourceClassificationGroupSubject.Margin = new System.Windows.Forms.Padding(0);
            this.resourceClassificationGroupSubject.Name = "resourceClassificationGroupSubject";
            this.resourceClassificationGroupSubject.SelectItem = null;
            this.resourceClassificationGroupSubject.Size = new System.Drawing.Size(750, 27);
            this.resourceClassificationGroupSubject.TabIndex = 3;
            // 
            // resourceClassificationGroupDirectory3
            // 
            this.resourceClassificationGroupDirectory3.AutoSize = true;
            this.resourceClassificationGroupDirectory3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resourceClassificationGroupDirectory3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.resourceClassificationGroupDirectory3.Dock = System.Windows.Forms.DockStyle.Top;
            this.resourceClassificationGroupDirectory3.Location = new System.Drawing.Point(0, 54);
            this.resourceClassificationGroupDirectory3.Margin = new System.Windows.Forms.Padding(0);
            this.resourceClassificationGroupDirectory3.Name = "resourceClassificationGroupDirectory3";
            this.resourceClassificationGroupDirectory3.SelectItem = null;
            this.resourceClassificationGroupDirectory3.Size = new System.Drawing.Size(750, 27);
            this.resourceClassificationGroupDirectory3.TabIndex = 2;
            // 
            // resourceClassificationGroupDirectory2
            // 
            this.resourceClassificationGroupDirectory2.AutoSize = true;
            this.resourceClassificationGroupDirectory2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resourceClassificationGroupDirectory2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.resourceClassificationGroupDirectory2.Dock = System.Windows.Forms.DockStyle.Top;
            this.resourceClassificationGroupDirectory2.Location = new System.Drawing.Point(0, 27);
            this.resourceClassificationGroupDirectory2.Margin = new System.Windows.Forms.Padding(0);
            this.resourceClassificationGroupDirectory2.Name = "resourceClassificationGroupDirectory2";
            this.resourceClassificationGroupDirectory2.SelectItem = null;
            this.resourceClassificationGroupDirectory2.Size = new System.Drawing.Size(750, 27);
            this.resourceClassificationGroupDirectory2.TabIndex = 1;
            // 
            // resourceClassificationGroupCatalog
            // 
            this.resourceClassificationGroupCatalog.AutoSize = true;
            this.resourceClassificationGroupCatalog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resourceClassificationGroupCatalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.resourceClassificationGroupCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.resourceClassificationGroupCatalog.Location = new System.Drawing.Point(0, 0);
            this.resourceClassificationGroupCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.resourceClassificationGroupCatalog.Name = "resourceClassificationGroupCatalog";
            this.resourceClassificationGroupCatalog.SelectItem = null;
            this.resourceClassificationGroupCatalog.Size = new System.Drawing.Size(750, 27);
            this.resourceClassificationGroupCatalog.TabIndex = 0;
            // 
            // resourceClassificationGroupOtherCatalog
            // 
            this.resourceClassificationGroupOtherCatalog.AutoSize = true;
            this.resourceClassificationGroupOtherCatalog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.resourceClassificationGroupOtherCatalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.resourceClassificationGroupOtherCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.resourceClassificationGroupOtherCatalog.Location = new System.Drawing.Point(0, 108);
            this.resourceClassificationGroupOtherCatalog.Margin = new System.Windows.Forms.Padding(0);
            this.resourceClassificationGroupOtherCatalog.Name = "resourceClassificationGroupOtherCatalog";
            this.resourceClassificationGroupOtherCatalog.SelectItem = null;
            this.resourceClassificationGroupOtherCatalog.Size = new System.Drawing.Size(750, 27);
            this.resourceClassificationGroupOtherCatalog.TabIndex = 4;
            // 
            // ResourceClassificationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.resourceClassificationGroupOtherCatalog);
            this.Controls.Add(this.resourceClassificationGroupSubject);
            this.Controls.Add(this.resourceClassificationGroupDirectory3);
            this.Controls.Add(this.resourceClassificationGroupDirectory2);
            this.Controls.Add(this.resourceClassificationGroupCatalog);
            this.DoubleBuffered = true;
            this.Name = "ResourceClassificationControl";
            this.Size = new System.Drawing.Size(750, 89);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ResourceClassificationGroup resourceClassificationGroupCatalog;
        private ResourceClassificationGroup resourceClassificationGroupDirectory2;
        private ResourceClassificationGroup resourceClassificationGroupDirectory3;
        private ResourceClassificationGroup resourceClassificationGroupSubject;
        private ResourceClassificationGroup resourceClassificationGroupOtherCatalog;
    }
}

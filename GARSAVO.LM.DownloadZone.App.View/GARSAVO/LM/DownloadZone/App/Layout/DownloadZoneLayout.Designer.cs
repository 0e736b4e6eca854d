namespace GARSAVO.LM.DownloadZone.App.Layout
{
    partial class DownloadZoneLayout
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
            this.jvectrlDownloadZone = new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewControl();
            this.jvepgHomePage = new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage();
            this.jvepgDownloadManager = new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage();
            this.downloadManagerView = new GARSAVO.LM.DownloadZone.App.View.DownloadManagers.DownloadManagerView();
            this.jvepgDownloadAssistant = new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage();
            this.downloadAssistantView = new GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DownloadAssistantView();
            this.jvepgLearningResource = new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage();
            this.learningResourceView = new GARSAVO.LM.DownloadZone.App.View.LearningResource.LearningResourceView();
            this.homePageView = new GARSAVO.LM.DownloadZone.App.View.HomePage.HomePageView();
            this.jvectrlDownloadZone.SuspendLayout();
            this.jvepgDownloadManager.SuspendLayout();
            this.jvepgDownloadAssistant.SuspendLayout();
            this.jvepgLearningResource.SuspendLayout();
            this.SuspendLayout();
            // 
            // jvectrlDownloadZone
            // 
            this.jvectrlDownloadZone.BackColor = System.Drawing.Color.White;
            this.jvectrlDownloadZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.jvectrlDownloadZone.Controls.Add(this.jvepgHomePage);
            this.jvectrlDownloadZone.Controls.Add(this.jvepgLearningResource);
            this.jvectrlDownloadZone.Controls.Add(this.jvepgDownloadAssistant);
            this.jvectrlDownloadZone.Controls.Add(this.jvepgDownloadManager);
            this.jvectrlDownloadZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jvectrlDownloadZone.Location = new System.Drawing.Point(0, 0);
            this.jvectrlDownloadZone.Name = "jvectrlDownloadZone";
            this.jvectrlDownloadZone.Pages.AddRange(new GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage[] {
            this.jvepgHomePage,
            this.jvepgLearningResource,
            this.jvepgDownloadAssistant,
            this.jvepgDownloadManager});
            this.jvectrlDownloadZone.SelectedIndex = 0;
            this.jvectrlDownloadZone.SelectedPage = this.jvepgHomePage;
            this.jvectrlDownloadZone.Size = new System.Drawing.Size(1024, 600);
            this.jvectrlDownloadZone.TabIndex = 0;
            this.jvectrlDownloadZone.Selected += new System.EventHandler<GARSAVO.LM.Controls.CustomControls.ZViewControl.EventArguments.JViewControlEventArgs>(this.jvectrlDownloadZone_Selected);
            // 
            // jvepgHomePage
            // 
            this.jvepgHomePage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.jvepgHomePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jvepgHomePage.Controls.Add(this.homePageView);
            this.jvepgHomePage.Location = new System.Drawing.Point(0, 20);
            this.jvepgHomePage.Name = "jvepgHomePage";
            this.jvepgHomePage.Size = new System.Drawing.Size(1022, 578);
            this.jvepgHomePage.TabIndex = 2;
            // 
            // jvepgDownloadManager
            // 
            this.jvepgDownloadManager.BackColor = System.Drawing.Color.White;
            this.jvepgDownloadManager.Controls.Add(this.downloadManagerView);
            this.jvepgDownloadManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jvepgDownloadManager.Location = new System.Drawing.Point(0, 20);
            this.jvepgDownloadManager.Name = "jvepgDownloadManager";
            this.jvepgDownloadManager.Size = new System.Drawing.Size(1022, 578);
            this.jvepgDownloadManager.TabIndex = 5;
            // 
            // homePageView
            // 
            this.homePageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homePageView.Location = new System.Drawing.Point(0, 0);
            this.homePageView.Name = "homePageView";
            this.homePageView.Size = new System.Drawing.Size(1022, 578);
            this.homePageView.TabIndex = 0;
            // 
            // downloadManagerView
            // 
            this.downloadManagerView.BackColor = System.Drawing.Color.White;
            this.downloadManagerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloadManagerView.Location = new System.Drawing.Point(0, 0);
            this.downloadManagerView.Name = "downloadManagerView";
            this.downloadManagerView.Size = new System.Drawing.Size(1022, 578);
            this.downloadManagerView.TabIndex = 0;
            // 
            // jvepgDownloadAssistant
            // 
            this.jvepgDownloadAssistant.Controls.Add(this.downloadAssistantView);
            this.jvepgDownloadAssistant.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jvepgDownloadAssistant.Location = new System.Drawing.Point(0, 20);
            this.jvepgDownloadAssistant.Name = "jvepgDownloadAssistant";
            this.jvepgDownloadAssistant.Size = new System.Drawing.Size(1022, 578);
            this.jvepgDownloadAssistant.TabIndex = 4;
            // 
            // downloadAssistantView
            // 
            this.downloadAssistantView.BackColor = System.Drawing.Color.White;
            this.downloadAssistantView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloadAssistantView.Location = new System.Drawing.Point(0, 0);
            this.downloadAssistantView.Name = "downloadAssistantView";
            this.downloadAssistantView.Size = new System.Drawing.Size(1022, 578);
            this.downloadAssistantView.TabIndex = 0;
            // 
            // jvepgLearningResource
            // 
            this.jvepgLearningResource.Controls.Add(this.learningResourceView);
            this.jvepgLearningResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.jvepgLearningResource.Location = new System.Drawing.Point(0, 20);
            this.jvepgLearningResource.Name = "jvepgLearningResource";
            this.jvepgLearningResource.Size = new System.Drawing.Size(1022, 578);
            this.jvepgLearningResource.TabIndex = 3;
            // 
            // learningResourceView
            // 
            this.learningResourceView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.learningResourceView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.learningResourceView.Location = new System.Drawing.Point(0, 0);
            this.learningResourceView.Margin = new System.Windows.Forms.Padding(0);
            this.learningResourceView.Name = "learningResourceView";
            this.learningResourceView.Size = new System.Drawing.Size(1022, 578);
            this.learningResourceView.TabIndex = 0;
            // 
            // DownloadZoneLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.jvectrlDownloadZone);
            this.DoubleBuffered = true;
            this.Name = "DownloadZoneLayout";
            this.Size = new System.Drawing.Size(1024, 600);
            this.jvectrlDownloadZone.ResumeLayout(false);
            this.jvepgDownloadManager.ResumeLayout(false);
            this.jvepgDownloadAssistant.ResumeLayout(false);
            this.jvepgLearningResource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public GARSAVO.LM.DownloadZone.App.View.DownloadManagers.DownloadManagerView downloadManagerView;
        public GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DownloadAssistantView downloadAssistantView;
        public GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewControl jvectrlDownloadZone;
        public GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage jvepgDownloadManager;
        public GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage jvepgDownloadAssistant;
        public GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage jvepgLearningResource;
        public GARSAVO.LM.Controls.CustomControls.ZViewControl.JViewPage jvepgHomePage;
        public GARSAVO.LM.DownloadZone.App.View.LearningResource.LearningResourceView learningResourceView;
        public GARSAVO.LM.DownloadZone.App.View.HomePage.HomePageView homePageView;
    }
}

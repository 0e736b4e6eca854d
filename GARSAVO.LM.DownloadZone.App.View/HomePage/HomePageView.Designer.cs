namespace GARSAVO.LM.DownloadZone.App.View.HomePage
{
    partial class HomePageView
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
            this.jRichMessageView = new GARSAVO.LM.DownloadZone.App.View.JRichMessageView();
            this.plContent = new System.Windows.Forms.Panel();
            this.boutiqueFocusView = new GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus.BoutiqueFocusView();
            this.guessResourceView = new GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.GuessResourceView();
            this.modelSelectionView = new GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection.ModelSelectionView();
            this.plContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // jRichMessageView
            // 
            this.jRichMessageView.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
            this.jRichMessageView.Location = new System.Drawing.Point(85, 42);
            this.jRichMessageView.MinimumSize = new System.Drawing.Size(150, 100);
            this.jRichMessageView.Name = "jRichMessageView";
            this.jRichMessageView.Padding = new System.Windows.Forms.Padding(10);
            this.jRichMessageView.Size = new System.Drawing.Size(271, 189);
            this.jRichMessageView.TabIndex = 2;
            this.jRichMessageView.Visible = false;
            // 
            // plContent
            // 
            this.plContent.AutoScroll = true;
            this.plContent.BackColor = System.Drawing.Color.Transparent;
            this.plContent.Controls.Add(this.guessResourceView);
            this.plContent.Controls.Add(this.boutiqueFocusView);
            this.plContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plContent.Location = new System.Drawing.Point(0, 36);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(1022, 542);
            this.plContent.TabIndex = 1;
            // 
            // boutiqueFocusView
            // 
            this.boutiqueFocusView.Location = new System.Drawing.Point(31, 4);
            this.boutiqueFocusView.Margin = new System.Windows.Forms.Padding(0);
            this.boutiqueFocusView.Name = "boutiqueFocusView";
            this.boutiqueFocusView.Size = new System.Drawing.Size(960, 278);
            this.boutiqueFocusView.TabIndex = 0;
            // 
            // guessResourceView
            // 
            this.guessResourceView.Location = new System.Drawing.Point(31, 292);
            this.guessResourceView.Name = "guessResourceView";
            this.guessResourceView.TabIndex = 1;
            // 
            // modelSelectionView
            // 
            this.modelSelectionView.Dock = System.Windows.Forms.DockStyle.Top;
            this.modelSelectionView.Location = new System.Drawing.Point(0, 0);
            this.modelSelectionView.Name = "modelSelectionView";
            this.modelSelectionView.Size = new System.Drawing.Size(1022, 36);
            this.modelSelectionView.TabIndex = 0;
            // 
            // HomePageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 250);
            this.Controls.Add(this.jRichMessageView);
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.modelSelectionView);
            this.Name = "HomePageView";
            this.Size = new System.Drawing.Size(1022, 578);
            this.plContent.ResumeLayout(false);
            this.plContent.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private GARSAVO.LM.DownloadZone.App.View.JRichMessageView jRichMessageView;
        private System.Windows.Forms.Panel plContent;
        private GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus.BoutiqueFocusView boutiqueFocusView;
        private GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.GuessResourceView guessResourceView;
        public GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection.ModelSelectionView modelSelectionView;
    }
}

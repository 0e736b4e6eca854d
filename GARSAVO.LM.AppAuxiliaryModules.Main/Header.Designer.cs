namespace GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules
{
    partial class Header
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
            this.lblLogo = new System.Windows.Forms.Label();
            this.jcrdobtnDownloadManager = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomRadioButton();
            this.jcrdobtnDownloadAssistant = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomRadioButton();
            this.jcrdobtnLearningResource = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomRadioButton();
            this.jcrdobtnHomePage = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomRadioButton();
            this.lblFeedback = new GARSAVO.LM.Controls.ExtendedControls.ZLabel.JLable();
            this.jcbtnSystemSetup = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jcbtnMinimized = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jcbtnMaximizedOrNormal = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.jcstbtnClose = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.plSearchFace = new System.Windows.Forms.Panel();
            this.plconnect = new System.Windows.Forms.Panel();
            this.plLogo = new System.Windows.Forms.Panel();
            this.searchView = new GARSAVO.LM.ServiceAuxiliaryModules.Search.SearchView();
            this.SuspendLayout();
            // 
            // lblLogo
            // 
            this.lblLogo.AutoSize = true;
            this.lblLogo.BackColor = System.Drawing.Color.Transparent;
            this.lblLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLogo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLogo.ForeColor = System.Drawing.Color.White;
            this.lblLogo.Location = new System.Drawing.Point(33, 8);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(0, 12);
            this.lblLogo.TabIndex = 11;
            this.lblLogo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblLogo_MouseDown);
            // 
            // jcrdobtnDownloadManager
            // 
            this.jcrdobtnDownloadManager.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcrdobtnDownloadManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcrdobtnDownloadManager.BackgroundImages = new System.Drawing.Image[3];
            this.jcrdobtnDownloadManager.FlatAppearance.BorderSize = 0;
            this.jcrdobtnDownloadManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcrdobtnDownloadManager.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jcrdobtnDownloadManager.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.jcrdobtnDownloadManager.Location = new System.Drawing.Point(363, 31);
            this.jcrdobtnDownloadManager.Margin = new System.Windows.Forms.Padding(50, 3, 3, 3);
            this.jcrdobtnDownloadManager.Name = "jcrdobtnDownloadManager";
            this.jcrdobtnDownloadManager.OwningGroup = null;
            this.jcrdobtnDownloadManager.Selectable = false;
            this.jcrdobtnDownloadManager.Selected = false;
            this.jcrdobtnDownloadManager.Size = new System.Drawing.Size(100, 90);
            this.jcrdobtnDownloadManager.TabIndex = 12;
            this.jcrdobtnDownloadManager.Text = "下载管理";
            this.jcrdobtnDownloadManager.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jcrdobtnDownloadManager.ToolTipText = "";
            this.jcrdobtnDownloadManager.UseVisualStyleBackColor = false;
            this.jcrdobtnDownloadManager.Click += new System.EventHandler(this.jcrdobtnHomePage_Click);
            // 
            // jcrdobtnDownloadAssistant
            // 
            this.jcrdobtnDownloadAssistant.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.jcrdobtnDownloadAssistant.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcrdobtnDownloadAssistant.BackgroundImages = new System.Drawing.Image[3];
            this.jcrdobtnDownloadAssistant.FlatAppearance.BorderSize = 0;
            this.jcrdobtnDownloadAssistant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcrdobtnDownloadAssistant.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jcrdobtnDownloadAssistant.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.jcrdobtnDownloadAssistant.Location = new System.Drawing.Point(254, 31);
            this.jcrdobtnDownloadAssistant.Margin = new System.Windows.Forms.Padding(50, 3, 3, 3);
            this.jcrdobtnDownloadAssistant.Name = "jcrdobtnDownloadAssistant";
            this.jcrdobtnDownloadAssistant.OwningGroup = null;
            this.jcrdobtnDownloadAssistant.Selectable = false;
            this.jcrdobtnDownloadAssistant.Selected = false;
            this.jcrdobtnDownloadAssistant.Size = new System.Drawing.Size(100, 90);
            this.jcrdobtnDownloadAssistant.TabIndex = 12;
            this.jcrdobtnDownloadAssistant.Text = "下载助手";
            this.jcrdobtnDownloadAssistant.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jcrdobtnDownloadAssistant.ToolTipText = "";
            this.jcrdobtnDownloadAssistant.UseVisualStyleBackColor = false;
            this.jcrdobtnDownloadAssistant.Click += new System.EventHandler(this.jcrdobtnHomePage_Click);
            // 
            // jcrdobtnLearningResource
            // 
            this.jcrdobtnLearningResource.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcrdobtnLearningResource.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcrdobtnLearningResource.BackgroundImages = new System.Drawing.Image[3];
            this.jcrdobtnLearningResource.FlatAppearance.BorderSize = 0;
            this.jcrdobtnLearningResource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcrdobtnLearningResource.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jcrdobtnLearningResource.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.jcrdobtnLearningResource.Location = new System.Drawing.Point(145, 31);
            this.jcrdobtnLearningResource.Margin = new System.Windows.Forms.Padding(50, 3, 3, 3);
            this.jcrdobtnLearningResource.Name = "jcrdobtnLearningResource";
            this.jcrdobtnLearningResource.OwningGroup = null;
            this.jcrdobtnLearningResource.Selectable = false;
            this.jcrdobtnLearningResource.Selected = false;
            this.jcrdobtnLearningResource.Size = new System.Drawing.Size(100, 90);
            this.jcrdobtnLearningResource.TabIndex = 12;
            this.jcrdobtnLearningResource.Text = "学习资料";
            this.jcrdobtnLearningResource.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jcrdobtnLearningResource.ToolTipText = "";
            this.jcrdobtnLearningResource.UseVisualStyleBackColor = false;
            this.jcrdobtnLearningResource.Click += new System.EventHandler(this.jcrdobtnHomePage_Click);
            // 
            // jcrdobtnHomePage
            // 
            this.jcrdobtnHomePage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.jcrdobtnHomePage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcrdobtnHomePage.BackgroundImages = new System.Drawing.Image[3];
            this.jcrdobtnHomePage.FlatAppearance.BorderSize = 0;
            this.jcrdobtnHomePage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcrdobtnHomePage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.jcrdobtnHomePage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.jcrdobtnHomePage.Location = new System.Drawing.Point(36, 31);
            this.jcrdobtnHomePage.Margin = new System.Windows.Forms.Padding(50, 3, 3, 3);
            this.jcrdobtnHomePage.Name = "jcrdobtnHomePage";
            this.jcrdobtnHomePage.OwningGroup = null;
            this.jcrdobtnHomePage.Selectable = false;
            this.jcrdobtnHomePage.Selected = false;
            this.jcrdobtnHomePage.Size = new System.Drawing.Size(100, 90);
            this.jcrdobtnHomePage.TabIndex = 12;
            this.jcrdobtnHomePage.Text = "首 页";
            this.jcrdobtnHomePage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.jcrdobtnHomePage.ToolTipText = "";
            this.jcrdobtnHomePage.UseVisualStyleBackColor = false;
            this.jcrdobtnHomePage.Click += new System.EventHandler(this.jcrdobtnHomePage_Click);
            // 
            // lblFeedback
            // 
            this.lblFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFeedback.AutoSize = true;
            this.lblFeedback.BackColor = System.Drawing.Color.Transparent;
            this.lblFeedback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFeedback.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFeedback.ForeColor = System.Drawing.Color.White;
            this.lblFeedback.Location = new System.Drawing.Point(715, 7);
            this.lblFeedback.MinimumSize = new System.Drawing.Size(0, 15);
            this.lblFeedback.Name = "lblFeedback";
            this.lblFeedback.Size = new System.Drawing.Size(53, 15);
            this.lblFeedback.TabIndex = 0;
            this.lblFeedback.Text = "意见反馈";
            this.lblFeedback.Click += new System.EventHandler(this.lblFeedback_Click);
            // 
            // jcbtnSystemSetup
            // 
            this.jcbtnSystemSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcbtnSystemSetup.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcbtnSystemSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnSystemSetup.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnSystemSetup.FlatAppearance.BorderSize = 0;
            this.jcbtnSystemSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnSystemSetup.Location = new System.Drawing.Point(775, 0);
            this.jcbtnSystemSetup.Margin = new System.Windows.Forms.Padding(0);
            this.jcbtnSystemSetup.Name = "jcbtnSystemSetup";
            this.jcbtnSystemSetup.Selectable = false;
            this.jcbtnSystemSetup.Size = new System.Drawing.Size(31, 31);
            this.jcbtnSystemSetup.TabIndex = 3;
            this.jcbtnSystemSetup.ToolTipText = "系统设置";
            this.jcbtnSystemSetup.UseVisualStyleBackColor = false;
            this.jcbtnSystemSetup.Click += new System.EventHandler(this.jcbtnSystemSetup_Click);
            // 
            // jcbtnMinimized
            // 
            this.jcbtnMinimized.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcbtnMinimized.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcbtnMinimized.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnMinimized.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnMinimized.FlatAppearance.BorderSize = 0;
            this.jcbtnMinimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnMinimized.Location = new System.Drawing.Point(806, 0);
            this.jcbtnMinimized.Margin = new System.Windows.Forms.Padding(0);
            this.jcbtnMinimized.Name = "jcbtnMinimized";
            this.jcbtnMinimized.Selectable = false;
            this.jcbtnMinimized.Size = new System.Drawing.Size(31, 31);
            this.jcbtnMinimized.TabIndex = 3;
            this.jcbtnMinimized.ToolTipText = "最小化";
            this.jcbtnMinimized.UseVisualStyleBackColor = false;
            this.jcbtnMinimized.Click += new System.EventHandler(this.jcbtnMinimized_Click);
            // 
            // jcbtnMaximizedOrNormal
            // 
            this.jcbtnMaximizedOrNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcbtnMaximizedOrNormal.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcbtnMaximizedOrNormal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbtnMaximizedOrNormal.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnMaximizedOrNormal.FlatAppearance.BorderSize = 0;
            this.jcbtnMaximizedOrNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnMaximizedOrNormal.Location = new System.Drawing.Point(837, 0);
            this.jcbtnMaximizedOrNormal.Margin = new System.Windows.Forms.Padding(0);
            this.jcbtnMaximizedOrNormal.Name = "jcbtnMaximizedOrNormal";
            this.jcbtnMaximizedOrNormal.Selectable = false;
            this.jcbtnMaximizedOrNormal.Size = new System.Drawing.Size(31, 31);
            this.jcbtnMaximizedOrNormal.TabIndex = 3;
            this.jcbtnMaximizedOrNormal.ToolTipText = "还原";
            this.jcbtnMaximizedOrNormal.UseVisualStyleBackColor = false;
            this.jcbtnMaximizedOrNormal.Click += new System.EventHandler(this.jcbtnMaximizedOrNormal_Click);
            // 
            // jcstbtnClose
            // 
            this.jcstbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcstbtnClose.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.jcstbtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcstbtnClose.BackgroundImages = new System.Drawing.Image[3];
            this.jcstbtnClose.FlatAppearance.BorderSize = 0;
            this.jcstbtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcstbtnClose.Location = new System.Drawing.Point(868, 0);
            this.jcstbtnClose.Margin = new System.Windows.Forms.Padding(0);
            this.jcstbtnClose.Name = "jcstbtnClose";
            this.jcstbtnClose.Selectable = false;
            this.jcstbtnClose.Size = new System.Drawing.Size(31, 31);
            this.jcstbtnClose.TabIndex = 3;
            this.jcstbtnClose.ToolTipText = "关闭";
            this.jcstbtnClose.UseVisualStyleBackColor = false;
            this.jcstbtnClose.Click += new System.EventHandler(this.jcstbtnCloss_Click);
            // 
            // plSearchFace
            // 
            this.plSearchFace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plSearchFace.Location = new System.Drawing.Point(490, 49);
            this.plSearchFace.Name = "plSearchFace";
            this.plSearchFace.Size = new System.Drawing.Size(112, 28);
            this.plSearchFace.TabIndex = 15;
            // 
            // plconnect
            // 
            this.plconnect.Location = new System.Drawing.Point(0, 122);
            this.plconnect.Name = "plconnect";
            this.plconnect.Size = new System.Drawing.Size(230, 10);
            this.plconnect.TabIndex = 17;
            this.plconnect.Visible = false;
            // 
            // plLogo
            // 
            this.plLogo.BackColor = System.Drawing.Color.Transparent;
            this.plLogo.Location = new System.Drawing.Point(5, 5);
            this.plLogo.Name = "plLogo";
            this.plLogo.Size = new System.Drawing.Size(25, 19);
            this.plLogo.TabIndex = 18;
            // 
            // searchView
            // 
            this.searchView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchView.Location = new System.Drawing.Point(487, 82);
            this.searchView.Name = "searchView";
            this.searchView.Size = new System.Drawing.Size(389, 34);
            this.searchView.TabIndex = 19;
            this.searchView.TabStop = false;
            // 
            // Header
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Controls.Add(this.searchView);
            this.Controls.Add(this.plLogo);
            this.Controls.Add(this.plconnect);
            this.Controls.Add(this.plSearchFace);
            this.Controls.Add(this.jcrdobtnDownloadManager);
            this.Controls.Add(this.jcrdobtnDownloadAssistant);
            this.Controls.Add(this.jcrdobtnLearningResource);
            this.Controls.Add(this.jcrdobtnHomePage);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.lblFeedback);
            this.Controls.Add(this.jcbtnSystemSetup);
            this.Controls.Add(this.jcbtnMinimized);
            this.Controls.Add(this.jcbtnMaximizedOrNormal);
            this.Controls.Add(this.jcstbtnClose);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(900, 128);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Header_MouseDown);
            this.SizeChanged += new System.EventHandler(this.Header_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.ExtendedControls.ZButton.JCustomButton jcstbtnClose;
        private Controls.ExtendedControls.ZButton.JCustomButton jcbtnMaximizedOrNormal;
        private Controls.ExtendedControls.ZButton.JCustomButton jcbtnMinimized;
        private Controls.ExtendedControls.ZButton.JCustomButton jcbtnSystemSetup;
        private Controls.ExtendedControls.ZLabel.JLable lblFeedback;
        private System.Windows.Forms.Label lblLogo;
        private Controls.ExtendedControls.ZButton.JCustomRadioButton jcrdobtnHomePage;
        private System.Windows.Forms.Panel plSearchFace;
        public Controls.ExtendedControls.ZButton.JCustomRadioButton jcrdobtnLearningResource;
        public Controls.ExtendedControls.ZButton.JCustomRadioButton jcrdobtnDownloadAssistant;
        public Controls.ExtendedControls.ZButton.JCustomRadioButton jcrdobtnDownloadManager;
        private System.Windows.Forms.Panel plLogo;
        public System.Windows.Forms.Panel plconnect;
        private ServiceAuxiliaryModules.Search.SearchView searchView;

    }
}

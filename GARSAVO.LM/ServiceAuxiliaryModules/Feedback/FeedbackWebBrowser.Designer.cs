using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.CustomControls.ZTitleBar;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Controls.CustomControls.ZTitleBar;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Feedback
{
    partial class FeedbackWebBrowser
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.webbwFeedback = new System.Windows.Forms.WebBrowser();
            this.jTitleBar = new JTitleBar();
            ((System.ComponentModel.ISupportInitialize)(this.jTitleBar.PctTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // webbwFeedback
            // 
            this.webbwFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webbwFeedback.IsWebBrowserContextMenuEnabled = false;
            this.webbwFeedback.Location = new System.Drawing.Point(8, 31);
            this.webbwFeedback.Margin = new System.Windows.Forms.Padding(0);
            this.webbwFeedback.Name = "webbwFeedback";
            this.webbwFeedback.ScrollBarsEnabled = false;
            this.webbwFeedback.Size = new System.Drawing.Size(716, 526);
            this.webbwFeedback.TabIndex = 0;
            this.webbwFeedback.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // jTitleBar
            // 
            this.jTitleBar.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.jTitleBar.Dock = DockStyle.Top;
            this.jTitleBar.LbTitle.AutoSize = true;
            this.jTitleBar.LbTitle.BackColor = System.Drawing.Color.Transparent;
            this.jTitleBar.LbTitle.Location = new System.Drawing.Point(30, 6);
            this.jTitleBar.LbTitle.Name = "lbTitle";
            this.jTitleBar.LbTitle.Size = new System.Drawing.Size(53, 12);
            this.jTitleBar.LbTitle.TabIndex = 2;
            this.jTitleBar.LbTitle.Text = "意见反馈";
            this.jTitleBar.Location = new System.Drawing.Point(1, 1);
            this.jTitleBar.Name = "jTitleBar";
            this.jTitleBar.PctTitle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.jTitleBar.PctTitle.Location = new System.Drawing.Point(3, 2);
            this.jTitleBar.PctTitle.Name = "pctTitle";
            this.jTitleBar.PctTitle.Size = new System.Drawing.Size(20, 20);
            this.jTitleBar.PctTitle.TabIndex = 1;
            this.jTitleBar.PctTitle.TabStop = false;
            this.jTitleBar.Size = new System.Drawing.Size(730, 27);
            this.jTitleBar.TabIndex = 1;
            this.jTitleBar.CloseForm += new EventHandler(jTitleBar_CloseForm);
            // 
            // FeedbackWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(732, 564);
            this.Controls.Add(this.jTitleBar);
            this.Controls.Add(this.webbwFeedback);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FeedbackWebBrowser";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FeedbackWebBrowser_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.jTitleBar.PctTitle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.WebBrowser webbwFeedback;
        private JTitleBar jTitleBar;

    }
}

/*
 * Floating box that shows a read-only synopsis in a borderless rich text box over a skin
 * background. ReText cleans the text, puts it in the box and scrolls to the top. Visibled picks
 * one of three backgrounds with a matching outline, then shows the control. The three outlines
 * differ only in how high a pointer sits on the right edge. Both ReText and Visibled assign
 * Region, so whichever runs last decides the shape.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View
{
    public class JRichMessageView : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so callers can reach the box directly as well as through ReText.
        /// </summary>
        public RichTextBox rtbSynopsis;

        public JRichMessageView()
        {
            InitializeComponent();
        }

        public string ReText
        {
            set
            {
                    // Empty text, or text containing the marker string, is replaced by a fixed
                    // placeholder before cleaning.
                    if (value == "" || value.Contains("拷贝"))
                    {
                        value = "无简介！";
                    }
                    this.rtbSynopsis.Text = HandleIntroContent(value); ;
                    // Region comes from DrawRegion at the current size, replacing any pointer
                    // outline set by Visibled.
                    this.Region = DrawRegion.GetRegion(this.Width, this.Height, 1);
                    // Puts the caret at the start with nothing selected, so ScrollToCaret shows
                    // the top of the text.
                    this.rtbSynopsis.Select(0, 0);
                 
                    this.rtbSynopsis.ScrollToCaret();
            }

        }

        /// <summary>
        /// 处理介绍信息内容的特殊字符
        /// </summary>
        /// <param name="sourceContent">原始介绍内容</param>
        /// <returns>处理后可以正常显示的介绍内容</returns>
        private string HandleIntroContent(string sourceContent)
        {
            // Because of the @, the first pattern is the four literal characters backslash, r,
            // backslash, n found in the stored text, not a real line break. The replacements run
            // in order, so "&amp;nbsp;" becomes " nbsp;" and not a single space.
            return sourceContent.Replace(@"\r\n", Environment.NewLine).Replace("&amp;"," ").Replace("&nbsp;", " ").Replace("&#39;", "'");    // 替换空格，替换“与”，替换单引号
        }

        /// <summary>
        /// Outline for state 1. Corners are cut by 6-pixel diagonal lines rather than arcs, and the
        /// body ends 10 pixels short of the right edge so the pointer can use that strip. The
        /// pointer's tip is at (Width, 43) and its base runs from Y 32 to 52.
        /// </summary>
        private Region TGetRoundedRectPath()
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            int cornerRadius = 6;

            graphicsPath.StartFigure();
            // With the default 271x189 size, the top edge runs from X 6 to X 255.
            graphicsPath.AddLine(cornerRadius, 0, this.Width - 10 - cornerRadius, 0);//上
            graphicsPath.AddLine((this.Width - 10 - cornerRadius), 0, this.Width - 10, cornerRadius);
            graphicsPath.AddLine(this.Width - 10, cornerRadius, this.Width - 10, 10);

            graphicsPath.AddLine(this.Width - 10, 10, this.Width - 10, 32);

            // This line starts at the tip, not at the previous end point, so the path itself joins
            // (Width - 10, 32) to the tip, which forms the pointer's upper side.
            graphicsPath.AddLine(this.Width, 43, this.Width - 10, 52);
            graphicsPath.AddLine(this.Width - 10, 52, this.Width - 10, this.Height - cornerRadius - 1);//右

            // The bottom corners are cut one pixel further in than the top ones: they run from
            // Height - 7, against 6 at the top.
            graphicsPath.AddLine(this.Width - 10, (this.Height - cornerRadius) - 1, (this.Width - 10 - cornerRadius) - 1, this.Height);

            graphicsPath.AddLine((this.Width - 10 - cornerRadius) - 1, this.Height, (cornerRadius + 1), this.Height);//下
            graphicsPath.AddLine((cornerRadius + 1), this.Height, 0, (this.Height - cornerRadius) - 1);

            graphicsPath.AddLine(0, (this.Height - cornerRadius) - 1, 0, cornerRadius);//左
            graphicsPath.AddLine(0, cornerRadius, cornerRadius, 0);

            graphicsPath.CloseFigure();

            return new Region(graphicsPath);
        }

        /// <summary>
        /// Same outline as for state 1 with the pointer lower: base from Y 134 to 154, tip at
        /// (Width, 145).
        /// </summary>
        private Region BGetRoundedRectPath()
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            int cornerRadius = 6;

            graphicsPath.StartFigure();
            graphicsPath.AddLine(cornerRadius, 0, this.Width - 10 - cornerRadius, 0);//上
            graphicsPath.AddLine((this.Width - 10 - cornerRadius), 0, this.Width - 10, cornerRadius);
            graphicsPath.AddLine(this.Width - 10, cornerRadius, this.Width - 10, 10);

            graphicsPath.AddLine(this.Width - 10, 10, this.Width - 10, 134);

            graphicsPath.AddLine(this.Width, 145, this.Width - 10, 154);
            graphicsPath.AddLine(this.Width - 10, 154, this.Width - 10, this.Height - cornerRadius - 1);//右

            graphicsPath.AddLine(this.Width - 10, (this.Height - cornerRadius) - 1, (this.Width - 10 - cornerRadius) - 1, this.Height);

            graphicsPath.AddLine((this.Width - 10 - cornerRadius) - 1, this.Height, (cornerRadius + 1), this.Height);//下
            graphicsPath.AddLine((cornerRadius + 1), this.Height, 0, (this.Height - cornerRadius) - 1);

            graphicsPath.AddLine(0, (this.Height - cornerRadius) - 1, 0, cornerRadius);//左
            graphicsPath.AddLine(0, cornerRadius, cornerRadius, 0);

            graphicsPath.CloseFigure();

            return new Region(graphicsPath);
        }

        /// <summary>
        /// Same outline with the pointer in between: base from Y 85 to 105, tip at (Width, 95).
        /// </summary>
        private Region MGetRoundedRectPath()
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            int cornerRadius = 6;

            graphicsPath.StartFigure();
            graphicsPath.AddLine(cornerRadius, 0, this.Width - 10 - cornerRadius, 0);//上
            graphicsPath.AddLine((this.Width - 10 - cornerRadius), 0, this.Width - 10, cornerRadius);
            graphicsPath.AddLine(this.Width - 10, cornerRadius, this.Width - 10, 10);

            graphicsPath.AddLine(this.Width - 10, 10, this.Width - 10, 85);

            graphicsPath.AddLine(this.Width, 95, this.Width - 10, 105);
            graphicsPath.AddLine(this.Width - 10, 105, this.Width - 10, this.Height - cornerRadius - 1);//右

            graphicsPath.AddLine(this.Width - 10, (this.Height - cornerRadius) - 1, (this.Width - 10 - cornerRadius) - 1, this.Height);

            graphicsPath.AddLine((this.Width - 10 - cornerRadius) - 1, this.Height, (cornerRadius + 1), this.Height);//下
            graphicsPath.AddLine((cornerRadius + 1), this.Height, 0, (this.Height - cornerRadius) - 1);

            graphicsPath.AddLine(0, (this.Height - cornerRadius) - 1, 0, cornerRadius);//左
            graphicsPath.AddLine(0, cornerRadius, cornerRadius, 0);

            graphicsPath.CloseFigure();

            return new Region(graphicsPath);
        }

        public void Visibled(int state)
        {
            // 1 puts the pointer high, 2 in the middle and 3 low. Any other value keeps the
            // current background and region but still shows the control.
            switch (state)
            {
                case 1:
                    this.BackgroundImage = SkinResourcesManager.GetImage("float_messagebox_bg");
                    this.Region = TGetRoundedRectPath();
                    break;
                case 2:
                    this.BackgroundImage = SkinResourcesManager.GetImage("float_messagebox_mbg");
                    this.Region = MGetRoundedRectPath();
                    break;
                case 3:
                    this.BackgroundImage = SkinResourcesManager.GetImage("float_messagebox_bbg");
                    this.Region = BGetRoundedRectPath();
                    break;

            }

            this.Visible = true;
        }

        private void JRichMessageView_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The text box sits at (11, 26) inside the default 271x189 control, within its 10-pixel
        /// padding, and the control can't shrink below 150x100.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbSynopsis = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbSynopsis
            // 
            this.rtbSynopsis.BackColor = System.Drawing.Color.White;
            this.rtbSynopsis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbSynopsis.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.rtbSynopsis.Location = new System.Drawing.Point(11, 26);
            this.rtbSynopsis.Name = "rtbSynopsis";
            this.rtbSynopsis.ReadOnly = true;
            this.rtbSynopsis.Size = new System.Drawing.Size(234, 152);
            this.rtbSynopsis.TabIndex = 1;
            this.rtbSynopsis.Text = "";
            // 
            // JRichMessageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.rtbSynopsis);
            this.MinimumSize = new System.Drawing.Size(150, 100);
            this.Name = "JRichMessageView";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(271, 189);
            this.MouseEnter += new System.EventHandler(this.JRichMessageView_MouseEnter);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

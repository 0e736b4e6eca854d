/*
 * Panel that cycles through hint texts read from Config\Hints.xml, drawn inside a speech-bubble
 * region with its tail on the right. A 10-second timer alternates: odd ticks hide the balloon and
 * even ticks advance to the next hint and show it. Show resizes the panel to fit its text while
 * keeping the right edge where it was when the balloon was last hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Hints
{
    public partial class Balloon : Panel
    {
        //内容
        private List<string> hints = new List<string>();
        //内容
        private string hintText = string.Empty;
        //计时器
        private Timer timer = new Timer();
        /// <summary>
        /// Incremented before each lookup; reset to 0 once it passes the end of hints.
        /// </summary>
        private int currentHintIndex = 0;
        private int timeCount = 0;
        /// <summary>
        /// Width saved by Balloon_VisibleChanged on hiding; SetWidth uses it to keep the right edge
        /// fixed.
        /// </summary>
        private int LastWidth = 0;

        public Balloon()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                // A missing or malformed hints file makes XmlDocument.Load throw out of this
                // constructor.
                LoadHints();
            }

            timer.Interval = 10 * 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();

            this.LoadSking();
        }

        public void Show(string hintText)
        {
            // Stopping and restarting the timer gives every shown hint a full interval before the
            // next tick.
            timer.Stop();

            this.SetWidth(hintText);
            this.hintText = hintText;
            // Rebuilt after SetWidth so that the bubble outline matches the new width.
            this.Region = this.GetRoundedRectPath();

            this.Refresh();
            this.Visible = true;

            if (!LMSysEnvironment.DesignMode)
            {
                timer.Start();
            }
        }

        private void LoadSking()
        {
            this.BackgroundImage = SkinResourcesManager.GetImage("hint_main_bg");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush drawBrush = new SolidBrush(Color.Black))
            {
                Font drawFont = new Font("宋体", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                // The text box ends 50 pixels short of the right edge, which keeps the text clear
                // of the 30-pixel tail strip.
                e.Graphics.DrawString(hintText, drawFont, drawBrush, new Rectangle(20, 25, this.Width - 50, this.Height - 25), new StringFormat());

                drawFont = new Font("宋体", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                e.Graphics.DrawString("温馨提示：", drawFont, drawBrush, new Rectangle(5, 5, 100, 40), new StringFormat());
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timeCount++;

            // Ticks alternate, so with N hints the cycle runs hide, show, hide, show, and so on.
            // When the index passes the end, both counters reset and the balloon, already hidden
            // by the previous odd tick, stays hidden for that tick.
            if ((timeCount % 2) == 0)
            {
                this.currentHintIndex++;
                if (currentHintIndex < hints.Count)
                {
                    this.Show(hints[currentHintIndex]);
                    return;
                }
                else
                {
                    currentHintIndex = 0;
                    timeCount = 0;
                    return;
                }
            }

            this.Visible = false;
        }

        private void SetWidth(string text)
        {
            this.Height = 60;
            // Example: a 30-character text gives (15 + 1) * 16 + 60 = 316; a 10-character text
            // gives 156, which is raised to the 200 minimum.
            int width = (text.Length / 2 + 1) * 16 + 60;
            if (width < 200)
                width = 200;
            // After a hide, Width is 0 and X + LastWidth is the old right edge; shifting X left by
            // the new width keeps that edge in place.
            this.Location = new Point(this.Location.X + LastWidth - width, this.Location.Y);
            this.Width = width;
        }

        private Region GetRoundedRectPath()
        {
            GraphicsPath p = new GraphicsPath();
            int line = 1;

            p.StartFigure(); //开始画

            //上边框画线
            p.AddLine(line, 0, Width - 30 - line, 0);

            //右边框画线
            p.AddLine(Width - 30 - line, 0, Width - 30, line);
            // The body spans the left Width - 30 pixels; the corners are cut by one pixel, and the
            // tail runs from y 10 to y 22 with its tip at (Width, 30).
            p.AddLine(Width - 30, line, Width - 30, 10);
            p.AddLine(Width - 30, 10, Width, 30);
            p.AddLine(Width, 30, Width - 30, 22);
            p.AddLine(Width - 30, 22, Width - 30, Height - line - 1);
            p.AddLine(Width - 30, Height - line - 1, Width - 30 - line - 1, Height);

            //下边框画线
            p.AddLine(Width - 30 - line - 1, Height, line + 1, Height);

            //左下角及左边框画线
            p.AddLine(line + 1, Height, 0, Height - line - 1);
            p.AddLine(0, Height - line - 1, 0, line);
            p.AddLine(0, line, line, 0);

            p.CloseFigure();//完成绘制

            return new Region(p);
        }

        private void LoadHints()
        {
            XmlDocument xmld = new XmlDocument();
            xmld.Load(Path.Combine(LMSysEnvironment.StartupPath, @"Config\Hints.xml"));
            foreach (XmlNode node in xmld.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                    {
                        // An element with no "text" attribute adds an empty string, because
                        // GetAttribute returns empty rather than null.
                        hints.Add(element.GetAttribute("text"));
                    }
                }
            }
        }

        private void Balloon_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // Collapsing to zero width while hidden lets SetWidth measure the old right edge
                // from X + LastWidth.
                this.LastWidth = this.Width;
                this.Width = 0;
            }
        }
    }
}

/*
 * A borderless popup form that shows grouped text items in a JTextGridViewControl, paints a
 * skinned frame from one background image and clips itself to a notched outline. AddItems fills
 * the grid and sets the form height from the control, and Visibled must run after that so the clip
 * outline uses the final Width and Height. A ColumnNumber set before AddItems applies to the
 * groups it creates.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView
{
    public class JTextGridViewForm : Form
    {
        private IContainer components;

        public JTextGridViewControl jTextGridViewControl;
        /// <summary>
        /// Column count given to each group built by AddItems, not the control's own ColumnNumber,
        /// which InitializeComponent sets to 4.
        /// </summary>
        private int columnNumber = 5;
        public int ColumnNumber
        {
            set { columnNumber = value; }
        }

        public JTextGridViewForm() { InitializeComponent(); }

        public void AddItems(Dictionary<string, List<JTextGridViewItem>> dicItemInfo, int currentItemId)
        {

            jTextGridViewControl.DisplayStyle = JGridViewDisplayStyle.Group;
            ///添加选项
            foreach (string one in dicItemInfo.Keys)
            {
                JTextGridViewGroup.JGridViewGroupHeader customHeader = new JTextGridViewGroup.JGridViewGroupHeader() { Text = one + "：" };
                JTextGridViewGroup customGroup = new JTextGridViewGroup() { Header = customHeader, ColumnNumber = columnNumber, ItemSize = new Size(80, 23) };
                jTextGridViewControl.Groups.Add(customGroup);
                for (int i = 0; i < dicItemInfo[one].Count; i++)
                {
                    // Every item whose ID matches is marked selected, so duplicate IDs give
                    // several selections.
                    if (dicItemInfo[one][i].ID == currentItemId)
                    {
                        dicItemInfo[one][i].Selected = true;
                    }
                    // Each item goes into both the control's flat Items list and its group's
                    // Items.
                    jTextGridViewControl.Items.Add(dicItemInfo[one][i]);
                    customGroup.Items.Add(dicItemInfo[one][i]);
                }
            }
            jTextGridViewControl.CustomRefresh();
            // The 30 extra pixels match the form's top padding of 20 plus bottom padding of 10.
            this.Height = jTextGridViewControl.Height + 30;
        }

        /// <summary>
        /// Draws a frame 439 pixels wide, the ClientSize width. The top 20 image rows are copied as
        /// they are, the single row at y 20 is tiled down both sides, and image rows 20 to 27 are
        /// stretched into the bottom 10 pixels.
        /// </summary>
        private void JTextGridViewForm_Paint(object sender, PaintEventArgs e)
        {
            Image imgTop = SkinResourcesManager.GetImage("GridView_bg");
            //绘制框：上
            e.Graphics.DrawImage(imgTop, new Rectangle(0, 0, 439, 20), 0, 0, 439, 20, GraphicsUnit.Pixel);
            //绘制框：左右
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetWrapMode(WrapMode.TileFlipY);
                e.Graphics.DrawImage(imgTop, new Rectangle(0, 20, 439, Height - 28), 0, 20, 439, 1, GraphicsUnit.Pixel, ia);
            }
            //绘制框：下
            e.Graphics.DrawImage(imgTop, new Rectangle(0, Height - 10, 439, 10), 0, 20, 439, 8, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Traces the form outline. The top edge sits at y 7 except for a small peak reaching y 0
        /// between x 339 and 357, and every corner is cut by a short diagonal.
        /// </summary>
        private Region GetRoundedRectPath()
        {
            GraphicsPath FormPath = new GraphicsPath();
            int iCurveWidth = 2;
            FormPath.StartFigure();

            FormPath.AddLine(iCurveWidth, 7, 339, 7);
            FormPath.AddLine(339, 7, 346, 0);
            FormPath.AddLine(348, 0, 356, 7);
            FormPath.AddLine(357, 7, Width - iCurveWidth - 2, 7);
            FormPath.AddLine(Width - iCurveWidth - 2, 7, Width, 8 + iCurveWidth);
            FormPath.AddLine(Width, 8 + iCurveWidth, Width, Height - 7 - iCurveWidth);
            FormPath.AddLine(Width, Height - 7 - iCurveWidth - 2, Width, Height - iCurveWidth - 3);


            FormPath.AddLine(Width, Height - iCurveWidth - 3, Width - iCurveWidth - 3, Height);
            FormPath.AddLine(Width - iCurveWidth - 3, Height, iCurveWidth + 3, Height);
            FormPath.AddLine(iCurveWidth + 3, Height, 0, Height - iCurveWidth - 3);

            FormPath.AddLine(0, Height - iCurveWidth - 3, 0, iCurveWidth + 7);
            FormPath.AddLine(0, 7 + iCurveWidth, iCurveWidth, 7);
            FormPath.CloseFigure();
            return new Region(FormPath);
        }
        /// <summary>
        /// 显示前执行
        /// </summary>
        public void Visibled()
        {
            // GetRoundedRectPath reads the current Width and Height, so this must follow any
            // resize.
            this.Region = GetRoundedRectPath();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.jTextGridViewControl = new GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.JTextGridViewControl();
            this.SuspendLayout();

            this.jTextGridViewControl.AutoSize = true;
            this.jTextGridViewControl.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.jTextGridViewControl.ColumnNumber = 4;
            this.jTextGridViewControl.DisplayStyle = GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.JGridViewDisplayStyle.Tile;
            this.jTextGridViewControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.jTextGridViewControl.ItemSize = new System.Drawing.Size(120, 80);
            this.jTextGridViewControl.Location = new System.Drawing.Point(10, 20);
            this.jTextGridViewControl.Name = "jTextGridViewControl";
            this.jTextGridViewControl.Padding = new System.Windows.Forms.Padding(10, 10, 20, 10);
            this.jTextGridViewControl.SelectedTextGridViewItem = null;
            this.jTextGridViewControl.Size = new System.Drawing.Size(419, 20);
            this.jTextGridViewControl.TabIndex = 0;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(248, 248, 248);
            this.ClientSize = new System.Drawing.Size(439, 198);
            this.Controls.Add(this.jTextGridViewControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "JTextGridViewForm";
            this.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "JTextGridViewForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(JTextGridViewForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

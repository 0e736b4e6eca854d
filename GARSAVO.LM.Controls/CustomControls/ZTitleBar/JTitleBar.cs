/*
 * A strip for the top of a form that shows an icon box, a title label and a close button, and lets
 * the user drag the hosting form by pressing on the strip or on the label. Dragging is handed to
 * Windows: a single-click mouse-down releases mouse capture and sends the form a move system
 * command, so Windows runs the move loop. The close button closes nothing itself; it raises
 * CloseForm and leaves the action to subscribers.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GARSAVO.LM.Controls.CustomControls.ZTitleBar
{
    /// <summary>
    /// 标题栏，包含功能：拖动，关闭，log，名称
    /// </summary>
    public class JTitleBar : UserControl
    {
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        private const int HTCAPTION = 0x0002;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        #region 属性访问
        /// <summary>
        /// 控制显示区
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        /// 厂商Log
        public PictureBox PctTitle
        {
            // Returns the PictureBox built in InitializeComponent. The Content attribute lets the
            // designer save edits to its properties, such as its image, into the hosting form's
            // code.
            get { return pctTitle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        /// 呈现标题
        public Label LbTitle
        {
            get { return lbTitle; }
        }
        #endregion

        public JTitleBar(){
            InitializeComponent();
        }

        #region 动态控安
        private System.ComponentModel.IContainer components;
        public PictureBox pctTitle;
        public Label lbTitle;
        public GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbtnClose;
        #endregion

        #region 拖动
        private void JTitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Only single clicks start a drag. The second press of a double-click arrives with
            // Clicks = 2 and is ignored here.
            if (e.Clicks == 1)
            {
                Form form = this.FindForm();
                // With no containing form there is nothing to move, so the press is dropped.
                if (form == null)
                    return;
                // Capture is released first because the press has captured the mouse to this
                // control. SC_MOVE + HTCAPTION as wParam then starts a caption-style drag of the
                // form.
                ReleaseCapture();
                SendMessage(form.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }


        /// <summary>
        /// Repeats the bar's drag logic, because presses on the label go to the label and never
        /// reach the bar's MouseDown handler.
        /// </summary>
        private void lbTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1)
            {
                Form form = this.FindForm();
                if (form == null)
                    return;
                ReleaseCapture();
                SendMessage(form.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
        }
        #endregion

        #region 关闭为给
        public event EventHandler CloseForm;

        /// <summary>
        /// Raises CloseForm with the title bar as sender; with no subscribers, the close click has
        /// no effect.
        /// </summary>
        protected void OnCloseForm(EventArgs e)
        {
            if (CloseForm != null)
            {
                CloseForm(this, e);
            }
        }

        private void jcbtnClose_Click(object sender, EventArgs e)
        {
            OnCloseForm(e);
        }
        #endregion

        #region ComponentModel 自动生成部分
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
            this.pctTitle = new System.Windows.Forms.PictureBox();
            this.lbTitle = new System.Windows.Forms.Label();
            this.jcbtnClose = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pctTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // pctTitle
            // 
            this.pctTitle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pctTitle.Location = new System.Drawing.Point(3, 2);
            this.pctTitle.Name = "pctTitle";
            this.pctTitle.Size = new System.Drawing.Size(20, 20);
            this.pctTitle.TabIndex = 1;
            this.pctTitle.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Location = new System.Drawing.Point(30, 6);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(29, 12);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "标题";
            this.lbTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbTitle_MouseDown);
            // 
            // jcbtnClose
            // 
            this.jcbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.jcbtnClose.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.jcbtnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.jcbtnClose.BackgroundImages = new System.Drawing.Image[3];
            this.jcbtnClose.FlatAppearance.BorderSize = 0;
            this.jcbtnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbtnClose.Location = new System.Drawing.Point(630, 0);
            this.jcbtnClose.Name = "jcbtnClose";
            this.jcbtnClose.Selectable = false;
            this.jcbtnClose.Size = new System.Drawing.Size(38, 20);
            this.jcbtnClose.TabIndex = 0;
            this.jcbtnClose.UseVisualStyleBackColor = false;
            this.jcbtnClose.Click += new System.EventHandler(this.jcbtnClose_Click);
            // 
            // JTitleBar
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.pctTitle);
            this.Controls.Add(this.jcbtnClose);
            this.Name = "JTitleBar";
            this.Size = new System.Drawing.Size(668, 25);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.JTitleBar_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pctTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}

/*
 * Shows one shared, borderless, skinned modal message form. Static ShowDialog overloads first set
 * up that shared form: the text, the icon, whether Cancel is visible and which check boxes show.
 * They then call ShowDialog on the thread of the form given through OwnForm. The isShow flag and
 * the Visible check make a second call return Cancel while a box is already open. FormClosed puts
 * the shared form back to its defaults. A shutdown variant starts a one-second timer that counts
 * down and paints the remaining seconds, then answers OK when it reaches zero. While the form is
 * active, Enter and Escape are registered as hotkeys and handled in WndProc.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.ExtendedControls.ZButton;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.Controls.UserControls.ZMessageBox
{
    /// <summary>
    /// 自定义 消息框
    /// </summary>
    public class JCustomMessageBox : Form
    {
        /// <summary>
        /// 消息框
        /// </summary>
        public static JCustomMessageBox jCustomMessageBox = new JCustomMessageBox();

        /// <summary>
        /// 消息框文本
        /// </summary>
        public string messageText = "";

        /// <summary>
        /// Maps an icon kind to a skin image name. MessageBoxIcon.Error has the same value as Hand
        /// and Information has the same value as Asterisk, so those kinds find these entries too.
        /// </summary>
        Dictionary<MessageBoxIcon, string> messageBoxIcons = new Dictionary<MessageBoxIcon, string>();

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread, the same thread that paints.
        /// </summary>
        Timer timer = new Timer();

        /// <summary>
        /// Seconds left in the shutdown countdown. FormClosed resets it to 30.
        /// </summary>
        int closeTime = 30;

        /// <summary>
        /// Set only by ShowCloseComputerDialog. It turns on the countdown text in Paint.
        /// </summary>
        private bool autoCloseFlag;

        #region 设计器

        private System.ComponentModel.IContainer components = null;

        private PictureBox pctIcon;
        private JCheckBox jchkAdditionalOption1;
        private JCheckBox jchkNoTip;
        private JCustomButton jcstbtnCancel;
        private JCheckBox jchkAdditionalOption2;
        private JCustomButton jcbClose;
        private JCustomButton jcstbtnOK;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK starts at (71, 214) and Cancel at (206, 214). When Cancel is hidden, OK moves into
        /// Cancel's spot. All three check boxes start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pctIcon = new PictureBox();
            this.jcstbtnOK = new JCustomButton();
            this.jcbClose = new JCustomButton();
            this.jchkNoTip = new JCheckBox();
            this.jcstbtnCancel = new JCustomButton();
            this.jchkAdditionalOption2 = new JCheckBox();
            this.jchkAdditionalOption1 = new JCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pctIcon
            // 
            this.pctIcon.BackColor = SystemColors.ActiveBorder;
            this.pctIcon.Location = new Point(15, 55);
            this.pctIcon.Name = "pctIcon";
            this.pctIcon.Size = new Size(80, 100);
            this.pctIcon.TabIndex = 4;
            this.pctIcon.TabStop = false;
            // 
            // jcstbtnOK
            // 
            this.jcstbtnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.jcstbtnOK.BackgroundImages = new Image[3];
            this.jcstbtnOK.FlatAppearance.BorderSize = 0;
            this.jcstbtnOK.FlatStyle = FlatStyle.Flat;
            this.jcstbtnOK.Location = new Point(71, 214);
            this.jcstbtnOK.Name = "jcstbtnOK";
            this.jcstbtnOK.Selectable = false;
            this.jcstbtnOK.Size = new Size(112, 38);
            this.jcstbtnOK.TabIndex = 14;
            this.jcstbtnOK.ToolTipText = "";
            this.jcstbtnOK.UseVisualStyleBackColor = true;
            this.jcstbtnOK.Click += new EventHandler(this.jcstbtnOK_Click);
            // 
            // jcbClose
            // 
            this.jcbClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.jcbClose.BackgroundImages = new Image[3];
            this.jcbClose.FlatAppearance.BorderSize = 0;
            this.jcbClose.FlatStyle = FlatStyle.Flat;
            this.jcbClose.Location = new Point(335, 3);
            this.jcbClose.Name = "jcbClose";
            this.jcbClose.Selectable = false;
            this.jcbClose.Size = new Size(42, 42);
            this.jcbClose.TabIndex = 13;
            this.jcbClose.ToolTipText = "";
            this.jcbClose.UseVisualStyleBackColor = true;
            this.jcbClose.Click += new EventHandler(this.jcbClose_Click);
            // 
            // jchkNoTip
            // 
            this.jchkNoTip.AutoSize = true;
            this.jchkNoTip.BackColor = Color.Transparent;
            this.jchkNoTip.Location = new Point(39, 192);
            this.jchkNoTip.Name = "jchkNoTip";
            this.jchkNoTip.Selectable = false;
            this.jchkNoTip.Size = new Size(72, 16);
            this.jchkNoTip.TabIndex = 12;
            this.jchkNoTip.Text = "不再提示";
            this.jchkNoTip.UseVisualStyleBackColor = false;
            this.jchkNoTip.Visible = false;
            // 
            // jcstbtnCancel
            // 
            this.jcstbtnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.jcstbtnCancel.BackgroundImages = new Image[3];
            this.jcstbtnCancel.Cursor = Cursors.Hand;
            this.jcstbtnCancel.FlatAppearance.BorderSize = 0;
            this.jcstbtnCancel.FlatStyle = FlatStyle.Flat;
            this.jcstbtnCancel.Location = new Point(206, 214);
            this.jcstbtnCancel.Name = "jcstbtnCancel";
            this.jcstbtnCancel.Selectable = false;
            this.jcstbtnCancel.Size = new Size(112, 38);
            this.jcstbtnCancel.TabIndex = 11;
            this.jcstbtnCancel.ToolTipText = "";
            this.jcstbtnCancel.UseVisualStyleBackColor = true;
            this.jcstbtnCancel.Click += new EventHandler(this.jcstbtnCancel_Click);
            // 
            // jchkAdditionalOption2
            // 
            this.jchkAdditionalOption2.AutoSize = true;
            this.jchkAdditionalOption2.BackColor = Color.Transparent;
            this.jchkAdditionalOption2.Location = new Point(283, 192);
            this.jchkAdditionalOption2.Name = "jchkAdditionalOption2";
            this.jchkAdditionalOption2.Selectable = false;
            this.jchkAdditionalOption2.Size = new Size(78, 16);
            this.jchkAdditionalOption2.TabIndex = 8;
            this.jchkAdditionalOption2.Text = "附加选项2";
            this.jchkAdditionalOption2.UseVisualStyleBackColor = false;
            this.jchkAdditionalOption2.Visible = false;
            // 
            // jchkAdditionalOption1
            // 
            this.jchkAdditionalOption1.AutoSize = true;
            this.jchkAdditionalOption1.BackColor = Color.Transparent;
            this.jchkAdditionalOption1.Location = new Point(139, 167);
            this.jchkAdditionalOption1.Name = "jchkAdditionalOption1";
            this.jchkAdditionalOption1.Selectable = false;
            this.jchkAdditionalOption1.Size = new Size(78, 16);
            this.jchkAdditionalOption1.TabIndex = 8;
            this.jchkAdditionalOption1.Text = "附加选项1";
            this.jchkAdditionalOption1.UseVisualStyleBackColor = false;
            this.jchkAdditionalOption1.Visible = false;
            // 
            // JCustomMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(381, 262);
            this.Controls.Add(this.jcstbtnOK);
            this.Controls.Add(this.jcbClose);
            this.Controls.Add(this.jchkNoTip);
            this.Controls.Add(this.jcstbtnCancel);
            this.Controls.Add(this.jchkAdditionalOption2);
            this.Controls.Add(this.jchkAdditionalOption1);
            this.Controls.Add(this.pctIcon);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "JCustomMessageBox";
            this.Padding = new Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Deactivate += new EventHandler(this.JCustomMessageBox_Deactivate);
            this.Load += new EventHandler(this.JCustomMessageBox_Load);
            this.Paint += new PaintEventHandler(this.JCustomMessageBox_Paint);
            this.Shown += new EventHandler(this.JCustomMessageBox_Shown);
            this.Activated += new EventHandler(this.JCustomMessageBox_Activated);
            this.FormClosed += new FormClosedEventHandler(this.JCustomMessageBox_FormClosed);
            this.MouseDown += new MouseEventHandler(this.JCustomMessageBox_MouseDown);
            this.FormClosing += new FormClosingEventHandler(this.JCustomMessageBox_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pctIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 消息框 初始化
        /// </summary>
        public JCustomMessageBox()
        {
            InitializeComponent();

            messageBoxIcons.Add(MessageBoxIcon.Hand, "messagebox_error");
            messageBoxIcons.Add(MessageBoxIcon.Question, "messagebox_question");
            messageBoxIcons.Add(MessageBoxIcon.Exclamation, "messagebox_hint");
            messageBoxIcons.Add(MessageBoxIcon.Asterisk, "messagebox_close");

            // LoadSkins, called next, replaces this region with one built from a different last
            // argument.
            this.Region = DrawRegion.GetRegion(this.Width, this.Height, 3);

            LoadSkins();

            // Only sets up the timer. It starts only in ShowCloseComputerDialog.
            SetTimer();
        }

        /// <summary>
        /// 加载皮肤
        /// </summary>
        private void LoadSkins()
        {
            this.Region = DrawRegion.GetRegion(this.Width, this.Height, 1);

            this.BackgroundImage = SkinResourcesManager.GetImage("messagebox_bg");

            jcbClose.InitializeBackgroundImages(SkinResourcesManager.GetImage("messagebox_formClose"));
                        
            jcstbtnOK.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_sure"));

            jcstbtnCancel.InitializeBackgroundImages(SkinResourcesManager.GetImage("systemsetup_cancel"));
        }

        private void SetTimer()
        {
            timer.Interval = 1000;
            // The handler is attached once here because the one shared instance is reused for
            // every show.
            timer.Tick += new EventHandler(timer_Tick);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            closeTime--;
            // Repaints only the counter rectangle, the same one Paint uses for the seconds text.
            this.Invalidate(new Rectangle(250, 143, 40, 18));
            if (closeTime == 0)
            {
                // Setting DialogResult on a modal form closes it. After 30 one-second ticks, the
                // shutdown prompt returns OK.
                jCustomMessageBox.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="messageBoxIcon"></param>
        /// <returns></returns>
		public static DialogResult ShowDialog(string messageText, MessageBoxIcon messageBoxIcon)
        {
			DialogResult dlr = DialogResult.None;
			if (jCustomMessageBox.Visible) 
			{ 
				return DialogResult.Cancel; 
			} 
		    try
			{
				Form f = ownForm;
				// Invoke runs this on ownForm's UI thread and blocks until the dialog closes, so
				// dlr holds the result once Invoke returns.
				CustomAction ca = new CustomAction(() =>
				{
					jCustomMessageBox.messageText = messageText;
					
					try
					{
					    // An icon kind with no entry keeps whatever image the previous show left.
					    if (jCustomMessageBox.messageBoxIcons.ContainsKey(messageBoxIcon))
					    {
					        jCustomMessageBox.pctIcon.Image = SkinResourcesManager.GetImage(jCustomMessageBox.messageBoxIcons[messageBoxIcon]);
					    }
					}
					catch(Exception) { }
					
					// Every icon except Question hides Cancel and moves OK into its place.
					// FormClosed undoes both changes.
					if (messageBoxIcon != MessageBoxIcon.Question)
					{
						jCustomMessageBox.jcstbtnCancel.Visible = false;
						jCustomMessageBox.jcstbtnOK.Location = new Point(206, 214);
					}
					jCustomMessageBox.TopLevel = true; 
					// isShow is set before the modal loop starts, so overloads that check it
					// return Cancel for the whole time the box is open.
					jCustomMessageBox.Visible = false; isShow = true;
					
					
					//在中央出现
					jCustomMessageBox.StartPosition = FormStartPosition.CenterScreen;

					dlr = jCustomMessageBox.ShowDialog(ownForm);
				});
				// Any exception is swallowed, including one from a null owner when OwnForm was
				// never set. The method then returns DialogResult.None.
				f.Invoke(ca);
			}catch { }
            
			return dlr;
        }

        /// <summary>
        /// 显示错误消息框，附上可手动下载的地址：地址填在消息的空行处（"请\n\n\n新版学习管家。"），没有空行时放在末尾
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="url">下载地址</param>
        /// <returns></returns>
        public static DialogResult ShowDialog(string messageText, string url)
        {
            // "A\n\n\nB" becomes "A\n" + url + "\nB", and the three line breaks are replaced. Text
            // without that gap gets the url on a new line at the end.
            int gap = messageText.IndexOf("\n\n\n");
            return ShowDialog(gap < 0 ? messageText + "\n" + url : messageText.Substring(0, gap) + "\n" + url + "\n" + messageText.Substring(gap + 3), MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="messageBoxIcon"></param>
        /// <param name="messageBoxButtons"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(string messageText, MessageBoxIcon messageBoxIcon, MessageBoxButtons messageBoxButtons)
        {
            if (isShow)
            {
                return DialogResult.Cancel;
            }
            // OK hides Cancel even for a Question icon. Other button sets leave visibility to the
            // icon rule.
            if (messageBoxButtons == MessageBoxButtons.OK)
            {
                jCustomMessageBox.jcstbtnCancel.Visible = false;
            }
            return ShowDialog(messageText, messageBoxIcon);
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="messageBoxIcon"></param>
        /// <param name="noTipCheckBox"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(string messageText, MessageBoxIcon messageBoxIcon, bool noTipCheckBox)
        {
            // This overload does not check isShow, so it changes the check box even when the call
            // that follows returns Cancel.
            jCustomMessageBox.jchkNoTip.Visible = noTipCheckBox;
            return ShowDialog(messageText, messageBoxIcon);
        }

        /// <summary>
        /// 显示消息框
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="messageBoxIcon"></param>
        /// <param name="messageBoxButtons"></param>
        /// <param name="noTipCheckBox"></param>
        /// <returns></returns>
        public static DialogResult ShowDialog(string messageText, MessageBoxIcon messageBoxIcon, MessageBoxButtons messageBoxButtons, bool noTipCheckBox)
        {
            if (isShow)
            {
                return DialogResult.Cancel;
            }
            jCustomMessageBox.jchkNoTip.Visible = noTipCheckBox;
            return ShowDialog(messageText, messageBoxIcon, messageBoxButtons);
        }

        /// <summary>
        /// 显示关机消息框
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowCloseComputerDialog()
        {
            if (isShow)
            {
                return DialogResult.Cancel;
            }
            // The flag and timer are set before showing, so the countdown starts now. An empty
            // message with the Asterisk icon also hides Cancel.
            jCustomMessageBox.autoCloseFlag = true;
            jCustomMessageBox.timer.Start();
            return ShowDialog("", MessageBoxIcon.Asterisk);
        }
		
        #region 私有成员

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern bool SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Written only through the write-only OwnForm property. It is both the Invoke target and
		/// the dialog owner.
		/// </summary>
		private static Form ownForm { get; set; }
		
        /// <summary>
        /// Sending WM_SYSCOMMAND with SC_MOVE plus HTCAPTION after ReleaseCapture starts a window
        /// move as if the caption were dragged.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;

        private const int SC_MOVE = 0xF010;

        private const int HTCAPTION = 0x0002;

        /// <summary>
        /// 不再提示
        /// </summary>
        public static bool NoTip
        {
            get
            {
                // Reading has side effects: it returns the checked state, then unchecks and hides
                // the box. Read it once, after the dialog returns.
                bool noTip = jCustomMessageBox.jchkNoTip.Checked;
                if (noTip)
                {
                    jCustomMessageBox.jchkNoTip.Checked = false;
                }
                jCustomMessageBox.jchkNoTip.Visible = false;
                return noTip;
            }
            set
            {
                jCustomMessageBox.jchkNoTip.Checked = value;
            }
        }

        /// <summary>
        /// 附加功能选项1
        /// </summary>
        public static bool AdditionalOption1
        {
            get
            {
                // FormClosed resets only visibility, so the checked state carries over to later
                // shows unless a caller sets it.
                return jCustomMessageBox.jchkAdditionalOption1.Checked;
            }
            set
            {
                jCustomMessageBox.jchkAdditionalOption1.Checked = value;
            }
        }

        /// <summary>
        /// 附加功能选项2
        /// </summary>
        public static bool AdditionalOption2
        {
            get
            {
                return jCustomMessageBox.jchkAdditionalOption2.Checked;
            }
            set
            {
                jCustomMessageBox.jchkAdditionalOption2.Checked = value;
            }
        }
		
		/// <summary>
        /// 主窗体
        /// </summary>
        public static Form OwnForm
        {
            set
            {
                ownForm = value;
            }
        }

        /// <summary>
        /// 消息窗口是否已显示
        /// </summary>
        private static bool isShow = false;
		
		private delegate void CustomAction();

        #endregion

        #region 事件

        /// <summary>
        /// 移动消息框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        private void jcstbtnCancel_Click(object sender, EventArgs e)
        {
            jCustomMessageBox.DialogResult = DialogResult.Cancel;
        }

        private void jcstbtnOK_Click(object sender, EventArgs e)
        {
            jCustomMessageBox.DialogResult = DialogResult.OK;
        }

        private void JCustomMessageBox_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                // The message wraps inside a 250×110 box at (110, 130), to the right of the icon.
                e.Graphics.DrawString(messageText, SystemFonts.DialogFont, brush, new Rectangle(110, 130, 250, 110), new StringFormat());
            }
            // The shutdown text and the live seconds counter are drawn only while autoCloseFlag is
            // set.
            if (autoCloseFlag)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 236, 153, 20)))
                {
                    Font font = new Font("宋体", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                    e.Graphics.DrawString("自动关机模式已开启", font, brush, new Rectangle(100, 100, 250, 92), new StringFormat());
                }
                using (SolidBrush brush = new SolidBrush(Color.Red))
                {
                    e.Graphics.DrawString(closeTime + "秒", this.Font, brush, new Rectangle(250, 143, 40, 18), new StringFormat());
                }
                using (SolidBrush brush = new SolidBrush(Color.Black))
                {
                    e.Graphics.DrawString("后自动关机", this.Font, brush, new Point(275, 143));
                }
            }
            
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jTitleBar_CloseForm(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 消息框关闭后 初始化变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JCustomMessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the shared instance to its default state so the next overload starts clean.
            // isShow is cleared last, which lets new calls through again.
            jCustomMessageBox.jchkAdditionalOption1.Visible = false;
            jCustomMessageBox.jchkAdditionalOption2.Visible = false;
            jCustomMessageBox.jchkNoTip.Visible = false;
            jCustomMessageBox.autoCloseFlag = false;
            jCustomMessageBox.timer.Stop();
            jCustomMessageBox.closeTime = 30;
            jCustomMessageBox.jcstbtnCancel.Visible = true;
            jCustomMessageBox.jcstbtnOK.Location = new Point(71, 214);

            isShow = false;
        }

        /// <summary>
        /// 显示 删除资料对话框
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowDeleteResourceDialog()
        {
            // Shows option 1 with a delete-files caption. Callers read its state through
            // AdditionalOption1 after the dialog returns.
            jCustomMessageBox.jchkAdditionalOption1.Visible = true;
            jCustomMessageBox.jchkAdditionalOption2.Visible = false;
            jCustomMessageBox.jchkAdditionalOption1.Text = "同时删除资料文件";
            return ShowDialog("您确定要删除这些资料信息吗？", MessageBoxIcon.Question, MessageBoxButtons.OKCancel);
        }

        private void JCustomMessageBox_Shown(object sender, EventArgs e)
        {
            // Sets isShow again here because Visible may still be false between the Visible
            // assignment in ShowDialog and the form appearing.
            isShow = true;
        }

        private void JCustomMessageBox_Deactivate(object sender, EventArgs e)
        {
            // Hotkeys registered with RegisterHotKey apply system-wide, so they are dropped as
            // soon as the box loses focus and Enter or Escape reach other windows again.
            WinHotKey.UnregisterHotKey(this.Handle, 1232);
            WinHotKey.UnregisterHotKey(this.Handle, 1233);
        }

        private void JCustomMessageBox_Activated(object sender, EventArgs e)
        {
            // These IDs must match the cases in WndProc.
            WinHotKey.RegisterHotKey(this.Handle, 1232, WinHotKey.KeyModifiers.None, Keys.Enter);
            WinHotKey.RegisterHotKey(this.Handle, 1233, WinHotKey.KeyModifiers.None, Keys.Escape);
        }

        /// <summary>
        /// 重写窗体消息事件
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // 0x0312 is WM_HOTKEY, and WParam carries the registered hotkey ID.
            if (m.Msg == 0x0312)          //WM_HOTKEY
            {
                IntPtr actionID = m.WParam;
                switch (actionID.ToInt32())
                {
                    case 1232:          //Enter
                        // Setting DialogResult ends the modal loop, so Enter acts like OK and
                        // Escape like Cancel.
                        this.DialogResult = DialogResult.OK;
                        break;
                    case 1233:          //Esc
                        this.DialogResult = DialogResult.Cancel;
                        break;
                }
            }
        }

        /// <summary>
        /// 鼠标移动窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JCustomMessageBox_MouseDown(object sender, MouseEventArgs e)
        {
            //标题栏区域
            if (e.Y < 47)
            {
                // Only presses in the top 47 pixels, the drawn title area, start a drag.
                DragForm.MouseDownMessage(this.Handle);
            }
        }

        private void jcbClose_Click(object sender, EventArgs e)
        {
            // Closing a modal form this way makes ShowDialog return Cancel.
            this.Close();
        }

        private void JCustomMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormUtil.CloseBLEND(this);
        }

        private void JCustomMessageBox_Load(object sender, EventArgs e)
        {
            FormUtil.ShowBLEND(this);
        }

        #endregion
    }
}

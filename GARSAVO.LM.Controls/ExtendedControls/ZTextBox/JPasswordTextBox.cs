/*
 * Password box that shows a gray, unmasked prompt while empty and switches to black, masked
 * characters for real input. The style is picked by comparing the trimmed text with the prompt,
 * and TextChanged does this on every edit. Gaining focus clears a shown prompt, and losing focus
 * with blank text puts the prompt back. Both style methods marshal to the UI thread when called
 * from another thread, and the focus handlers raise their public events after restyling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GARSAVO.LM.Controls.ExtendedControls.ZTextBox 
    /// <summary>
    /// 重写文本框，增加提示用户名的功能。
    /// </summary>
{
    public class JPasswordTextBox : TextBox
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 用户名提示文本
        /// </summary>
        private string promptText = string.Empty;

        /// <summary>
        /// 用户名提示文本
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("提示的文本")]
        public string PromptText
        {
            set
            {
                // The field is set before Text so the TextChanged handler compares against the new
                // prompt and keeps the prompt style; any current text is replaced.
                this.promptText = value;
                this.SetPrompTextFont();
                this.Text = promptText;
            }
            get { return promptText; }
        }

        /// <summary>
        /// Parameterless delegate matching the method, so Invoke can run it on the control's
        /// thread.
        /// </summary>
        private delegate void SetPrompTextFontDelegate();   // 指定提示文字的外观进行设置的委托类型声明

        /// <summary>
        /// 指定提示用户名
        /// </summary>
        public void SetPrompTextFont()
        {
            if (!this.InvokeRequired)
            {
                this.UseSystemPasswordChar = false;
                this.ForeColor = Color.Gray;
            }
            else
            {
                // Invoke blocks until the UI thread has run the call, which there takes the first
                // branch.
                this.Invoke(new SetPrompTextFontDelegate(SetPrompTextFont));
            }
        }

        private delegate void SetTextFontDelegate(); // 指定用户名输入外观进行设置的委托类型声明

        /// <summary>
        /// 指定用户名输入外观
        /// </summary>
        public void SetTextFont()
        {
            if (!this.InvokeRequired)
            {
                this.UseSystemPasswordChar = true;
                this.ForeColor = Color.Black;
            }
            else
            {
                this.Invoke(new SetTextFontDelegate(SetTextFont));
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public JPasswordTextBox()
        {
            this.InitializeComponent();
            this.GotFocus += new EventHandler(JPasswordTextBox_GotFocus);
            this.LostFocus += new EventHandler(JPasswordTextBox_LostFocus);
            this.TextChanged += new EventHandler(JPasswordTextBox_TextChanged);
        }

        private void JPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            // Input whose trimmed value equals the prompt is shown gray and unmasked; with an
            // empty prompt, that holds for empty or all-space text.
            if (Text.Trim().Equals(promptText))
                this.SetPrompTextFont();
            else
                this.SetTextFont();
        }

        /// <summary>
        /// 设置获到焦点后的事件
        /// </summary>
        public event EventHandler JPasswordTextBoxGotFocusEvent;

        /// <summary>
        /// 控件获到焦点时的事件
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">事件参数</param>
        private void JPasswordTextBox_GotFocus(object sender, EventArgs e)
        {
            if (Text.Trim().Equals(promptText))
            {
                this.SetTextFont();
                // Clearing raises TextChanged; empty text differs from a non-empty prompt, so the
                // box stays masked.
                this.Text = string.Empty;
            }

            // Runs in both cases, so the focused box always shows masked black text.
            this.SetTextFont();

            if (this.JPasswordTextBoxGotFocusEvent != null)
            {
                JPasswordTextBoxGotFocusEvent(sender, e);
            }
        }

        /// <summary>
        /// 设置失去焦点后的事件
        /// </summary>
        public event EventHandler JPasswordTextBoxLostFocusEvent;

        /// <summary>
        /// 控件失去焦点时的事件
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">事件参数</param>
        private void JPasswordTextBox_LostFocus(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is replaced by the prompt, and the resulting
            // TextChanged applies the prompt style.
            if (Text.Trim().Equals(string.Empty))
            {
                this.Text = promptText;
            }
            else
            {
                this.SetTextFont();
            }

            if (this.JPasswordTextBoxLostFocusEvent != null)
            {
                JPasswordTextBoxLostFocusEvent(sender, e);
            }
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

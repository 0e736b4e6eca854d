/*
 * A text box that shows a gray prompt while it is empty. On gaining focus it clears text that
 * equals the prompt, and on losing focus with blank text it puts the prompt back. TextChanged
 * picks the colour: gray for blank or prompt text, black otherwise. Each focus handler then
 * forwards to its own public event.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GARSAVO.LM.Controls.ExtendedControls.ZTextBox
{
    public class JContentTextBox : TextBox
    {
        #region 属性

        /// <summary>
        /// 提示的文本
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("提示的文本")]
        [DefaultValue(true)]
        public string PromptText
        {
            get { return promptText; }
            // Setting the prompt always overwrites the current Text and turns it gray, so any
            // typed content is lost.
            set
            {
                promptText = value;
                this.ForeColor = Color.Gray;
                this.Text = promptText;
            }
        }
        private string promptText = "";

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JContentTextBox()
        {
            InitializeComponent();
            //注册获取焦点事件
            this.GotFocus += new System.EventHandler(this.JContentTextBox_GotFocus);
            //注册失去焦点事件
            this.LostFocus += new System.EventHandler(this.JContentTextBox_LostFocus);

            this.TextChanged += new EventHandler(JContentTextBox_TextChanged);
            // Applies the blank-text rule once at construction. promptText is still empty at that
            // point, so the prompt first shows when PromptText is assigned.
            JContentTextBox_LostFocus(null, null);
        }

        #region 自定义一些方法 + void JContentTextBox_TextChanged(object sender, EventArgs e)

        /// <summary>
        /// 文本改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JContentTextBox_TextChanged(object sender, EventArgs e)
        {
            // The comparison uses trimmed text, so text that matches the prompt apart from
            // surrounding spaces is also coloured gray.
            if (this.Text.Trim().Equals(this.promptText) || this.Text.Trim().Equals(""))
            {
                this.SetPrompTextFont();
            }
            else
            {
                this.SetTextFont();
            }
        }

        #endregion

        #region 自定义方法+ void SetPrompTextFont()

        /// <summary>
        /// 文本为空或者为提示文本时，文本的颜色
        /// </summary>
        public void SetPrompTextFont()
        {
            this.ForeColor = Color.Gray;
        }
        #endregion

        #region 自定义方法+void SetTextFont()

        /// <summary>
        /// 有输入文本时，文本的颜色
        /// </summary>
        public void SetTextFont()
        {
            this.ForeColor = Color.Black;
        }
        #endregion

        #region 自定义事件 + event EventHandler JContentTextBoxLostFocusEvent

        private EventHandler JContentTextBoxLostFocusHandler;
        public event EventHandler JContentTextBoxLostFocusEvent
        {
            // Synchronized accessors lock on this instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                JContentTextBoxLostFocusHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                JContentTextBoxLostFocusHandler -= value;
            }
        }
        #endregion

        #region 失去焦点触发事件 + void JContentTextBox_LostFocus(object sender, EventArgs e)

        /// <summary>
        /// 失去焦点触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JContentTextBox_LostFocus(object sender, EventArgs e)
        {
            // Whitespace-only text counts as blank and is replaced by the prompt.
            if (this.Text.Trim().Equals(""))
            {
                this.Text = promptText;
            }
            // Subscribers run after the prompt is restored, so they see the prompt rather than the
            // blank text.
            if (JContentTextBoxLostFocusHandler != null)
            {
                JContentTextBoxLostFocusHandler(sender, e);
            }
        }
        #endregion 

        #region 自定义事件 + event EventHandler JContentTextBoxGotFocusEvent

        private EventHandler JContentTextBoxGotFocusHandler;
        public event EventHandler JContentTextBoxGotFocusEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                JContentTextBoxGotFocusHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                JContentTextBoxGotFocusHandler -= value;
            }
        }
        #endregion

        #region 获取焦点触发事件 + void JContentTextBox_GotFocus(object sender, EventArgs e)

        /// <summary>
        /// 获取焦点触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JContentTextBox_GotFocus(object sender, EventArgs e)
        {
            // A user value equal to the prompt is cleared as well, because it cannot be told apart
            // from the prompt.
            if (this.Text.Trim().Equals(this.promptText))
            {
                this.Text = "";
            }
            if (JContentTextBoxGotFocusHandler != null)
            {
                JContentTextBoxGotFocusHandler(sender, e);
            }
        }
        #endregion

        #region 组件设计器生成的代码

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

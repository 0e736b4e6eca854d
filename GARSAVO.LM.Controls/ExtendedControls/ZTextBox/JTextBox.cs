/*
 * A composite control that hosts one TextBox and forwards text, maximum length, tab index and
 * focus to it. It adds an optional filter that lets only digits and backspace through typed input.
 * Apart from this forwarding and the KeyPress handler wired in InitializeComponent, the outer
 * control adds no behaviour. The inner box is anchored left and right, so it stretches with the
 * control's width.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace GARSAVO.LM.Controls.ExtendedControls.ZTextBox
{
   /// <summary>
   /// 扩充的TextBox
   /// 包括：
   /// 输出只允许数字
   /// </summary>
   public class JTextBox : System.Windows.Forms.Control
    {
        #region 属性
        /// <summary>
        /// 获取或设置复合控件中文本框的text属性
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [Description("扩展Textbox")]
        public string EText {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }

        /// <summary>
        /// 获取或设置复合控件中是否只允许输入数字
        /// </summary>
        private bool isOnlyDigital;

        /// <summary>
        /// 获取或设置编辑框的字数
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(true)]
        [Description("最多输入字数")]
        public int MaxLength
        {
            get { return this.textBox.MaxLength; }
            set { this.textBox.MaxLength = value; }
        }
        
        /// <summary>
        /// 获取或设置复合控件中文本框的text属性
        /// </summary>
        public override string Text
        {
            // Reads and writes the same inner TextBox as EText, so the two properties always
            // agree.
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }

        /// <summary>
        /// 获取或设置位置
        /// </summary>
        public new int TabIndex {
            // Declared with new rather than override, so code holding this control as a plain
            // Control reaches the base TabIndex and Focus instead of the inner TextBox's.
            get { return this.textBox.TabIndex; }
            set { this.textBox.TabIndex = value; }
        }

        /// <summary>
        /// 设置界面显示焦点自动打到指定的TextBox
        /// </summary>
        public new void Focus()
        {
            this.textBox.Focus();
        }
        #endregion

        #region 属性访问
        public bool IsOnlyDigital
        {
            get { return isOnlyDigital; }
            set { isOnlyDigital = value; }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JTextBox()
        {
            InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// 当输入按键事件触发时,如果仅允许输入数字,则非数字键将丢弃
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter works on keystrokes only; text assigned through EText or Text is not
            // checked.
            if (isOnlyDigital)
            {
                // Character 8 is backspace, kept so digits can still be deleted. Char.IsDigit
                // accepts any Unicode decimal digit, not only 0-9. Setting Handled stops the
                // TextBox from inserting the character.
                if ((int)e.KeyChar != 8 && !System.Char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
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
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.Location = new System.Drawing.Point(0, 0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(317, 21);
            this.textBox.TabIndex = 0;
            this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // JTextBox
            // 
            this.Controls.Add(this.textBox);
            this.Size = new System.Drawing.Size(317, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox;
        #endregion

        #endregion
    }
}

/*
 * A Label that underlines itself while the mouse is over it. It assigns a new underlined Font on
 * enter and a non-underlined one on leave, keeping bold if it was set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace GARSAVO.LM.Controls.ExtendedControls.ZLabel
{
    public class JLable : System.Windows.Forms.Label
    {
        private System.ComponentModel.IContainer components = null;

        #region 需要重写的方法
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

        }
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public JLable()
        {
            InitializeComponent();
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // Only bold is carried over: a bold label becomes Bold plus Underline, and any other
            // label becomes plain Underline, so styles such as italic are dropped.
            if (Font.Bold)
            {
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            }
            else
            {
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Underline);
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Bold is checked on the current underlined font. Bold plus Underline returns to Bold,
            // and anything else returns to Regular.
            if (Font.Bold)
            {
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);
            }
        }
    }
}

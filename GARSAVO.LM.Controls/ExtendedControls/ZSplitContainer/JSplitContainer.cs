/*
 * A SplitContainer that returns focus to its first panel after each mouse release, and that can
 * size its second panel from a target height by moving the splitter.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace GARSAVO.LM.Controls.ExtendedControls.ZSplitContainer
{
    /// <summary>
    /// 分割控件
    /// 功能：
    /// 更改D对话框底部固定区域高度
    /// </summary>
    public class JSplitContainer : SplitContainer 
    {
        public JSplitContainer()
        {
            this.InitializeComponent();
        }
        #region 重写的内部方法
        /// <summary>
        /// 鼠标抬起时将焦点移到Panel1
        /// </summary>
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Runs after the base handling, so focus lands on Panel1 even after a splitter drag.
            this.Panel1.Focus();
        }
        #endregion

        #region 属性访问
        /// <summary>
        /// panel2 调整高度
        /// </summary>
        public void SetPanel2Height(int panel2Height)
        {
            // Counts back from the total height: with Height 300, SplitterWidth 4 and a 60-pixel
            // Panel2, SplitterDistance = 300 - (60 + 4) = 236. A target taller than Height minus
            // SplitterWidth gives a negative distance, which SplitContainer rejects with an
            // exception.
            this.SplitterDistance = this.Height - (panel2Height + this.SplitterWidth);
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
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components;
        #endregion
        #endregion



    }
}

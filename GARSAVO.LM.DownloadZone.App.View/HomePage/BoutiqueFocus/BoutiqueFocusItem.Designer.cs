namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class BoutiqueFocusItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BoutiqueFocusItem
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.DoubleBuffered = true;
            this.Size = new System.Drawing.Size(16, 16);
            this.MouseEnter += new System.EventHandler(this.BoutiqueFocusItem_MouseEnter);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

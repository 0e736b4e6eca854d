namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    partial class BoutiqueFocusNavigation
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BoutiqueFocusNavigation
            // 
            this.BackColor = System.Drawing.Color.Green;
            this.DoubleBuffered = true;
            this.Name = "BoutiqueFocusNavigation";
            this.Size = new System.Drawing.Size(232, 20);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

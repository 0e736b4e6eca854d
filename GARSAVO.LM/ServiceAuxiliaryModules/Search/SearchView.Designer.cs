namespace GARSAVO.LM.ServiceAuxiliaryModules.Search
{
    partial class SearchView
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

        private void InitializeComponent()
        {
            this.jcbSearch = new GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton();
            this.lblISBNFlag = new System.Windows.Forms.Label();
            this.searchBox = new Searchbox();
            this.SuspendLayout();
            // 
            // jcbSearch
            // 
            this.jcbSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jcbSearch.BackgroundImages = new System.Drawing.Image[3];
            this.jcbSearch.FlatAppearance.BorderSize = 0;
            this.jcbSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jcbSearch.Location = new System.Drawing.Point(340, 5);
            this.jcbSearch.Name = "jcbSearch";
            this.jcbSearch.Selectable = false;
            this.jcbSearch.Size = new System.Drawing.Size(38, 23);
            this.jcbSearch.TabIndex = 1;
            this.jcbSearch.ToolTipText = "";
            this.jcbSearch.UseVisualStyleBackColor = true;
            this.jcbSearch.Click += new System.EventHandler(this.jcbSearch_Click);
            // 
            // lblISBNFlag
            // 
            this.lblISBNFlag.AutoSize = true;
            this.lblISBNFlag.BackColor = System.Drawing.Color.Transparent;
            this.lblISBNFlag.Location = new System.Drawing.Point(239, 10);
            this.lblISBNFlag.Name = "lblISBNFlag";
            this.lblISBNFlag.Size = new System.Drawing.Size(77, 12);
            this.lblISBNFlag.TabIndex = 2;
            this.lblISBNFlag.Text = "ISBN搜索模式";
            // 
            // searchBox
            // 
            this.searchBox.TabStop = false;
            this.searchBox.BackColor = System.Drawing.Color.Gainsboro;
            this.searchBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchBox.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchBox.ForeColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.searchBox.Location = new System.Drawing.Point(12, 6);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(331, 19);
            this.searchBox.TabIndex = 0;
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            this.searchBox.Leave += new System.EventHandler(this.searchbox_Leave);
            this.searchBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchbox_KeyPress);
            // 
            // SearchView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.jcbSearch);
            this.Controls.Add(this.lblISBNFlag);
            this.Name = "SearchView";
            this.Size = new System.Drawing.Size(389, 34);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Searchbox searchBox;
        private GARSAVO.LM.Controls.ExtendedControls.ZButton.JCustomButton jcbSearch;
        private System.Windows.Forms.Label lblISBNFlag;
    }
}

using System.ComponentModel;
using System.Windows.Forms;

namespace GARSAVO.LM.Controls.ExtendedControls.ZCheckBox
{
    public class JCheckBox : System.Windows.Forms.CheckBox
    {
        private System.ComponentModel.IContainer components;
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
            this.components = new System.ComponentModel.Container();
        }
        #region Constructors
        public JCheckBox()
        {
            InitializeComponent();
        }
        #endregion
        #region Properties
        /// <summary>
        /// 是否可以响应选择
        /// </summary>
        public bool Selectable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set { this.SetStyle(ControlStyles.Selectable, value); }
        }
        #endregion
    }
}

/*
 * A borderless, auto-sizing popup form that hosts a JGridTreeView and paints a 2-pixel blue frame
 * around its client area.
 */
using System.Windows.Forms;
using System.Drawing;


namespace GARSAVO.LM.Controls.CustomControls.ZGridTreeView
{
    public partial class JGridTreeViewForm : Form
    {        
        public JGridTreeViewForm()
        {
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The frame is drawn on every background paint, so it follows the form as it grows or
            // shrinks.
            e.Graphics.DrawRectangle(new Pen(Color.Blue, 2f), 
                new Rectangle(ClientRectangle.Location, new Size(ClientRectangle.Width, ClientRectangle.Height)));
        }
    }
}

/*
 * Borderless form, hidden from the taskbar, that hosts a context-menu-free web browser under a
 * custom title bar; after designer setup it applies skin images and clips itself to a drawn
 * region, closes when the title bar raises CloseForm, and outlines itself in blue on every paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Common.SysResources.Skins;

namespace GARSAVO.LM.ServiceAuxiliaryModules.Feedback
{
    public partial class FeedbackWebBrowser : Form
    {
        public FeedbackWebBrowser()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates jTitleBar and sets the size that the
            // region is built from.
            this.LoadSkins();
        }

        private void jTitleBar_CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }


        public void LoadSkins()
        {
            // The region is built from the size at this moment; a later resize does not rebuild it
            // here.
            this.Region = DrawRegion.GetRegion(Width, Height, 1);
            this.BackgroundImage = SkinResourcesManager.GetImage("FeedbackWebBrowser_bg");
            this.jTitleBar.pctTitle.Image = SkinResourcesManager.GetImage("FeedbackWebBrowser_logo");
            this.jTitleBar.jcbtnClose.InitializeBackgroundImages(SkinResourcesManager.GetImage("btn_commom_close"));
            this.jTitleBar.BackgroundImage = SkinResourcesManager.GetImage("systemsetup_top_bg");
        }

        private void FeedbackWebBrowser_Paint(object sender, PaintEventArgs e)
        {
            DrawRegion.DrawAround(e.Graphics, Color.FromArgb(113, 163, 255), this.Width, this.Height);
        }
    }
}

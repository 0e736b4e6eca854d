using System;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm;

namespace GARSAVO.LM.LMMainForm
{
    /// <summary>
    /// 学习管家主界面：标题栏、下载区和状态栏由各部件提供。
    /// </summary>
    public class MainForm : Form
    {
        private Header header;
        private CustomStatusBar customStatusBar;
        private FloatingForm floatingForm;

        public MainForm()
        {
            this.Name = "MainForm";
            this.Text = "学习管家";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(1024, 758);
            this.Font = new Font("宋体", 9F);

            //标题栏、状态栏、悬浮窗
            header = new Header();
            header.Dock = DockStyle.Top;
            customStatusBar = new CustomStatusBar();
            customStatusBar.Dock = DockStyle.Bottom;
            floatingForm = new FloatingForm(this);

            CustomStatusBar.StatusBar = customStatusBar;
            FloatingForm.FloatingWindow = floatingForm;
            JCustomMessageBox.OwnForm = this;

            this.Load += new EventHandler(MainForm_Load);
            this.Shown += new EventHandler(MainForm_Shown);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 下载区（停靠 Fill）放在标题栏和状态栏之间：它先于二者加入 Controls。

            // Added once the form has its handle: the status bar's SizeChanged starts a thread that
            // Invokes 500 ms later, and the header looks up its form.
            this.Controls.Add(customStatusBar);
            this.Controls.Add(header);
            header.InitializeMainForm();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            FloatingForm.FloatingWindow.Show();
        }
    }
}

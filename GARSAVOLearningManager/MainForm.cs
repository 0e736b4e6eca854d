/*
 * Builds the borderless main window from a header, a status bar, a floating window and the
 * download-zone layout. It wires their events so that tab clicks, home-page picks, searches and an
 * inserted machine each switch the layout to the right page. The constructor creates the parts and
 * publishes the status bar, the floating window and this form through static properties for other
 * modules. Load then adds the controls and starts USB monitoring, and Shown displays the floating
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.AppAuxiliaryModules.MainFormAuxiliaryModules;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.DownloadZone.App.Layout;
using GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus;
using GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.ServiceAuxiliaryModules.FloatingForm;
using GARSAVO.LM.ServiceAuxiliaryModules.Search.EventArguments;

namespace GARSAVO.LM.LMMainForm
{
    /// <summary>
    /// 学习管家主界面：标题栏、下载区和状态栏由各部件提供。
    /// </summary>
    public class MainForm : Form
    {
        private Header header;
        private CustomStatusBar customStatusBar;
        private DownloadZoneLayout downloadZoneLayout;
        private FloatingForm floatingForm;

        public MainForm()
        {
            this.Name = "MainForm";
            this.Text = "学习管家";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            // With no border there is no system title bar; the header docked at the top stands in
            // for it.
            this.ClientSize = new Size(1024, 758);
            this.Font = new Font("宋体", 9F);

            //标题栏、状态栏、悬浮窗
            header = new Header();
            header.Dock = DockStyle.Top;
            customStatusBar = new CustomStatusBar();
            customStatusBar.Dock = DockStyle.Bottom;
            floatingForm = new FloatingForm(this);
            downloadZoneLayout = new DownloadZoneLayout();
            downloadZoneLayout.Dock = DockStyle.Fill;
            header.UserViewChanged += new EventHandler(header_UserViewChanged);
            downloadZoneLayout.AutoJumpToDownloadAssinstant += new EventHandler<EventArgs>(downloadZoneLayout_AutoJumpToDownloadAssinstant);
            // Coming back from a resource shows the header's connection panel again.
            downloadZoneLayout.learningResourceView.ResourceBack += delegate { header.Showplconnect(); };
            // Boutique picks carry no catalog, so -1 is passed; guess-resource picks pass their
            // own catalog id.
            downloadZoneLayout.homePageView.BoutiqueFocusSelected += delegate(object sender, BoutiqueFocusEventArgs e) { JumpToLearningResource(Convert.ToInt32(e.ModuleId), -1); };
            downloadZoneLayout.homePageView.GuessResourceSelected += delegate(object sender, GuessResourceItemClickEventArgs e) { JumpToLearningResource(e.ModuleId, e.CatalogId); };
            //悬浮窗菜单：全部开始、全部暂停，与表格同在界面线程（Mono 的表格只服务于创建它的线程）
            floatingForm.mnuitemStartupAllDownload.Click += delegate { DownloadManager.DownloadAllPauseResource(); };
            floatingForm.mnuitemPauseAllDownload.Click += delegate { DownloadManager.PauseAll(); };

            // These are set in the constructor, so they are already in place when Shown reads
            // FloatingForm.FloatingWindow.
            CustomStatusBar.StatusBar = customStatusBar;
            FloatingForm.FloatingWindow = floatingForm;
            JCustomMessageBox.OwnForm = this;

            this.Load += new EventHandler(MainForm_Load);
            this.Shown += new EventHandler(MainForm_Shown);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 下载区（停靠 Fill）放在标题栏和状态栏之间：它先于二者加入 Controls。
            this.Controls.Add(downloadZoneLayout);

            // Added once the form has its handle: the status bar's SizeChanged starts a thread that
            // Invokes 500 ms later, and the header looks up its form.
            this.Controls.Add(customStatusBar);
            this.Controls.Add(header);
            header.InitializeMainForm();

            // USB 监控：其事件处理经 FindForm().Invoke 更新界面，只调用一次
            downloadZoneLayout.UsbMonitor();
        }

        /// <summary>
        /// 标题栏的页签切换下载区的页面
        /// </summary>
        private void header_UserViewChanged(object sender, EventArgs e)
        {
            // Pages are chosen by the sender's control Name. An unknown name does nothing, so
            // renaming a header button silently stops its tab from switching pages.
            switch (((Control)sender).Name)
            {
                case "jcrdobtnHomePage":
                    // The home page is set directly on the page control; the other three tabs go
                    // through AutoSelectLearningRecesourcePage with a page key.
                    downloadZoneLayout.jvectrlDownloadZone.SelectedPage = downloadZoneLayout.jvepgHomePage;
                    break;
                case "jcrdobtnLearningResource":
                    downloadZoneLayout.AutoSelectLearningRecesourcePage("Learning");
                    // The learning tab also marks the learning-resource button inside that view.
                    downloadZoneLayout.learningResourceView.SelectjcrdobtnLearningResource();
                    break;
                case "jcrdobtnDownloadAssistant":
                    downloadZoneLayout.AutoSelectLearningRecesourcePage("Assistant");
                    break;
                case "jcrdobtnDownloadManager":
                    downloadZoneLayout.AutoSelectLearningRecesourcePage("Manager");
                    break;
            }
        }

        /// <summary>
        /// 插入学习机后跳转到下载助手
        /// </summary>
        private void downloadZoneLayout_AutoJumpToDownloadAssinstant(object sender, EventArgs e)
        {
            // Marks the assistant tab as selected and active so the header matches the page, and
            // hides the connection panel that the learning page shows.
            header.jcrdobtnDownloadAssistant.Selected = true;
            header.jcrdobtnDownloadAssistant.ActivateButton();
            header.plconnect.Visible = false;
            downloadZoneLayout.AutoSelectLearningRecesourcePage("Assistant");
        }

        /// <summary>
        /// 选中学习资料页签，显示学习资料页
        /// </summary>
        private void SelectLearningResourcePage()
        {
            header.jcrdobtnLearningResource.Selected = true;
            header.jcrdobtnLearningResource.ActivateButton();
            header.Showplconnect();
            downloadZoneLayout.AutoSelectLearningRecesourcePage("Learning");
        }

        /// <summary>
        /// 首页推荐的模块、目录跳转到学习资料页
        /// </summary>
        private void JumpToLearningResource(int moduleId, int catalogId)
        {
            // Search and home-page picks both use this step, so they bring the learning tab
            // forward the same way before acting on the view.
            SelectLearningResourcePage();
            downloadZoneLayout.learningResourceView.AutoJumpLearningResource(moduleId, catalogId);
        }

        /// <summary>
        /// 搜索结果显示在学习资料页
        /// </summary>
        public void SearchResource(object sender, SearchTextEventArgs e)
        {
            // Has the event-handler shape, so it can be attached directly to any event carrying
            // SearchTextEventArgs.
            SelectLearningResourcePage();
            downloadZoneLayout.learningResourceView.SearchResource(e.SearchContent);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Shown fires once, after the form is first displayed, so the floating window appears
            // only after the main window.
            FloatingForm.FloatingWindow.Show();
        }
    }
}

/*
 * Hosts the home page: the model selector on top and a scrolling panel with the featured-focus and
 * guess-you-like views, whose clicks and download requests it relays outward. Loading follows one
 * chain. InitializeSystemTimer runs AutoSelectGrade once on the UI thread. A model change runs
 * LoadModelResource, which refills the focus view and then calls AutoSelectGrade. AutoSelectGrade
 * selects the grade and reloads guess-you-like. isGuessEnd marks when that reload has finished.
 */
using System;
using System.Windows.Forms;
using GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus;
using GARSAVO.LM.DownloadZone.App.View.HomePage.GuessResource.EventArguments;
using GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection.EventArguments;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage
{
    /// <summary>
    /// 首页：机型选择、精品聚焦和猜您喜欢
    /// </summary>
    public partial class HomePageView : UserControl
    {
        #region 字段与属性

        /// <summary>
        /// 猜您喜欢是否加载完毕。每次加载开始时为 false，加载结束（也包括失败）时为 true；
        /// 学习机插入的处理线程等待它。
        /// </summary>
        public volatile bool isGuessEnd = false;

        /// <summary>
        /// 首次加载首页资源的定时器
        /// </summary>
        private Timer systemTimer;

        #endregion

        #region 事件

        /// <summary>
        /// 点击了精品聚焦的图片，转到学习资料中该模块
        /// </summary>
        public event EventHandler<BoutiqueFocusEventArgs> BoutiqueFocusSelected;

        /// <summary>
        /// Raises with this view as sender, so subscribers see the home page rather than the inner
        /// view.
        /// </summary>
        protected void OnBoutiqueFocusSelected(BoutiqueFocusEventArgs e)
        {
            if (BoutiqueFocusSelected != null)
            {
                BoutiqueFocusSelected(this, e);
            }
        }

        /// <summary>
        /// 点击了猜您喜欢的标题，转到学习资料中该模块（及分册）
        /// </summary>
        public event EventHandler<GuessResourceItemClickEventArgs> GuessResourceSelected;

        protected void OnGuessResourceSelected(GuessResourceItemClickEventArgs e)
        {
            if (GuessResourceSelected != null)
            {
                GuessResourceSelected(this, e);
            }
        }

        #endregion

        #region 方法

        public HomePageView()
        {
            InitializeComponent();
            boutiqueFocusView.Selected += new EventHandler<BoutiqueFocusEventArgs>(boutiqueFocusView_Selected);
            guessResourceView.Selected += new EventHandler<GuessResourceItemClickEventArgs>(guessResourceView_Selected);
            guessResourceView.LoadResource += new EventHandler<GuessResourceLoadEventArgs>(guessResourceView_LoadResource);
            guessResourceView.AddItemEnd += new EventHandler<GuessResourceLoadEventArgs>(guessResourceView_AddItemEnd);
            modelSelectionView.ModelSelected += new EventHandler<ModelSelectionEventArgs>(modelSelectionView_ModelSelected);
            GetShowMessage();
        }

        /// <summary>
        /// 启动首页的首次加载（选择当前年级并加载猜您喜欢）。在主界面有了句柄之后调用一次，
        /// 加载在定时器到时、消息循环运行时进行。
        /// </summary>
        public void InitializeSystemTimer()
        {
            // A WinForms timer ticks on the UI thread only while the message loop runs, so the
            // first load waits until the window is up.
            systemTimer = new Timer();
            systemTimer.Interval = 100;
            systemTimer.Tick += new EventHandler(systemTimer_Tick);
            systemTimer.Start();
        }

        private void systemTimer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer one-shot.
            systemTimer.Stop();
            AutoSelectGrade();
        }

        /// <summary>
        /// 加载当前机型的资源（当前机型已设置为 modelId）：资源缓存、精品聚焦、年级和猜您喜欢
        /// </summary>
        /// <param name="modelId">机型ID</param>
        public void LoadCurrentMachineResource(int modelId)
        {
            // LoadModelResource reloads for the current model, so the model must be selected
            // before it runs.
            LoadResourceManager.SelectModels(modelId);
            LoadModelResource();
        }

        /// <summary>
        /// 按当前机型重新加载精品聚焦、年级和猜您喜欢
        /// </summary>
        private void LoadModelResource()
        {
            boutiqueFocusView.AddBoutiqueItem();
            AutoSelectGrade();
        }

        /// <summary>
        /// 选择当前年级（加载其模块），再按它重新加载猜您喜欢
        /// </summary>
        public void AutoSelectGrade()
        {
            LoadResourceManager.SelectGrade(LMSysEnvironment.CurrentGradeID);
            // This is cleared before the reload starts. If AddGuessResources raises AddItemEnd
            // before returning, the true it sets is not overwritten, and a waiting thread sees
            // false until this load ends.
            isGuessEnd = false;
            guessResourceView.AddGuessResources();
        }

        /// <summary>
        /// 首页的简介弹出框作为当前的简介弹出框（猜您喜欢的简介显示在其中）
        /// </summary>
        public void GetShowMessage()
        {
            jRichMessageView.Visible = false;
            JRichMessageViewManager.JRichMessageView = jRichMessageView;
        }

        void boutiqueFocusView_Selected(object sender, BoutiqueFocusEventArgs e)
        {
            OnBoutiqueFocusSelected(e);
        }

        void guessResourceView_Selected(object sender, GuessResourceItemClickEventArgs e)
        {
            OnGuessResourceSelected(e);
        }

        /// <summary>
        /// 下载猜您喜欢中勾选的资源
        /// </summary>
        void guessResourceView_LoadResource(object sender, GuessResourceLoadEventArgs e)
        {
            // The checked resources are queued as one multi-select download request.
            DownloadManager.MultiSelectDownload(e.ResourceIds);
        }

        /// <summary>
        /// 猜您喜欢加载完毕（参数为 null）
        /// </summary>
        void guessResourceView_AddItemEnd(object sender, GuessResourceLoadEventArgs e)
        {
            isGuessEnd = true;
        }

        /// <summary>
        /// 选择了机型：机型的资源已加载，重新加载首页
        /// </summary>
        void modelSelectionView_ModelSelected(object sender, ModelSelectionEventArgs e)
        {
            // ModelSelectionView has already selected the model's resources before raising this,
            // so only the page content is reloaded here, unlike in LoadCurrentMachineResource.
            LoadModelResource();
        }

        #endregion
    }
}

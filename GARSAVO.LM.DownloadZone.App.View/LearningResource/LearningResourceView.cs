using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.CustomControls.ZCustomListView;
using GARSAVO.LM.Controls.CustomControls.ZCustomListView.EventArguments;
using GARSAVO.LM.Controls.CustomControls.ZScrollView;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using GARSAVO.LM.Controls.CustomControls.ZViewControl;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;
using GARSAVO.LM.Controls.ExtendedControls.ZContextMenu;
using GARSAVO.LM.Controls.ExtendedControls.ZSplitContainer;
using GARSAVO.LM.Controls.UserControls.ZMessageBox;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.GradeSelection;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ModelModule;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.Navigation.EventArguments;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection.EventArguments;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.EventArguments;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Hooks;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource
{
    /// <summary>
    /// 学习资料状态区
    /// </summary>
    public class LearningResourceView : UserControl
    {
        #region 相关定义
        /// <summary>
        /// 异步操作方式
        /// </summary>
        /// <param name="args">异步操作的参数</param>
        private delegate void AsyncAction(int args);

        /// <summary>
        /// 异步方法
        /// </summary>
        /// <returns></returns>
        private delegate bool AsyncCallMothed();

        /// <summary>
        /// 自定义动作
        /// </summary>
        private delegate void CustomAction();

        /// <summary>
        /// 事件定义
        /// </summary>
        public event EventHandler ResourceBack;
        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnResourceBack(object sender, EventArgs e)
        {
            EventHandler handler = ResourceBack;
            if (handler != null) handler(sender, e);
        }

        /// <summary>
        /// 表格中的简介单元格范围（通过此实现表格中简介单元格的悬停事件）
        /// </summary>
        private Rectangle cellRectangle = new Rectangle();

        /// <summary>
        /// 表格简介弹出框是否处于激活状态
        /// </summary>
        private bool active;

        /// <summary>
        /// 资源分类列表简介弹出框是否处于激活状态
        /// </summary>
        private bool ractive;

        /// <summary>
        /// 资源分类列表中的简介范围
        /// </summary>
        private Rectangle cRectangle;

        /// <summary>
        /// 模块列表是否处于禁止绘制状态
        /// </summary>
        private static bool modelModuleViewRefresh;
        #endregion

        /// <summary>
        /// Wires the child controls' events to this view and applies skin images, so every handler
        /// below is live as soon as the control exists.
        /// </summary>
        public LearningResourceView()
        {
            InitializeComponent();
            // Vertically centres the size column's text. The designer code only sets its width and
            // header.
            clmSize.TextFormatFlags = TextFormatFlags.VerticalCenter;
            ResourceClassificationControl.ResourceClassificationControlClick += ResourceClassificationControl_ResourceClassificationControlClick;
            ResourceClassificationControl.ResourceClassificationControlMouseDown += ResourceClassificationControl_ResourceClassificationControlMouseDown;
            resourceClassificationTableControl.ResourceClassificationListClick += resourceClassificationTableControl_ResourceClassificationListClick;
            // Subscribes to the list inside modelModuleView rather than to the view itself,
            // because module choice arrives through that inner control's Selected event.
            modelModuleView.jCustomListControl.Selected += jCustomListControl1_Selected;
            gradeSelectionView.GradeSelected += gradeSelectionView1_GradeSelected;
            publisherSelectionControl.PublisherClick += publisherSelectionControl1_PublisherClick;
            LoadResourceManager.GradeChanged += LoadResourceManager_GradeChanged;
            navigationBar.Selected += navigationBar_Selected;
            plNavigationLogo.BackgroundImage = SkinResourcesManager.GetImage("Navigation_logo");//设置导航栏的图标
            panelSearchNa.BackgroundImage = SkinResourcesManager.GetImage("Navigation_logo");//搜索结果 图标
        }

        #region 搜索关键字的简介
        /// <summary>
        /// 搜索关键字的简介
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void resourceClassificationTableControl_ResourceClassificationListClick(object sender, ResourceClassificationListEventArgs e)
        {
            // Only one intro popup can be open at a time, because the table intro and the
            // classification intro share the same JRichMessageView.
            if (JRichMessageView.Visible)
            {
                return;
            }
            // Points the shared manager at this control's popup before Content is set, so the
            // content goes to this instance's view.
            JRichMessageViewManager.JRichMessageView = JRichMessageView;
            // The hook is installed and subscribed here, and both steps are undone in
            // MouseHook_MouseMove1 once the cursor leaves, so each opening is paired with exactly
            // one closing.
            MouseHook.InstallMouseHookProc();
            MouseHook.MouseMove += MouseHook_MouseMove1;
            ractive = true;
            JRichMessageViewManager.Content = e.Intro;
            JRichMessageViewManager.JRichMessageView.Location = jScrollView2.PointToScreen(e.LPoint);
            cRectangle = e.RRectangle;
            //向上移动  当底部遇到MenuInforStrip时
            if (FindForm().Location.Y + FindForm().Height - cRectangle.Bottom > 190)
            {
                // The branch is chosen by the room left between the item's bottom and the form's
                // bottom. For example, a form at Y=100 with height 700 ends at 800; an item bottom
                // of 500 leaves 300, which is more than 190, so this branch puts the popup one
                // popup-width to the left of the item and 155 above its top, in form-relative
                // terms, using variant 1. A gap between 131 and 190 lifts it by 210 with variant
                // 2; anything smaller aligns its bottom 100 above the item's bottom with variant
                // 3.
                JRichMessageViewManager.JRichMessageView.Location = new Point(cRectangle.X - FindForm().Location.X - JRichMessageView.Width, cRectangle.Top - FindForm().Location.Y - 155);
                JRichMessageViewManager.JRichMessageView.Visibled(1);
            }
            else if (FindForm().Location.Y + FindForm().Height - cRectangle.Bottom > 130)
            {
                JRichMessageViewManager.JRichMessageView.Location = new Point(cRectangle.X - FindForm().Location.X - JRichMessageView.Width, cRectangle.Top - FindForm().Location.Y - 210);
                JRichMessageViewManager.JRichMessageView.Visibled(2);
            }
            else
            {
                JRichMessageViewManager.JRichMessageView.Location = new Point(cRectangle.X - FindForm().Location.X - JRichMessageView.Width, cRectangle.Bottom - FindForm().Location.Y - JRichMessageView.Height - 100);
                JRichMessageViewManager.JRichMessageView.Visibled(3);
            }
            // The popup is a direct child of this control next to jViewControl1, so it has to be
            // raised to show above the pages.
            JRichMessageViewManager.JRichMessageView.BringToFront();
        }
        /// <summary>
        /// Runs for every hooked mouse move while the classification intro is open. The ractive
        /// check skips moves that arrive after it has been closed.
        /// </summary>
        void MouseHook_MouseMove1(object sender, MouseEventArgs e)
        {
            if (ractive)
            {
                // The popup stays open while the cursor is over either the popup itself or the
                // item rectangle stored in cRectangle, so moving from the item onto the popup does
                // not close it.
                if (!JRichMessageViewManager.JRichMessageView.RectangleToScreen(JRichMessageViewManager.JRichMessageView.ClientRectangle).Contains(MouseHook.MouseLocation) && !cRectangle.Contains(MouseHook.MouseLocation))
                {
                    ractive = false;
                    if (JRichMessageViewManager.JRichMessageView != null)
                    {
                        JRichMessageViewManager.JRichMessageView.Visible = false;
                        resourceClassificationTableControl.Focus();
                    }
                    // Unsubscribes before uninstalling so this handler gets no further moves from
                    // the hook.
                    MouseHook.MouseMove -= MouseHook_MouseMove1;
                    MouseHook.UninstallMouseHookProc();
                }
            }
        }
        #endregion

        /// <summary>
        /// 选择出版社事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void publisherSelectionControl1_PublisherClick(object sender, PublisherSelectionEventArgs e)
        {
            //禁止绘制
            Win32Function.ProhibitionDraw(jSplitContainer1.Panel2.Handle);
            //选择出版社
            AsyncAction Action = LoadResourceManager.SelectPublisher;
            // The delegate is passed as the async state so the callback can recover it and call
            // EndInvoke. The panel's redraw stays off until that callback has refilled the table.
            Action.BeginInvoke(e.PublisherSelectionItem.ID, SelectPublisherCallbackMethod, Action);
            //选择出版社之后，显示的结果添加到导航中
            navigationBar.AddItems(e.PublisherSelectionItem.PublisherName, e.PublisherSelectionItem.ID, 2);
        }

        /// <summary>
        /// 回调方法
        /// </summary>
        /// <param name="ar"></param>
        void SelectPublisherCallbackMethod(IAsyncResult ar)
        {
            // Runs on the worker thread once SelectPublisher finishes. Only the marshalled block
            // below touches controls.
            AsyncAction action = (AsyncAction)ar.AsyncState;
            // EndInvoke rethrows any exception thrown by SelectPublisher on the worker thread.
            action.EndInvoke(ar);
            // 回到主线程
            BeginInvoke(new CustomAction(() =>
            {
                // Refills the table on the UI thread first, then re-enables the Panel2 redraw that
                // was switched off in publisherSelectionControl1_PublisherClick.
                ResourceChanged();
                //允许绘制
                Win32Function.RelieveDraw(jSplitContainer1.Panel2.Handle);
            }));
        }

        /// <summary>
        /// 年级选择事件 用于本地保存并与主界面关联
        /// </summary>
        public static event EventHandler GradeSelectEvent;

        /// <summary>
        /// 选择年级事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void gradeSelectionView1_GradeSelected(object sender, Controls.CustomControls.ZGridView.ZTextGridView.EventArguments.JTextGridViewItemEventArgs e)
        {
            // Flushes pending paints before redraw is locked, so the screen does not freeze on a
            // half-painted frame.
            Update();

            // Locks the module list and records that fact in the static flag. RelieveDraw for both
            // this handle and Panel2 is issued in the finally block of
            // ResourceClassificationControl_ResourceClassificationControlClick, not in
            // SelectGradeCallbackMethod.
            Win32Function.ProhibitionDraw(modelModuleView.Handle);
            modelModuleViewRefresh = true;
            //禁止绘制
            Win32Function.ProhibitionDraw(jSplitContainer1.Panel2.Handle);

            //选择年级
            AsyncAction Action = LoadResourceManager.SelectGrade;
            // SelectGrade runs on a worker thread with the grade item's ID. Its completion is
            // handled in SelectGradeCallbackMethod.
            Action.BeginInvoke(e.JTextGridViewItem.ID, SelectGradeCallbackMethod, Action);
        }

        /// <summary>
        /// 选择年级回调方法
        /// </summary>
        /// <param name="ar"></param>
        void SelectGradeCallbackMethod(IAsyncResult ar)
        {
            // Ends the async grade selection and then raises the static GradeSelectEvent on the UI
            // thread with null sender and args. Subscribers cannot tell which instance raised it.
            AsyncAction action = (AsyncAction)ar.AsyncState;
            action.EndInvoke(ar);
            BeginInvoke(new CustomAction(() =>
            {
                //选择年级 用于本地
                if (GradeSelectEvent != null)
                    GradeSelectEvent(null, null);
            }));
        }

        /// <summary>
        /// 导航栏状态选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void navigationBar_Selected(object sender, NavigationEventArgs e)
        {
            // Index is the breadcrumb level given to AddItems: 0 is the "当前位置" root and 1 is the
            // module. Level 1 opens the publisher page only when the item carries a real module
            // id, not -1.
            if (e.NavigationItem.Index == 1)
            {
                if (e.NavigationItem.ModelId != -1)
                {
                    jViewControl2.SelectedPage = jViewPage3;
                }
            }
            else if (e.NavigationItem.Index == 0)
            {
                // Only the last key of ModuleDictionary is acted on. With three modules, only the
                // pass where i is 2 does anything.
                var i = 0;

                foreach (var key in LocalCache.ModuleDictionary.Keys)
                {
                    if (i == LocalCache.ModuleDictionary.Count - 1)
                    {
                        // If that last module is already current, only its breadcrumb item is
                        // re-added. Otherwise the view jumps to it with no catalog (-1).
                        if (LocalCache.CurrentModuleID == LocalCache.ModuleDictionary[key].ID)
                        {
                            navigationBar.AddItems(LocalCache.ModuleDictionary[key].Name, LocalCache.ModuleDictionary[key].ID, 1);
                        }
                        else
                        {
                            AutoJumpLearningResource(LocalCache.ModuleDictionary[key].ID, -1);
                        }
                    }
                    i++;
                }
            }
        }
        #region 搜索在结果集中显示结果
        /// <summary>
        /// 查找资源显示结果
        /// </summary>
        /// <param name="content">查找内容</param>
        public void SearchResource(string content)
        {
            // With column generation off, only the designer columns show, each bound by its
            // DataPropertyName such as _ID, _Intro and _State. Tables[0] must exist or this line
            // throws.
            jtblResourceTable.AutoGenerateColumns = false;
            jtblResourceTable.DataSource = LocalCache.CurrentDataSet.Tables[0];
            jchkLRSelectall.Checked = false;
            jViewControl1.SelectedPage = jViewPage2;
            // Builds the breadcrumb text for the search page. For example, a search for "abc" that
            // returns 12 rows reads "<model name> > 搜索“abc” 找到相关资料12条".
            lblSearchResult.Text = LMSysEnvironment.CurrentModelName + " > " + "搜索“" + content + "” 找到相关资料" + LocalCache.CurrentDataSet.Tables[0].Rows.Count + "条";
        }
        #endregion
        /// <summary>
        /// 年级改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LoadResourceManager_GradeChanged(object sender, EventArgs e)
        {
            // Marshals onto the UI thread before rebuilding the module list, so the handler can be
            // raised from any thread.
            BeginInvoke(new CustomAction(() =>
            {
                modelModuleView.AddModules();
            }));
        }

        /// <summary>
        /// 加载出版社和加载表格Click事件
        /// </summary>
        public void AddPublisherOrTable()
        {

            // Syncs the grade selector with the environment's current grade before the
            // classification page is shown.
            gradeSelectionView.GradeID = LMSysEnvironment.CurrentGradeID;
            //资源分类表格
            jViewControl1.SelectedPage = jViewPage1;
        }

        /// <summary>
        /// 学习资料分类选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void jCustomListControl1_Selected(object sender, JCustomListControlEventArgs e)
        {
            //选择模块
            AsyncAction Action = LoadResourceManager.SelectModule;
            // SelectModule runs on a worker thread. Breadcrumb and classification refresh happen
            // in SelectModuleCallbackMethod.
            Action.BeginInvoke(e.JCustomListItem.ID, SelectModuleCallbackMethod, Action);
        }

        /// <summary>
        /// 回调方法
        /// </summary>
        /// <param name="ar"></param>
        void SelectModuleCallbackMethod(IAsyncResult ar)
        {
            // Ends the async module selection. The UI block locks Panel2 redraw, and that lock is
            // later released by the classification click handler's finally block.
            AsyncAction action = (AsyncAction)ar.AsyncState;
            action.EndInvoke(ar);
            BeginInvoke(new CustomAction(() =>
            {
                //禁止绘制大面板
                Win32Function.ProhibitionDraw(jSplitContainer1.Panel2.Handle);

                if (!tableLayoutPanel2.Visible)
                {
                    tableLayoutPanel2.Visible = true;
                }

                // Layout is suspended while both breadcrumb levels are re-added, so the bar lays
                // out once on ResumeLayout.
                navigationBar.SuspendLayout();
                navigationBar.AddItems("当前位置:" + LMSysEnvironment.CurrentModelName, 0, 0);
                // The module crumb is added only if the current module is still in the dictionary,
                // which keeps the indexer below from throwing KeyNotFoundException.
                if (LocalCache.ModuleDictionary.ContainsKey(LocalCache.CurrentModuleID))
                {
                    navigationBar.AddItems(LocalCache.ModuleDictionary[LocalCache.CurrentModuleID].Name,
                        LocalCache.CurrentModuleID, 1);
                }
                navigationBar.ResumeLayout(true);
                // With no publisher chosen and a dataset that has zero tables, the layout panel is
                // hidden. Because it fills Panel2, hiding it reveals the "no data" text painted by
                // jSplitContainer1_Panel2_Paint.
                if (LocalCache.CurrentPublisherID == -1 && LocalCache.CurrentDataSet != null && LocalCache.CurrentDataSet.Tables.Count == 0)
                {
                    tableLayoutPanel2.Visible = false;
                }
                // Rebuilds the classification menu, which is what leads to the classification
                // click handler that re-enables redraw.
                ResourceClassificationControl.AddClassification("Catalog");
            }));
        }
        /// <summary>
        /// 自动跳转到某个分类下面
        /// </summary>
        /// <param name="moduleId"></param>
        /// <param name="catalogId"></param>
        public void AutoJumpLearningResource(int moduleId, int catalogId)
        {
            // The catalog id is stored before the module is selected so code reacting to that
            // selection can read it. -1 means no catalog.
            LocalCache.AutojumpCatalogID = catalogId;//跳转mongulu
            modelModuleView.jCustomListControl.AutoSelect(moduleId);
            if (catalogId != -1)
            {
                // The catalog is only auto-selected for a real id. For -1 the module's default
                // view is kept.
                ResourceClassificationControl.AutoSelectCatalog(catalogId);
            }
            jViewControl1.SelectedPage = jViewPage1;
        }

        /// <summary>
        /// 资料分类菜单点击事件
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ResourceClassificationControl_ResourceClassificationControlMouseDown(object sender, ResourceClassificationEventArgs e)
        {
            //禁止绘制
            Win32Function.ProhibitionDraw(jSplitContainer1.Panel2.Handle);
        }

        /// <summary>
        /// 资料分类菜单点击事件
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ResourceClassificationControl_ResourceClassificationControlClick(object sender, ResourceClassificationEventArgs e)
        {
            // The finally block always runs, so redraw locks taken on mouse down, grade selection
            // or module selection are released even if the body throws.
            try
            {
                // Only a null argument triggers navigation. A non-null one just falls through to
                // the finally block that re-enables redraw.
                if (e == null)
                {
                    // Clicks the second breadcrumb item, the module level, when it exists, which
                    // goes back to module level before the lower area is refilled.
                    if (navigationBar.NavigationItemOwningGroup.Count > 1)
                    {
                        navigationBar.navigationItem_Click(navigationBar.NavigationItemOwningGroup[1], null);
                    }
                    // With publishers cached, the publisher picker is filled and shown. With none,
                    // the classification table is refilled straight from the current dataset.
                    if (LocalCache.PublisherDictionary.Count > 0)
                    {
                        publisherSelectionControl.AddPublisher();
                        jViewControl2.SelectedPage = jViewPage3;
                    }
                    else
                    {
                        ResourceChanged();
                    }
                }
            }
            finally
            {
                // Only releases the module list if gradeSelectionView1_GradeSelected locked it,
                // then clears the static flag so the next click does not release it twice.
                if (modelModuleViewRefresh)
                {
                    //允许绘制
                    Win32Function.RelieveDraw(modelModuleView.Handle);
                    modelModuleViewRefresh = false;
                }
                //允许绘制大面板
                Win32Function.RelieveDraw(jSplitContainer1.Panel2.Handle);
            }
        }
        /// <summary>
        /// 当包裹学习资料的PAGE大小发送改变时，选择区域的菜单随着发现改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void jViewControl1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the classification menu's position in step with the page size.
            ResourceClassificationControl.ReSetLocation();
        }

        /// <summary>
        /// 选择出版社地址
        /// </summary>
        public void SelectjcrdobtnLearningResource()
        {
            // Runs the bool-returning selection on a worker thread. The delegate is the async
            // state so the callback can end it.
            AsyncCallMothed callMothed = LoadResourceManager.SelectjcrdobtnLearningResource;
            callMothed.BeginInvoke(SelectjcrdobtnLearningResource, callMothed);
        }

        /// <summary>
        /// 选择出版社回调方法
        /// </summary>
        /// <param name="ar"></param>
        void SelectjcrdobtnLearningResource(IAsyncResult ar)
        {
            // Ends the call and reads its result. The view is refreshed only when it returned
            // true, and a false result leaves the screen unchanged.
            AsyncCallMothed action = (AsyncCallMothed)ar.AsyncState;
            bool result = action.EndInvoke(ar);
            if (result)
            {
                BeginInvoke(new CustomAction(() =>
                {
                    //禁止绘制
                    Win32Function.ProhibitionDraw(Handle);
                    ResourceChanged();
                    //允许绘制
                    Win32Function.RelieveDraw(Handle);
                }));
            }
        }

        /// <summary>
        /// 资料发生变化
        /// </summary>
        void ResourceChanged()
        {
            // The table control is hidden while its DataSource is swapped, then page 4 is selected
            // and the control shown, so it appears only after the new data is bound.
            resourceClassificationTableControl.Visible = false;
            resourceClassificationTableControl.DataSource = LocalCache.CurrentDataSet;
            jViewControl2.SelectedPage = jViewPage4;
            resourceClassificationTableControl.Visible = true;
        }

        /// <summary>
        /// 选择资源表格控件中图片Button按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jtblResourceTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Forwards to the shared static handler with this view's table and select-all box.
            ResourceTableCellClick(jtblResourceTable, jchkLRSelectall, e);
        }

        /// <summary>
        /// 资源表格中操作与勾选单元格的点击（搜索结果表格与各章节的表格共用）
        /// </summary>
        internal static void ResourceTableCellClick(JTable jtblResourceTable, JCheckBox jchkLRSelectall, DataGridViewCellEventArgs e)
        {
            // Any exception from the cell handling is swallowed by the empty catch, so a failed
            // click leaves the table as it was.
            try
            {
                // Header clicks report row -1 and are ignored.
                if (e.RowIndex == -1)
                {
                    return;
                }

                // Column 9 is clmOperation in designer order (0 ID, 1 check, 2 name, 3 date, 4
                // size, 5 intro, 6 progress, 7 state, 8 speed, 9 operation). It is bound to
                // _State, so its value decides the action.
                if (e.ColumnIndex == 9)
                {
                    // The cell value goes through CustomConvert.ToUInt, then int, before being
                    // cast to ResourceState.
                    ResourceState key = (ResourceState)(int)CustomConvert.ToUInt(jtblResourceTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                    // Any per-row action clears the select-all box, since the selection no longer
                    // matches "all".
                    jchkLRSelectall.Checked = false;
                    switch (key)
                    {
                        case ResourceState.Downloaded:
                            {
                                // Copying needs a connected device. An empty device id shows the
                                // warning and stops without copying.
                                if (string.Empty == CopyManager.CurrentDeviceID)
                                {
                                    JCustomMessageBox.ShowDialog("请连接机器！", MessageBoxIcon.Warning);
                                    return;
                                }
                                // The managers act on the table they are handed, so it is assigned
                                // before each multi-select call.
                                CopyManager.JtblResourceInfo = jtblResourceTable;
                                CopyManager.MultiSelectCopy();
                                break;
                            }
                        // Active or queued downloads are paused. Null (never downloaded) and
                        // paused ones are started. Any other state is ignored.
                        case ResourceState.Downloading:
                        case ResourceState.DownloadWaiting:
                        case ResourceState.DownloadReadiness:
                            {
                                DownloadManager.JtblResourceInfo = jtblResourceTable;
                                DownloadManager.MultiSelectPauseDownload();
                                break;
                            }
                        case ResourceState.Null:
                        case ResourceState.DownloadPause:
                            {
                                DownloadManager.JtblResourceInfo = jtblResourceTable;
                                DownloadManager.MultiSelectDownload();
                                break;
                            }
                        default:
                            break;
                    }
                }
                else if (e.ColumnIndex == 1)
                {
                    //习题讲解挑题选择事件
                    ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClickJTableCheckBoxCell(jtblResourceTable, jchkLRSelectall, e);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 表格的全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jchkLRSelectall_Click(object sender, EventArgs e)
        {
            // The box's new Checked value picks between selecting and clearing every row of the
            // search table.
            if (jchkLRSelectall.Checked)
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.SelectAllRows(jtblResourceTable);
            }
            else
            {
                ServiceAuxiliaryModules.SelectedResourceInfo.SelectResource.ClearSelectedAllRows(jtblResourceTable);
            }
        }

        private void lblBack_Click(object sender, EventArgs e)
        {
            // Raises ResourceBack with null sender and args. DoEvents then processes pending
            // messages, including repaints from handlers, before the first page is shown again.
            OnResourceBack(null, null);
            System.Windows.Forms.Application.DoEvents();
            jViewControl1.SelectedIndex = 0;
        }

        private void jtblResourceTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header row clicks (-1) are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            // Column 5 is the intro link column (clmContentSummary).
            if (e.ColumnIndex == 5)
            {
                if (JRichMessageView.Visible)
                {
                    return;
                }
                JRichMessageViewManager.JRichMessageView = JRichMessageView;
                DataGridViewRow dr = jtblResourceTable.Rows[e.RowIndex];
                // The intro is read from ResourceCache by the row's resource id. If no cached row
                // exists, nothing is shown and no hook is installed.
                DataRow row = LocalCache.ResourceCache.Rows.Find(ServiceAuxiliaryModules.Utilities.ServiceAuxiliaryUtilities.GetResourceID(dr));
                if (row == null)
                {
                    return;
                }

                // Same hook pairing as the classification popup, but it uses its own flag,
                // rectangle and handler, so each popup closes independently.
                MouseHook.InstallMouseHookProc();
                MouseHook.MouseMove += MouseHook_MouseMove;
                active = true;
                JRichMessageViewManager.Content = Convert.ToString(row["_Intro"]);
                // The cell rectangle is stored in screen coordinates so MouseHook_MouseMove can
                // compare it directly with the hook's cursor position.
                cellRectangle = GetCellRectangle(e.ColumnIndex, e.RowIndex);
                //向上移动  当底部遇到MenuInforStrip时
                if (FindForm().Location.Y + FindForm().Height - cellRectangle.Bottom > 190)
                {
                    JRichMessageViewManager.JRichMessageView.Location = new Point(cellRectangle.X - FindForm().Location.X - JRichMessageView.Width, cellRectangle.Top - FindForm().Location.Y - 155);
                    JRichMessageViewManager.JRichMessageView.Visibled(1);
                }
                else if (FindForm().Location.Y + FindForm().Height - cellRectangle.Bottom > 130)
                {
                    JRichMessageViewManager.JRichMessageView.Location = new Point(cellRectangle.X - FindForm().Location.X - JRichMessageView.Width, cellRectangle.Top - FindForm().Location.Y - 210);
                    JRichMessageViewManager.JRichMessageView.Visibled(2);
                }
                else
                {
                    JRichMessageViewManager.JRichMessageView.Location = new Point(cellRectangle.X - FindForm().Location.X - JRichMessageView.Width, cellRectangle.Bottom - FindForm().Location.Y - JRichMessageView.Height - 100);
                    JRichMessageViewManager.JRichMessageView.Visibled(3);
                }
                JRichMessageViewManager.JRichMessageView.BringToFront();
            }
        }

        void MouseHook_MouseMove(object sender, MouseEventArgs e)
        {            
            // Closes the table intro once the cursor is outside both the popup and the clicked
            // cell, returns focus to the table, and removes the hook.
            if (active)
            {
                if (!JRichMessageViewManager.JRichMessageView.RectangleToScreen(JRichMessageViewManager.JRichMessageView.ClientRectangle).Contains(MouseHook.MouseLocation) && !cellRectangle.Contains(MouseHook.MouseLocation))
                {
                    active = false;
                    if (JRichMessageViewManager.JRichMessageView != null)
                    {
                        JRichMessageViewManager.JRichMessageView.Visible = false;
                        jtblResourceTable.Focus();
                    }
                    MouseHook.MouseMove -= MouseHook_MouseMove;
                    MouseHook.UninstallMouseHookProc();
                }
            }
        }

        /// <summary>
        /// 获取字段的左上角坐标
        /// 带偏移量
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        /// <returns></returns>
        private Point GetCellPoint(int columnIndex, int rowIndex, int offsetX, int offsetY)
        {
            // Adds the cell's display offset to the table's location in its parent, subtracts the
            // offsets and adds 160 to Y. For example, a table at Y=35, cell Y=80 and offsetY=300
            // gives 35+80-300+160 = -25, which is negative, so Y falls back to 35+80 = 115.
            int x = jtblResourceTable.Location.X;
            int y = jtblResourceTable.Location.Y;
            var Rectangle = jtblResourceTable.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            int CellPointX = Rectangle.X;
            int CellPointY = jtblResourceTable.GetCellDisplayRectangle(columnIndex, rowIndex, false).Y;
            int resultX = x + CellPointX - offsetX;
            int resultY = y + CellPointY - offsetY + 160;
            if (resultY < 0)
            {
                resultY = y + CellPointY;
            }
            return new Point(resultX, resultY);
        }


        /// <summary>
        /// 获取字段的位置信息
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private Rectangle GetCellRectangle(int columnIndex, int rowIndex)
        {
            // Converts the cell's display rectangle from table client coordinates to screen
            // coordinates, which is the space MouseHook.MouseLocation is compared in.
            return jtblResourceTable.RectangleToScreen(jtblResourceTable.GetCellDisplayRectangle(columnIndex, rowIndex, false));
        }

        /// <summary>
        /// 模块没有记录时的友好显示界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        void jSplitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws the "no data for this grade" message and an icon. The text is only seen when
            // tableLayoutPanel2, which fills Panel2, is hidden.
            Color color = Color.FromArgb(196, 95, 0);
            try
            {
                using (SolidBrush sb = new SolidBrush(color))
                {
                    // If the current grade id is not in GradeCache, Find returns null and the
                    // indexer throws. The empty catch then skips the rest of the drawing.
                    e.Graphics.DrawString("抱歉！未能找到与“" + LocalCache.GradeCache.Rows.Find(LMSysEnvironment.CurrentGradeID)["_NAME"].ToString() + "”相关的数据。", new Font("微软雅黑", 12, FontStyle.Bold), sb, new PointF(200, 120));
                }
                color = Color.FromArgb(205, 116, 0);
                using (SolidBrush sb = new SolidBrush(color))
                {
                    e.Graphics.DrawString("温馨提示：请选择其他年级！", new Font("微软雅黑", 10.5f, FontStyle.Regular), sb, new PointF(200, 180));
                }
                var image = SkinResourcesManager.GetImage("messagebox_prompt");
                // Draws the whole image at its natural size at (60, 90).
                e.Graphics.DrawImage(image, new Rectangle(60, 90, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops the DataGridView from showing its
        /// default error dialog for bad cell values.
        /// </summary>
        void jtblResourceTable_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ;
        }

        void jSplitContainer1_Panel2_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving focus to jScrollView2 whenever the mouse crosses Panel2 makes the scroll view
            // the control that receives keyboard and wheel input.
            jScrollView2.Focus();
        }

        private void jtblResourceTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                {
                    return;
                }

                // Double clicks on the check (1), operation (9) and intro (5) columns are skipped,
                // because single clicks there already act. Any other column runs the state action.
                if (e.ColumnIndex != 1 && e.ColumnIndex != 9 && e.ColumnIndex != 5)
                {
                    // Reads the state by column name rather than index, and then uses the same
                    // dispatch as column 9 in ResourceTableCellClick.
                    ResourceState key = (ResourceState)(int)CustomConvert.ToUInt(jtblResourceTable.Rows[e.RowIndex].Cells["clmState"].Value);
                    jchkLRSelectall.Checked = false;
                    switch (key)
                    {
                        case ResourceState.Downloaded:
                            {
                                if (string.Empty == CopyManager.CurrentDeviceID)
                                {
                                    JCustomMessageBox.ShowDialog("请连接机器！", MessageBoxIcon.Warning);
                                    return;
                                }
                                CopyManager.JtblResourceInfo = jtblResourceTable;
                                CopyManager.MultiSelectCopy();
                                break;
                            }
                        case ResourceState.Downloading:
                        case ResourceState.DownloadWaiting:
                        case ResourceState.DownloadReadiness:
                            {
                                DownloadManager.JtblResourceInfo = jtblResourceTable;
                                DownloadManager.MultiSelectPauseDownload();
                                break;
                            }
                        case ResourceState.Null:
                        case ResourceState.DownloadPause:
                            {
                                DownloadManager.JtblResourceInfo = jtblResourceTable;
                                DownloadManager.MultiSelectDownload();
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }


        private void jtblResourceTable_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            // Only non-action columns offer the menu, and only for a downloaded or copy-stage
            // state. Other states get no context menu.
            if (e.ColumnIndex != 1 && e.ColumnIndex != 9 && e.ColumnIndex != 5)
            {
                ResourceState key = (ResourceState)(int)CustomConvert.ToUInt(jtblResourceTable.Rows[e.RowIndex].Cells["clmState"].Value);
                jchkLRSelectall.Checked = false;
                switch (key)
                {
                    case ResourceState.Downloaded:
                    case ResourceState.CopyReadiness:
                    case ResourceState.CopyWaiting:
                    case ResourceState.Copying:
                    case ResourceState.CopyCancel:
                    case ResourceState.Copied:
                    case ResourceState.CopyError:
                        {
                            // Makes the right-clicked row the only selected row, because
                            // ContextMenuStrip_ItemClicked reads SelectedRows[0].
                            jtblResourceTable.ClearSelection();
                            jtblResourceTable.Rows[e.RowIndex].Selected = true;
                            e.ContextMenuStrip = JContextMenuStripManager.OpenFilderContextMenuStrip();
                            // The handler is attached to whatever strip JContextMenuStripManager
                            // returns, each time a menu is needed.
                            e.ContextMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;
                            break;
                        }
                }
            }
        }

        void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any menu item opens the folder of the selected row's local file. A row missing from
            // ResourceCache is ignored.
            long resourceID = ServiceAuxiliaryModules.Utilities.ServiceAuxiliaryUtilities.GetResourceID(jtblResourceTable.SelectedRows[0]);
            DataRow row = LocalCache.ResourceCache.Rows.Find(resourceID);
            if (row == null)
            {
                return;
            }
            var fileName = Convert.ToString(row["_LocalResourcePath"]);
            CommonUtilities.OpenFolderAndSelectFile(fileName);
        }

        /// <summary>
        /// 二级菜单加条线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelTopNavigation_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel silver rule along the bottom edge. For a 776-wide, 35-high panel
            // it runs from (10, 34) to (756, 34).
            Pen pen = new Pen(Color.Silver);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            e.Graphics.DrawLine(pen, new Point(10, panelTopNavigation.Height - 1), new Point(panelTopNavigation.Width - 20, panelTopNavigation.Height - 1));
        }

        /// <summary>
        /// 当页面大小发生改变时，国家地区面包屑在年级下方显示问题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jScrollView1_SizeChanged(object sender, EventArgs e)
        {
            //当大小发生改变时，不允许控件垂直移动
            if (jScrollView1.VerticalScroll.Value != 0)
            {
                // Snaps the publisher scroll view back to the top after a resize, so the content
                // does not stay scrolled down.
                jScrollView1.VerticalScroll.Value = 0;
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private JViewControl jViewControl1;
        private JViewPage jViewPage1;
        private JSplitContainer jSplitContainer1;
        private TableLayoutPanel tableLayoutPanel2;
        public JViewControl jViewControl2;
        private JViewPage jViewPage3;
        private JScrollView jScrollView1;
        private JViewPage jViewPage4;
        private JScrollView jScrollView2;
        private Panel panelTopNavigation;
        private JViewPage jViewPage2;
        private Panel panel2;
        private ResourceClassificationTableControl resourceClassificationTableControl;
        private JTable jtblResourceTable;
        private ModelModuleView modelModuleView;
        private PublisherSelectionControl publisherSelectionControl;
        private ResourceClassificationControl ResourceClassificationControl;
        private JCheckBox jchkLRSelectall;
        private NavigationBar navigationBar;
        private Label lblBack;
        private Label lblSearchResult;
        private JRichMessageView JRichMessageView;
        private Panel plNavigationLogo;
        public GradeSelectionView gradeSelectionView;
        private DataGridViewTextBoxColumn clmID;
        private JTabelCheckBoxColumn clmCheck;
        private JTableTextColumn clmName;
        private JTabelFormatColumn_Date clmUpdateTime;
        private JTabelFormatColumn_DataSize clmSize;
        private JTableContentSummaryColumn clmContentSummary;
        private JTableProgressColumn clmProgress;
        private JTableResourceStateColumn clmState;
        private JTabelFormatColumn_DownloadSpeed clmSpeed;
        private JTableOperationColumn clmOperation;
        private Panel panelSearchNa;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer component container when disposing. The child controls
            // are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the jtblResourceTable column AddRange fixes the indices 1,
        /// 5 and 9 used by the cell handlers, so reordering columns breaks those checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LearningResourceView));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.jViewControl1 = new JViewControl();
            this.jViewPage1 = new JViewPage();
            this.jSplitContainer1 = new JSplitContainer();
            this.modelModuleView = new ModelModuleView();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.ResourceClassificationControl = new ResourceClassificationControl();
            this.jViewControl2 = new JViewControl();
            this.jViewPage3 = new JViewPage();
            this.jScrollView1 = new JScrollView();
            this.publisherSelectionControl = new PublisherSelectionControl();
            this.jViewPage4 = new JViewPage();
            this.jScrollView2 = new JScrollView();
            this.resourceClassificationTableControl = new ResourceClassificationTableControl();
            this.panelTopNavigation = new Panel();
            this.gradeSelectionView = new GradeSelectionView();
            this.plNavigationLogo = new Panel();
            this.navigationBar = new NavigationBar();
            this.jViewPage2 = new JViewPage();
            this.jchkLRSelectall = new JCheckBox();
            this.jtblResourceTable = new JTable();
            this.clmID = new DataGridViewTextBoxColumn();
            this.clmCheck = new JTabelCheckBoxColumn();
            this.clmName = new JTableTextColumn();
            this.clmUpdateTime = new JTabelFormatColumn_Date();
            this.clmSize = new JTabelFormatColumn_DataSize();
            this.clmContentSummary = new JTableContentSummaryColumn();
            this.clmProgress = new JTableProgressColumn();
            this.clmState = new JTableResourceStateColumn();
            this.clmSpeed = new JTabelFormatColumn_DownloadSpeed();
            this.clmOperation = new JTableOperationColumn();
            this.panel2 = new Panel();
            this.panelSearchNa = new Panel();
            this.lblSearchResult = new Label();
            this.lblBack = new Label();
            this.JRichMessageView = new JRichMessageView();
            this.jViewControl1.SuspendLayout();
            this.jViewPage1.SuspendLayout();
            this.jSplitContainer1.Panel1.SuspendLayout();
            this.jSplitContainer1.Panel2.SuspendLayout();
            this.jSplitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.jViewControl2.SuspendLayout();
            this.jViewPage3.SuspendLayout();
            this.jScrollView1.SuspendLayout();
            this.jViewPage4.SuspendLayout();
            this.jScrollView2.SuspendLayout();
            this.panelTopNavigation.SuspendLayout();
            this.jViewPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtblResourceTable)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // jViewControl1
            // 
            this.jViewControl1.BackColor = Color.FromArgb(247, 248, 250);
            this.jViewControl1.BorderStyle = BorderStyle.FixedSingle;
            this.jViewControl1.Controls.Add(this.jViewPage1);
            this.jViewControl1.Controls.Add(this.jViewPage2);
            this.jViewControl1.Dock = DockStyle.Fill;
            this.jViewControl1.Location = new Point(0, 0);
            this.jViewControl1.Margin = new Padding(0);
            this.jViewControl1.Name = "jViewControl1";
            this.jViewControl1.Pages.AddRange(new JViewPage[] {
            this.jViewPage1,
            this.jViewPage2});
            this.jViewControl1.SelectedIndex = 0;
            this.jViewControl1.SelectedPage = this.jViewPage1;
            this.jViewControl1.Size = new Size(1024, 600);
            this.jViewControl1.TabIndex = 0;
            this.jViewControl1.SizeChanged += new EventHandler(this.jViewControl1_SizeChanged);
            // 
            // jViewPage1
            // 
            this.jViewPage1.BackColor = Color.FromArgb(247, 248, 250);
            this.jViewPage1.Controls.Add(this.jSplitContainer1);
            this.jViewPage1.Dock = DockStyle.Fill;
            this.jViewPage1.Location = new Point(0, 20);
            this.jViewPage1.Margin = new Padding(0);
            this.jViewPage1.Name = "jViewPage1";
            this.jViewPage1.Size = new Size(1022, 578);
            this.jViewPage1.TabIndex = 2;
            // 
            // jSplitContainer1
            // 
            this.jSplitContainer1.BackColor = Color.FromArgb(247, 248, 250);
            this.jSplitContainer1.Dock = DockStyle.Fill;
            this.jSplitContainer1.FixedPanel = FixedPanel.Panel1;
            this.jSplitContainer1.IsSplitterFixed = true;
            this.jSplitContainer1.Location = new Point(0, 0);
            this.jSplitContainer1.Margin = new Padding(0);
            this.jSplitContainer1.Name = "jSplitContainer1";
            // 
            // jSplitContainer1.Panel1
            // 
            this.jSplitContainer1.Panel1.BackColor = SystemColors.ActiveCaption;
            this.jSplitContainer1.Panel1.Controls.Add(this.modelModuleView);
            // 
            // jSplitContainer1.Panel2
            // 
            this.jSplitContainer1.Panel2.BackColor = Color.FromArgb(247, 248, 250);
            this.jSplitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.jSplitContainer1.Panel2.Controls.Add(this.panelTopNavigation);
            this.jSplitContainer1.Panel2.Padding = new Padding(15, 0, 0, 0);
            this.jSplitContainer1.Panel2.Paint += new PaintEventHandler(this.jSplitContainer1_Panel2_Paint);
            this.jSplitContainer1.Panel2.MouseMove += new MouseEventHandler(this.jSplitContainer1_Panel2_MouseMove);
            this.jSplitContainer1.Size = new Size(1022, 578);
            this.jSplitContainer1.SplitterDistance = 230;
            this.jSplitContainer1.SplitterWidth = 1;
            this.jSplitContainer1.TabIndex = 1;
            // 
            // modelModuleView
            // 
            this.modelModuleView.BackColor = Color.FromArgb(247, 248, 250);
            this.modelModuleView.Dock = DockStyle.Fill;
            this.modelModuleView.Location = new Point(0, 0);
            this.modelModuleView.Margin = new Padding(0);
            this.modelModuleView.Name = "modelModuleView";
            this.modelModuleView.Size = new Size(230, 578);
            this.modelModuleView.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ResourceClassificationControl, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.jViewControl2, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(15, 35);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(776, 543);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // ResourceClassificationControl
            // 
            this.ResourceClassificationControl.AutoSize = true;
            this.ResourceClassificationControl.BackColor = Color.FromArgb(247, 248, 250);
            this.ResourceClassificationControl.Dock = DockStyle.Fill;
            this.ResourceClassificationControl.Location = new Point(0, 10);
            this.ResourceClassificationControl.Margin = new Padding(0, 10, 0, 0);
            this.ResourceClassificationControl.Name = "ResourceClassificationControl";
            this.ResourceClassificationControl.Size = new Size(776, 135);
            this.ResourceClassificationControl.TabIndex = 2;
            // 
            // jViewControl2
            // 
            this.jViewControl2.BackColor = Color.FromArgb(247, 248, 250);
            this.jViewControl2.BorderStyle = BorderStyle.FixedSingle;
            this.jViewControl2.Controls.Add(this.jViewPage4);
            this.jViewControl2.Controls.Add(this.jViewPage3);
            this.jViewControl2.Dock = DockStyle.Fill;
            this.jViewControl2.Location = new Point(0, 165);
            this.jViewControl2.Margin = new Padding(0, 20, 0, 0);
            this.jViewControl2.Name = "jViewControl2";
            this.jViewControl2.Pages.AddRange(new JViewPage[] {
            this.jViewPage3,
            this.jViewPage4});
            this.jViewControl2.SelectedIndex = 1;
            this.jViewControl2.SelectedPage = this.jViewPage4;
            this.jViewControl2.Size = new Size(776, 378);
            this.jViewControl2.TabIndex = 3;
            // 
            // jViewPage3
            // 
            this.jViewPage3.Controls.Add(this.jScrollView1);
            this.jViewPage3.Dock = DockStyle.Fill;
            this.jViewPage3.Location = new Point(0, 20);
            this.jViewPage3.Name = "jViewPage3";
            this.jViewPage3.Size = new Size(774, 356);
            this.jViewPage3.TabIndex = 2;
            // 
            // jScrollView1
            // 
            this.jScrollView1.AutoScroll = true;
            this.jScrollView1.BackColor = Color.FromArgb(247, 248, 250);
            this.jScrollView1.Controls.Add(this.publisherSelectionControl);
            this.jScrollView1.Dock = DockStyle.Fill;
            this.jScrollView1.Location = new Point(0, 0);
            this.jScrollView1.Margin = new Padding(0);
            this.jScrollView1.Name = "jScrollView1";
            this.jScrollView1.Size = new Size(774, 356);
            this.jScrollView1.TabIndex = 0;
            this.jScrollView1.SizeChanged += new EventHandler(this.jScrollView1_SizeChanged);
            // 
            // publisherSelectionControl
            // 
            this.publisherSelectionControl.AutoSize = true;
            this.publisherSelectionControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.publisherSelectionControl.BackColor = Color.FromArgb(247, 248, 250);
            this.publisherSelectionControl.Dock = DockStyle.Top;
            this.publisherSelectionControl.Location = new Point(0, 0);
            this.publisherSelectionControl.Margin = new Padding(0);
            this.publisherSelectionControl.Name = "publisherSelectionControl";
            this.publisherSelectionControl.Size = new Size(774, 3);
            this.publisherSelectionControl.TabIndex = 0;
            // 
            // jViewPage4
            // 
            this.jViewPage4.Controls.Add(this.jScrollView2);
            this.jViewPage4.Dock = DockStyle.Fill;
            this.jViewPage4.Location = new Point(0, 20);
            this.jViewPage4.Name = "jViewPage4";
            this.jViewPage4.Size = new Size(774, 356);
            this.jViewPage4.TabIndex = 3;
            // 
            // jScrollView2
            // 
            this.jScrollView2.AutoScroll = true;
            this.jScrollView2.BackColor = Color.FromArgb(247, 248, 250);
            this.jScrollView2.Controls.Add(this.resourceClassificationTableControl);
            this.jScrollView2.Dock = DockStyle.Fill;
            this.jScrollView2.Location = new Point(0, 0);
            this.jScrollView2.Margin = new Padding(0);
            this.jScrollView2.Name = "jScrollView2";
            this.jScrollView2.Size = new Size(774, 356);
            this.jScrollView2.TabIndex = 1;
            // 
            // resourceClassificationTableControl
            // 
            this.resourceClassificationTableControl.AutoSize = true;
            this.resourceClassificationTableControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.resourceClassificationTableControl.BackColor = Color.FromArgb(247, 248, 250);
            this.resourceClassificationTableControl.Dock = DockStyle.Top;
            this.resourceClassificationTableControl.Location = new Point(0, 0);
            this.resourceClassificationTableControl.Name = "resourceClassificationTableControl";
            this.resourceClassificationTableControl.SelectedListItem = null;
            this.resourceClassificationTableControl.Size = new Size(774, 0);
            this.resourceClassificationTableControl.TabIndex = 1;
            // 
            // panelTopNavigation
            // 
            this.panelTopNavigation.BackColor = Color.FromArgb(247, 248, 250);
            this.panelTopNavigation.Controls.Add(this.gradeSelectionView);
            this.panelTopNavigation.Controls.Add(this.plNavigationLogo);
            this.panelTopNavigation.Controls.Add(this.navigationBar);
            this.panelTopNavigation.Dock = DockStyle.Top;
            this.panelTopNavigation.Location = new Point(15, 0);
            this.panelTopNavigation.Margin = new Padding(0, 0, 0, 20);
            this.panelTopNavigation.Name = "panelTopNavigation";
            this.panelTopNavigation.Size = new Size(776, 35);
            this.panelTopNavigation.TabIndex = 0;
            this.panelTopNavigation.Paint += new PaintEventHandler(this.panelTopNavigation_Paint);
            // 
            // gradeSelectionView
            // 
            this.gradeSelectionView.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.gradeSelectionView.Grade = "";
            this.gradeSelectionView.Location = new Point(613, 3);
            this.gradeSelectionView.Name = "gradeSelectionView";
            this.gradeSelectionView.Size = new Size(163, 28);
            this.gradeSelectionView.TabIndex = 3;
            // 
            // plNavigationLogo
            // 
            this.plNavigationLogo.Location = new Point(3, 7);
            this.plNavigationLogo.Name = "plNavigationLogo";
            this.plNavigationLogo.Size = new Size(19, 20);
            this.plNavigationLogo.TabIndex = 2;
            // 
            // navigationBar
            // 
            this.navigationBar.AutoSize = true;
            this.navigationBar.BackColor = Color.FromArgb(247, 248, 250);
            this.navigationBar.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.navigationBar.Location = new Point(25, -3);
            this.navigationBar.Margin = new Padding(0);
            this.navigationBar.MaximumSize = new Size(0, 33);
            this.navigationBar.MinimumSize = new Size(500, 0);
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.Padding = new Padding(0, 10, 0, 0);
            this.navigationBar.RightToLeft = RightToLeft.No;
            this.navigationBar.Size = new Size(500, 33);
            this.navigationBar.TabIndex = 0;
            // 
            // jViewPage2
            // 
            this.jViewPage2.BackColor = Color.FromArgb(247, 248, 250);
            this.jViewPage2.Controls.Add(this.jchkLRSelectall);
            this.jViewPage2.Controls.Add(this.jtblResourceTable);
            this.jViewPage2.Controls.Add(this.panel2);
            this.jViewPage2.Dock = DockStyle.Fill;
            this.jViewPage2.Location = new Point(0, 20);
            this.jViewPage2.Name = "jViewPage2";
            this.jViewPage2.Size = new Size(1022, 578);
            this.jViewPage2.TabIndex = 3;
            // 
            // jchkLRSelectall
            // 
            this.jchkLRSelectall.AutoSize = true;
            this.jchkLRSelectall.BackColor = Color.FromArgb(71, 178, 0);
            this.jchkLRSelectall.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.jchkLRSelectall.ForeColor = Color.White;
            this.jchkLRSelectall.Location = new Point(33, 40);
            this.jchkLRSelectall.Name = "jchkLRSelectall";
            this.jchkLRSelectall.Selectable = false;
            this.jchkLRSelectall.Size = new Size(56, 24);
            this.jchkLRSelectall.TabIndex = 4;
            this.jchkLRSelectall.Text = "全选";
            this.jchkLRSelectall.UseVisualStyleBackColor = false;
            this.jchkLRSelectall.Click += new EventHandler(this.jchkLRSelectall_Click);
            // 
            // jtblResourceTable
            // 
            this.jtblResourceTable.AllowUserToAddRows = false;
            this.jtblResourceTable.AllowUserToDeleteRows = false;
            this.jtblResourceTable.AllowUserToResizeRows = false;
            this.jtblResourceTable.BackgroundColor = Color.FromArgb(247, 248, 250);
            this.jtblResourceTable.BorderStyle = BorderStyle.None;
            this.jtblResourceTable.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.jtblResourceTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.jtblResourceTable.ColumnHeadersHeight = 30;
            this.jtblResourceTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jtblResourceTable.Columns.AddRange(new DataGridViewColumn[] {
            this.clmID,
            this.clmCheck,
            this.clmName,
            this.clmUpdateTime,
            this.clmSize,
            this.clmContentSummary,
            this.clmProgress,
            this.clmState,
            this.clmSpeed,
            this.clmOperation});
            this.jtblResourceTable.Dock = DockStyle.Fill;
            this.jtblResourceTable.GridColor = Color.FromArgb(224, 224, 224);
            this.jtblResourceTable.Location = new Point(0, 35);
            this.jtblResourceTable.Margin = new Padding(0);
            this.jtblResourceTable.MultiSelect = false;
            this.jtblResourceTable.Name = "jtblResourceTable";
            this.jtblResourceTable.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(247, 248, 250);
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.jtblResourceTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.jtblResourceTable.RowHeadersVisible = false;
            this.jtblResourceTable.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(247, 248, 250);
            this.jtblResourceTable.RowTemplate.DefaultCellStyle.Font = new Font("宋体", 9.75F);
            this.jtblResourceTable.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(100, 100, 100);
            this.jtblResourceTable.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(231, 225, 196);
            this.jtblResourceTable.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.FromArgb(100, 100, 100);
            this.jtblResourceTable.RowTemplate.Height = 40;
            this.jtblResourceTable.ScrollBars = ScrollBars.Vertical;
            this.jtblResourceTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.jtblResourceTable.Size = new Size(1022, 543);
            this.jtblResourceTable.TabIndex = 3;
            this.jtblResourceTable.VirtualMode = true;
            this.jtblResourceTable.CellDoubleClick += new DataGridViewCellEventHandler(this.jtblResourceTable_CellDoubleClick);
            this.jtblResourceTable.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.jtblResourceTable_CellContextMenuStripNeeded);
            this.jtblResourceTable.CellClick += new DataGridViewCellEventHandler(this.jtblResourceTable_CellClick);
            this.jtblResourceTable.DataError += new DataGridViewDataErrorEventHandler(this.jtblResourceTable_DataError);
            this.jtblResourceTable.CellContentClick += new DataGridViewCellEventHandler(this.jtblResourceTable_CellContentClick);
            // 
            // clmID
            // 
            this.clmID.DataPropertyName = "_ID";
            this.clmID.Frozen = true;
            this.clmID.HeaderText = "ID";
            this.clmID.Name = "clmID";
            this.clmID.ReadOnly = true;
            this.clmID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmID.Visible = false;
            // 
            // clmCheck
            // 
            this.clmCheck.DataPropertyName = "_check";
            this.clmCheck.FalseValue = "0";
            this.clmCheck.Frozen = true;
            this.clmCheck.HeaderText = "";
            this.clmCheck.Name = "clmCheck";
            this.clmCheck.ReadOnly = true;
            this.clmCheck.Resizable = DataGridViewTriState.False;
            this.clmCheck.TrueValue = "1";
            this.clmCheck.Width = 80;
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.DataPropertyName = "_Name";
            this.clmName.HeaderText = "资源名称";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = DataGridViewTriState.False;
            // 
            // clmUpdateTime
            // 
            this.clmUpdateTime.DataPropertyName = "_AddTime";
            this.clmUpdateTime.HeaderText = "更新日期";
            this.clmUpdateTime.Name = "clmUpdateTime";
            this.clmUpdateTime.ReadOnly = true;
            this.clmUpdateTime.Resizable = DataGridViewTriState.False;
            this.clmUpdateTime.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // clmSize
            // 
            this.clmSize.DataPropertyName = "_FileSize";
            this.clmSize.HeaderText = "大小       ";
            this.clmSize.Name = "clmSize";
            this.clmSize.ReadOnly = true;
            this.clmSize.Resizable = DataGridViewTriState.False;
            this.clmSize.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSize.Width = 80;
            // 
            // clmContentSummary
            // 
            this.clmContentSummary.ActiveLinkColor = Color.FromArgb(0, 192, 0);
            this.clmContentSummary.DataPropertyName = "_Intro";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.clmContentSummary.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmContentSummary.HeaderText = "简介";
            this.clmContentSummary.LinkColor = Color.Green;
            this.clmContentSummary.Name = "clmContentSummary";
            this.clmContentSummary.ReadOnly = true;
            this.clmContentSummary.Resizable = DataGridViewTriState.False;
            this.clmContentSummary.Text = "简介";
            this.clmContentSummary.UseColumnTextForLinkValue = true;
            this.clmContentSummary.Width = 55;
            // 
            // clmProgress
            // 
            this.clmProgress.DataPropertyName = "_Progress";
            this.clmProgress.HeaderText = "进度";
            this.clmProgress.Name = "clmProgress";
            this.clmProgress.ReadOnly = true;
            this.clmProgress.Resizable = DataGridViewTriState.False;
            this.clmProgress.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmProgress.Visible = false;
            // 
            // clmState
            // 
            this.clmState.DataPropertyName = "_State";
            this.clmState.HeaderText = "状态";
            this.clmState.Name = "clmState";
            this.clmState.ReadOnly = true;
            this.clmState.Resizable = DataGridViewTriState.False;
            this.clmState.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmState.Width = 110;
            // 
            // clmSpeed
            // 
            this.clmSpeed.DataPropertyName = "_DownloadSpeed";
            this.clmSpeed.HeaderText = "速度";
            this.clmSpeed.Name = "clmSpeed";
            this.clmSpeed.ReadOnly = true;
            this.clmSpeed.Resizable = DataGridViewTriState.False;
            this.clmSpeed.SortMode = DataGridViewColumnSortMode.Automatic;
            this.clmSpeed.Width = 80;
            // 
            // clmOperation
            // 
            this.clmOperation.DataPropertyName = "_State";
            this.clmOperation.HeaderText = "操作";
            this.clmOperation.Name = "clmOperation";
            this.clmOperation.ReadOnly = true;
            this.clmOperation.Resizable = DataGridViewTriState.False;
            this.clmOperation.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(247, 248, 250);
            this.panel2.Controls.Add(this.panelSearchNa);
            this.panel2.Controls.Add(this.lblSearchResult);
            this.panel2.Controls.Add(this.lblBack);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1022, 35);
            this.panel2.TabIndex = 1;
            // 
            // panelSearchNa
            // 
            this.panelSearchNa.Location = new Point(6, 8);
            this.panelSearchNa.Name = "panelSearchNa";
            this.panelSearchNa.Size = new Size(19, 20);
            this.panelSearchNa.TabIndex = 1;
            // 
            // lblSearchResult
            // 
            this.lblSearchResult.AutoSize = true;
            this.lblSearchResult.Cursor = Cursors.Default;
            this.lblSearchResult.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblSearchResult.Location = new Point(110, 7);
            this.lblSearchResult.Name = "lblSearchResult";
            this.lblSearchResult.Size = new Size(0, 20);
            this.lblSearchResult.TabIndex = 0;
            // 
            // lblBack
            // 
            this.lblBack.AutoSize = true;
            this.lblBack.Cursor = Cursors.Hand;
            this.lblBack.Font = new Font("微软雅黑", 10.5F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
            this.lblBack.ForeColor = Color.FromArgb(196, 124, 12);
            this.lblBack.Location = new Point(30, 7);
            this.lblBack.Name = "lblBack";
            this.lblBack.Size = new Size(79, 20);
            this.lblBack.TabIndex = 0;
            this.lblBack.Text = "学习资料 >";
            this.lblBack.Click += new EventHandler(this.lblBack_Click);
            // 
            // JRichMessageView
            // 
            this.JRichMessageView.BackColor = Color.FromArgb(247, 248, 250);
            this.JRichMessageView.BackgroundImage = ((Image)(resources.GetObject("JRichMessageView.BackgroundImage")));
            this.JRichMessageView.Location = new Point(85, 42);
            this.JRichMessageView.MinimumSize = new Size(150, 100);
            this.JRichMessageView.Name = "JRichMessageView";
            this.JRichMessageView.Padding = new Padding(10);
            this.JRichMessageView.Size = new Size(271, 189);
            this.JRichMessageView.TabIndex = 1;
            this.JRichMessageView.Visible = false;
            // 
            // LearningResourceView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(247, 248, 250);
            this.Controls.Add(this.jViewControl1);
            this.Controls.Add(this.JRichMessageView);
            this.Name = "LearningResourceView";
            this.Size = new Size(1024, 600);
            this.jViewControl1.ResumeLayout(false);
            this.jViewPage1.ResumeLayout(false);
            this.jSplitContainer1.Panel1.ResumeLayout(false);
            this.jSplitContainer1.Panel2.ResumeLayout(false);
            this.jSplitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.jViewControl2.ResumeLayout(false);
            this.jViewPage3.ResumeLayout(false);
            this.jScrollView1.ResumeLayout(false);
            this.jScrollView1.PerformLayout();
            this.jViewPage4.ResumeLayout(false);
            this.jScrollView2.ResumeLayout(false);
            this.jScrollView2.PerformLayout();
            this.panelTopNavigation.ResumeLayout(false);
            this.panelTopNavigation.PerformLayout();
            this.jViewPage2.ResumeLayout(false);
            this.jViewPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtblResourceTable)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Keeps up to five stacked selection groups (catalog, two directory levels, subject, other
 * catalog) in step with the selection state held in LocalCache. A click in a group is ignored if
 * it names the item LocalCache already holds as current. Otherwise the control raises its
 * MouseDown notification and runs the matching LoadResourceManager selection method asynchronously
 * through delegate BeginInvoke. When that finishes, it marshals back to the UI thread to refill
 * the groups below the clicked one through AddClassification. AddClassification rebuilds each
 * group from its LocalCache dictionary, hides groups whose dictionary is empty, and then raises
 * the Click notification. ReSetLocation restacks the groups and fits the control height to them.
 */
#region

using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification.EventArguments;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.LocalDataProviders.Caches;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassification
{
    public partial class ResourceClassificationControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run before RegEvents, because the five group fields are only
        /// created there and subscribing earlier would dereference null fields.
        /// </summary>
        public ResourceClassificationControl()
        {
            InitializeComponent();

            RegEvents();
        }

        /// <summary>
        /// 外部调用此控件时，用于更新一个选择
        /// </summary>
        public event EventHandler<ResourceClassificationEventArgs> ResourceClassificationControlClick;
        /// <summary>
        /// Raised with a null argument at the start of every accepted selection change, before any
        /// loading begins, so handlers must not read e.
        /// </summary>
        public EventHandler<ResourceClassificationEventArgs> ResourceClassificationControlMouseDown;
        /// <summary>
        /// AsyncAction wraps the int-ID selection methods, AsyncActionString wraps the subject
        /// selection that takes a string IDS, and CustomAction wraps the work posted back to the UI
        /// thread.
        /// </summary>
        private delegate void AsyncAction(int args);
        private delegate void AsyncActionString(string args);
        private delegate void CustomAction();

        /// <summary>
        /// Only raised from the end of AddClassification and always with null, so handlers should
        /// read the new state from LocalCache rather than from e.
        /// </summary>
        protected void OnResourceClassificationControlClick(ResourceClassificationEventArgs e)
        {
            if (ResourceClassificationControlClick != null)
            {
                ResourceClassificationControlClick(this, e);
            }
        }
        protected void OnResourceClassificationControlMouseDown(ResourceClassificationEventArgs e)
        {
            if (ResourceClassificationControlMouseDown != null)
            {
                ResourceClassificationControlMouseDown(this, e);
            }
        }

        #region 注册控件事件

        /// <summary>
        /// Every group gets its own handler, and all five follow one pattern: skip if already
        /// current, notify, select asynchronously, then refill the groups below.
        /// </summary>
        private void RegEvents()
        {
            resourceClassificationGroupCatalog.ResourceClassificationClick += resourceClassificationGroupCatalog_ResourceClassificationClick;
            resourceClassificationGroupDirectory2.ResourceClassificationClick += resourceClassificationGroupDirectory2_ResourceClassificationClick;
            resourceClassificationGroupDirectory3.ResourceClassificationClick += resourceClassificationGroupDirectory3_ResourceClassificationClick;
            resourceClassificationGroupSubject.ResourceClassificationClick += resourceClassificationGroupSubject_ResourceClassificationClick;
            resourceClassificationGroupOtherCatalog.ResourceClassificationClick += resourceClassificationGroupOtherCatalog_ResourceClassificationClick;
        }

        #endregion 注册控件事件

        /// <summary>
        /// 自动根据给定的课程ID选择按钮
        /// </summary>
        /// <param name="id">课程的ID</param>
        public void AutoSelectCatalog(int id)
        {
            // Only the catalog group is touched here; the groups below it change only when
            // AddClassification is called.
            resourceClassificationGroupCatalog.AutoSelect(id);
        }

        #region 5个子集的点击事件,异步执行

        private void resourceClassificationGroupCatalog_ResourceClassificationClick(object sender, ResourceClassificationEventArgs e)
        {
            // Clicking the item that is already current returns before either notification fires
            // and before any reload starts.
            if (LocalCache.CurrentCatalogID == e.ResourceClassificationItem.ID)
                return;

            // Fires on the UI thread before the load, so listeners can react before LocalCache
            // changes.
            OnResourceClassificationControlMouseDown(null);

            AsyncAction action = new AsyncAction(LoadResourceManager.SelectCatalog);
            // The delegate itself is passed as the async state so the callback can call EndInvoke
            // on the same instance that started the call.
            action.BeginInvoke(e.ResourceClassificationItem.ID, SelectCatalogCallbackMethod, action);
        }

        private void SelectCatalogCallbackMethod(IAsyncResult ar)
        {
            AsyncAction action = (AsyncAction)ar.AsyncState;
            // This callback runs off the UI thread, and EndInvoke rethrows here any exception that
            // SelectCatalog threw.
            action.EndInvoke(ar);

            // Control.BeginInvoke posts the refill to the UI thread, because AddClassification
            // creates and hides controls and must not run on the worker thread.
            this.BeginInvoke((CustomAction)delegate
            {
                // The refill starts one level below the clicked group, so the catalog group keeps
                // its own list and its selection, and Directory2 through OtherCatalog are rebuilt
                // from the cache the selection just changed.
                AddClassification("Directory2"); //添加自己后面的兄弟
            });
        }

        private void resourceClassificationGroupDirectory2_ResourceClassificationClick(object sender, ResourceClassificationEventArgs e)
        {
            if (LocalCache.CurrentDirectory2ID == e.ResourceClassificationItem.ID)
                return;

            OnResourceClassificationControlMouseDown(null);

            AsyncAction action = new AsyncAction(LoadResourceManager.SelectDirectory2);
            action.BeginInvoke(e.ResourceClassificationItem.ID, SelectDirectory2CallbackMethod, action);
        }

        private void SelectDirectory2CallbackMethod(IAsyncResult ar)
        {
            AsyncAction action = (AsyncAction)ar.AsyncState;
            action.EndInvoke(ar);

            this.BeginInvoke((CustomAction)delegate
            {
                // Same chain one level down: a Directory2 choice refills Directory3, Subject and
                // OtherCatalog.
                AddClassification("Directory3"); //添加自己后面的兄弟
            });
        }

        private void resourceClassificationGroupDirectory3_ResourceClassificationClick(object sender, ResourceClassificationEventArgs e)
        {
            if (LocalCache.CurrentDirectory3ID == e.ResourceClassificationItem.ID)
                return;

            OnResourceClassificationControlMouseDown(null);

            AsyncAction action = new AsyncAction(LoadResourceManager.SelectDirectory3);
            action.BeginInvoke(e.ResourceClassificationItem.ID, SelectDirectory3CallbackMethod, action);
        }

        private void SelectDirectory3CallbackMethod(IAsyncResult ar)
        {
            AsyncAction action = (AsyncAction)ar.AsyncState;
            action.EndInvoke(ar);

            this.BeginInvoke((CustomAction)delegate
            {
                // A Directory3 choice refills Subject and OtherCatalog.
                AddClassification("Subject"); //添加自己后面的兄弟
            });
        }

        private void resourceClassificationGroupSubject_ResourceClassificationClick(object sender, ResourceClassificationEventArgs e)
        {
            //若是已经选中的科目，直接退出
            if (String.Equals(LocalCache.CurrentSubjectIDS, e.ResourceClassificationItem.IDS))
                return;

            OnResourceClassificationControlMouseDown(null);

            // Subjects are identified by the string IDS rather than the int ID, which is why this
            // handler compares with String.Equals and uses the string delegate.
            AsyncActionString action = new AsyncActionString(LoadResourceManager.SelectSubject);
            action.BeginInvoke(e.ResourceClassificationItem.IDS, SelectSubjectCallbackMethod, action);
        }

        private void SelectSubjectCallbackMethod(IAsyncResult ar)
        {
            AsyncActionString action = (AsyncActionString)ar.AsyncState;
            action.EndInvoke(ar);

            this.BeginInvoke((CustomAction)delegate
            {
                // A subject choice refills only the OtherCatalog group.
                AddClassification("OtherCatalog"); //添加自己后面的兄弟
            });
        }

        private void resourceClassificationGroupOtherCatalog_ResourceClassificationClick(object sender, ResourceClassificationEventArgs e)
        {
            if (LocalCache.CurrentOtherCatalogID == e.ResourceClassificationItem.ID)
                return;

            OnResourceClassificationControlMouseDown(null);

            AsyncAction action = new AsyncAction(LoadResourceManager.SelectOtherCatalog);
            action.BeginInvoke(e.ResourceClassificationItem.ID, SelectOtherCatalogCallbackMethod, action);
        }

        private void SelectOtherCatalogCallbackMethod(IAsyncResult ar)
        {
            AsyncAction action = (AsyncAction)ar.AsyncState;
            action.EndInvoke(ar);

            this.BeginInvoke((CustomAction)delegate
            {
                // "Resource" matches no case in AddClassification, so no group is refilled and
                // only ResourceClassificationControlClick is raised.
                AddClassification("Resource"); //添加自己后面的兄弟
            });
        }

        #endregion 5个子集的点击事件,异步执行

        #region 加载数据

        /// <summary>
        /// 在各个节点发生改变时，计算其后续节点所包含的数据（并显示到控件上）
        /// </summary>
        /// <param name="name">发生改变的数据为XX，则name为XX的字段名</param>
        public void AddClassification(string name)
        {
            // Each case refills the named group and every group below it, top-down, since each
            // lower dictionary depends on the level above; for example "Directory3" refills
            // Directory3, Subject and OtherCatalog. A name that matches no case refills nothing.
            switch (name)
            {
                case "Catalog":
                    AddCatalog();
                    AddDirectory2();
                    AddDirectory3();
                    AddSubject();
                    AddOtherCatalog();
                    break;

                case "Directory2":
                    AddDirectory2();
                    AddDirectory3();
                    AddSubject();
                    AddOtherCatalog();
                    break;

                case "Directory3":
                    AddDirectory3();
                    AddSubject();
                    AddOtherCatalog();
                    break;

                case "Subject":
                    AddSubject();
                    AddOtherCatalog();
                    break;

                case "OtherCatalog":
                    AddOtherCatalog();
                    break;
            }
            // Raised for every name, including ones that matched no case.
            OnResourceClassificationControlClick(null);
        }

        private void AddCatalog()
        {
            //判断在当前模块下是否含有课程分类，没有则隐藏此分类
            if (LocalCache.CatalogDictionary.Keys.Count == 0)
            {
                // An empty dictionary hides the group and returns before AddItems, so the group
                // keeps whatever items it had before.
                resourceClassificationGroupCatalog.Visible = false;

                return;
            }

            List<ResourceClassificationItem> items = new List<ResourceClassificationItem>();

            resourceClassificationGroupCatalog.ResourceClassificationGroupName = "类别";

            string text = string.Empty;
            // The single-catalog check sits inside the loop but can only be true when there is
            // exactly one key, so in practice it is tested for one item at most.
            foreach (int catalogID in LocalCache.CatalogDictionary.Keys)
            {
                // A non-empty Alias wins over Name; for example Alias "" with Name "Reading" shows
                // "Reading".
                text = string.IsNullOrEmpty(LocalCache.CatalogDictionary[catalogID].Alias) ? LocalCache.CatalogDictionary[catalogID].Name : LocalCache.CatalogDictionary[catalogID].Alias; //以Alias为主

                //若目录中仅有1个分类，且其名称和模块名称相同（仅有1个分类，且分类名称和模块名称相同），则隐藏分类（即：使用该目录下的所有课程）
                if (LocalCache.CatalogDictionary.Keys.Count == 1 && text.Equals(LocalCache.ModuleDictionary[LocalCache.CurrentModuleID].Name))
                {
                    // One catalog whose shown text equals the current module's name is hidden, for
                    // example a single catalog "Math" inside module "Math", and the method returns
                    // before AddItems, leaving every course in that catalog in use.
                    resourceClassificationGroupCatalog.Visible = false;
                    return;
                }
                ResourceClassificationItem item = new ResourceClassificationItem
                {
                    ID = catalogID,
                    Text = text
                };

                items.Add(item);
            }

            // The current selection is passed as a string, so the int ID is converted with
            // ToString here, while AddSubject passes its string IDS directly.
            resourceClassificationGroupCatalog.AddItems(items, LocalCache.CurrentCatalogID.ToString());
        }

        private void AddDirectory2()
        {
            //判断在当前模块下是否含有课程目录1，没有则隐藏此目录1
            if (LocalCache.Directory2Dictionary.Keys.Count == 0)
            {
                resourceClassificationGroupDirectory2.Visible = false;
                return;
            }

            List<ResourceClassificationItem> items = new List<ResourceClassificationItem>();

            resourceClassificationGroupDirectory2.ResourceClassificationGroupName = "目录1";

            foreach (int directory2ID in LocalCache.Directory2Dictionary.Keys)
            {
                ResourceClassificationItem item = new ResourceClassificationItem
                {
                    ID = directory2ID,
                    Text = LocalCache.Directory2Dictionary[directory2ID].Name
                };

                items.Add(item);
            }

            resourceClassificationGroupDirectory2.AddItems(items, LocalCache.CurrentDirectory2ID.ToString());
        }

        private void AddDirectory3()
        {
            //判断在当前模块下是否含有课程目录2，没有则隐藏此目录2
            if (LocalCache.Directory3Dictionary.Keys.Count == 0)
            {
                resourceClassificationGroupDirectory3.Visible = false;
                return;
            }

            List<ResourceClassificationItem> items = new List<ResourceClassificationItem>();

            resourceClassificationGroupDirectory3.ResourceClassificationGroupName = "目录2";

            foreach (int directory3ID in LocalCache.Directory3Dictionary.Keys)
            {
                ResourceClassificationItem item = new ResourceClassificationItem
                {
                    ID = directory3ID,
                    Text = LocalCache.Directory3Dictionary[directory3ID].Name
                };

                items.Add(item);
            }

            resourceClassificationGroupDirectory3.AddItems(items, LocalCache.CurrentDirectory3ID.ToString());
        }

        private void AddSubject()
        {
            if (LocalCache.SubjectDictionary.Keys.Count == 0)
            {
                resourceClassificationGroupSubject.Visible = false;
                return;
            }
            List<ResourceClassificationItem> items = new List<ResourceClassificationItem>();

            resourceClassificationGroupSubject.ResourceClassificationGroupName = "科目";

            // The subject dictionary is keyed by display name, so each key becomes the button
            // text, and each item carries both the ID and the IDS from the stored value.
            foreach (string subjectName in LocalCache.SubjectDictionary.Keys)
            {
                // Subject items size to their text with a horizontal margin of 10 and a vertical
                // margin of 3, unlike the other groups, which leave these item properties unset.
                ResourceClassificationItem item = new ResourceClassificationItem
                {
                    Text = subjectName,
                    AutoSize = true,
                    Margin = new Padding(10, 3, 10, 3),
                    ID = LocalCache.SubjectDictionary[subjectName].ID,
                    IDS = LocalCache.SubjectDictionary[subjectName].IDS
                };
                items.Add(item);
            }

            // Selection in this group is matched against the cached IDS string, which is the same
            // value the click handler compares against.
            resourceClassificationGroupSubject.AddItems(items, LocalCache.CurrentSubjectIDS);
        }

        private void AddOtherCatalog()
        {
            //判断在当前模块下是否含有其他课程分类，没有则隐藏此分类
            if (LocalCache.OtherCatalogDictionary.Keys.Count == 0)
            {
                resourceClassificationGroupOtherCatalog.Visible = false;
                return;
            }

            List<ResourceClassificationItem> items = new List<ResourceClassificationItem>();

            resourceClassificationGroupOtherCatalog.ResourceClassificationGroupName = "专题";

            foreach (int catalogID in LocalCache.OtherCatalogDictionary.Keys)
            {
                ResourceClassificationItem item = new ResourceClassificationItem
                {
                    ID = catalogID,
                    Text = LocalCache.OtherCatalogDictionary[catalogID].Name
                };

                items.Add(item);
            }

            resourceClassificationGroupOtherCatalog.AddItems(items, LocalCache.CurrentOtherCatalogID.ToString());
        }

        #endregion 加载数据

        /// <summary>
        /// 在从右侧的课程列表切换回左侧的目录精选，更好地适应可视区域
        /// </summary>
        public void ReSetLocation()
        {
            // Each group's Top is set to the bottom of the group above it, working down from the
            // catalog group, whose position is left as it is; with a catalog at top 0 and height
            // 27, Directory2 moves to top 27.
            this.resourceClassificationGroupDirectory2.Location = new System.Drawing.Point(this.resourceClassificationGroupDirectory2.Left, this.resourceClassificationGroupCatalog.Top + this.resourceClassificationGroupCatalog.Height);
            this.resourceClassificationGroupDirectory3.Location = new System.Drawing.Point(this.resourceClassificationGroupDirectory3.Left, this.resourceClassificationGroupDirectory2.Top + this.resourceClassificationGroupDirectory2.Height);
            this.resourceClassificationGroupSubject.Location = new System.Drawing.Point(this.resourceClassificationGroupSubject.Left, this.resourceClassificationGroupDirectory3.Top + this.resourceClassificationGroupDirectory3.Height);
            this.resourceClassificationGroupOtherCatalog.Location = new System.Drawing.Point(this.resourceClassificationGroupOtherCatalog.Left, this.resourceClassificationGroupSubject.Top + this.resourceClassificationGroupSubject.Height);
            // The control's height becomes the bottom edge of the last group; with five groups of
            // height 27 starting at 0 that gives 135, replacing the designer's 89.
            this.Height = resourceClassificationGroupOtherCatalog.Top + resourceClassificationGroupOtherCatalog.Height; //这段代码很重要，保证了自动高度
        }
    }
}

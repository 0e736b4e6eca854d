 /*
  * Panel that shows one ResourceClassificationListItem per DataTable of a DataSet and tracks which
  * row is selected. Setting DataSource empties the panel, builds a row for each table and adds it
  * through ClassificationListItemCollection, which places it here. A click on any row is raised
  * again as this panel's ResourceClassificationListClick, and changing SelectedListItem raises
  * Selected.
  */
 using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable.EventArguments;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable
{
    /// <summary>
    /// 资源分类栏目集合控件
    /// </summary>
    public class ResourceClassificationTableControl : Panel
    {
        /// <summary>
        /// Starts as an empty DataSet so the getter returns non-null before any assignment.
        /// </summary>
        private DataSet dataSource = new DataSet();
        private ClassificationListItemCollection listItems;
        private ResourceClassificationListItem selectedListItem;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 设置数据源
        /// </summary>
        public DataSet DataSource
        {
            get { return dataSource; }
            set 
            {
                // CollectionBase.Clear does not call OnRemoveComplete, so the rows are also taken
                // off the panel with Controls.Clear.
                listItems.Clear();
                this.Controls.Clear();
                dataSource = value;
                // A null value throws here, after the old rows are already gone; an empty DataSet
                // leaves the panel empty.
                int tableCount = dataSource.Tables.Count;
                // Counts down from the last table, so Tables[0] is added last; with 3 tables the
                // order is 2, 1, 0.
                for (int outer = tableCount - 1; outer < tableCount && outer >= 0; outer--)
                {
                    ResourceClassificationListItem item = new ResourceClassificationListItem();
                    // Headers are shown only when there is more than one table.
                    if (dataSource.Tables.Count == 1) { item.IsShowHeader = false; }
                    else { item.IsShowHeader = true; }
                    item.ResourceClassificationListClick += new System.EventHandler<EventArguments.ResourceClassificationListEventArgs>(resourceClassificationListItem_ResourceClassificationListClick);
                    item.Dock = DockStyle.Top;
                    item.DataSource = dataSource.Tables[outer];
                    listItems.Add(item);
                    // Lets pending window messages run after each row so the panel can repaint
                    // while a large DataSet loads.
                    Application.DoEvents();
                }
 
            }
        }

        private void resourceClassificationListItem_ResourceClassificationListClick(object sender, EventArguments.ResourceClassificationListEventArgs e)
        {
            // The row's event arguments are passed on unchanged, with this panel as the sender.
            OnResourceClassificationListClick(e);
        }
        /// <summary>
        /// 获取或设置被选中的分类栏目行控件
        /// </summary>
        public ResourceClassificationListItem SelectedListItem
        {
            get { return selectedListItem; }
            set
            {
                // Assigning the current row again does nothing and raises no event.
                if (selectedListItem != value)
                {
                    // ActivateItem ignores null, so assigning null keeps the old row, and Selected
                    // then reports that old row.
                    ActivateItem(value);
                    // Update repaints invalidated areas at once, before handlers of Selected run.
                    Update();
                    OnSelected(new ResourceClassificationTableControlEventArgs(this.selectedListItem));
                }
            }
        }

        /// <summary>
        /// 获取分类栏目行控件集合
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ClassificationListItemCollection ListItems
        {
            get { return listItems; }
        }

        /// <summary>
        /// 构建一个新实例
        /// </summary>
        public ResourceClassificationTableControl()
        {
            InitializeComponent();
            // Created after InitializeComponent and given this panel, so rows added through
            // ListItems are placed on it.
            listItems = new ClassificationListItemCollection(this);
        }

        /// <summary>
        /// Stores the new selection without raising events; the SelectedListItem setter raises
        /// Selected after it.
        /// </summary>
        private void ActivateItem(ResourceClassificationListItem resourceClassificationListItem)
        {
            if (resourceClassificationListItem == null) { return; }
            if (listItems.Contains(this.selectedListItem)) 
            { 
                listItems.IndexOf(this.selectedListItem); 
            }
            this.selectedListItem = resourceClassificationListItem;
        }

        #region Event
        /// <summary>
        /// 当栏目行被选中的时触发该事件
        /// </summary>
        public event System.EventHandler<EventArguments.ResourceClassificationTableControlEventArgs> Selected;
        protected void OnSelected(ResourceClassificationTableControlEventArgs e) 
        {
            if (Selected != null) { Selected(this, e); }
        }

        /// <summary>
        /// 当选项或分类栏目行被选中的时候触发该事件
        /// </summary>
        public event System.EventHandler<EventArguments.ResourceClassificationListEventArgs> ResourceClassificationListClick;
        protected void OnResourceClassificationListClick(ResourceClassificationListEventArgs e)
        {
            if (ResourceClassificationListClick != null)
            {
                ResourceClassificationListClick(this, e);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize with GrowAndShrink lets the panel fit its height to the rows it holds.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ResourceClassificationTableControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(250)))));
            this.ResumeLayout(false);

        }
    }
}

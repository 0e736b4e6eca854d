/*
 * Lists every publisher held in LocalCache.PublisherDictionary as a clickable item in an
 * auto-sizing flow panel. It passes an item's click out through PublisherClick. AddPublisher
 * rebuilds the items from the cache on each call. The panel's Paint handler draws dotted separator
 * lines and caps the panel's width so the items wrap.
 */
namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using GARSAVO.LM.Common.SysResources.Skins;
    using GARSAVO.LM.DownloadZone.App.View.LearningResource.PublisherSelection.EventArguments;
    using GARSAVO.LM.LocalDataProviders.Caches;
    using GARSAVO.LM.LocalDataProviders.Caches.DataStructures;

    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// 出版社控件
    /// </summary>
    public partial class PublisherSelectionControl : UserControl
    {

        #region 字段与属性
        
        /// <summary>
        /// 出版社选择项列表
        /// </summary>
        private List<PublisherSelectionItem> publisherSelectionItemList = new List<PublisherSelectionItem>();

        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public PublisherSelectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载出版社图书
        /// </summary>
        public void AddPublisher()
        {
            // The panel and the list are both emptied first, so repeated calls replace the items
            // instead of appending duplicates.
            flowLayoutPanel.Controls.Clear();
            publisherSelectionItemList.Clear();

            // Items appear in the order in which the dictionary enumerates its keys. Each key
            // becomes the item's ID.
            foreach (int id in LocalCache.PublisherDictionary.Keys)
            {
                PublisherSelectionItem publisherSelectionItem = new PublisherSelectionItem();
                publisherSelectionItem.ID = id;
                // Name is read through the BaseObject cast, while Edition is read from the cached
                // value directly.
                publisherSelectionItem.PublisherName = ((BaseObject)LocalCache.PublisherDictionary[id]).Name;
                publisherSelectionItem.Content = LocalCache.PublisherDictionary[id].Edition;
                publisherSelectionItem.Image = null;
                publisherSelectionItem.ButtonImage = SkinResourcesManager.GetImage("GuessResource_DownLoadBtn");
                publisherSelectionItem.ItemClick += new EventHandler<PublisherSelectionEventArgs>(learningResourcesItem_ItemClick);
                publisherSelectionItemList.Add(publisherSelectionItem);
            }

            // All items are added in one AddRange call, after the list is complete.
            flowLayoutPanel.Controls.AddRange(publisherSelectionItemList.ToArray());
        }

        /// <summary>
        /// 出版社项点击事件响应函数
        /// </summary>
        /// <param name="sender">出版社图书项</param>
        /// <param name="e">事件参数</param>
        private void learningResourcesItem_ItemClick(object sender, PublisherSelectionEventArgs e)
        {
            OnPublisherClick(e);
        }

        /// <summary>
        /// 匹配出版社控件容器样式
        /// </summary>
        /// <param name="sender">出版社控件容器</param>
        /// <param name="e">绘图参数</param>
        private void flowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            // With fewer than 3 publishers, no separators are drawn and the width cap below is not
            // set.
            if (LocalCache.PublisherDictionary.Keys.Count < 3)
            {
                return;
            }

            Pen dashLinePen = new Pen(Color.Silver);
            dashLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // There is one line for each full 200 pixels of control height, spaced 224 apart from
            // y = 20. For example, a height of 450 gives 2 lines, at y = 20 and y = 244.
            int lineCount = this.Height / 200;
            for (int index = 0; index < lineCount; index++)
            {
                e.Graphics.DrawLine(dashLinePen, new Point(0, index * 224 + 20), new Point(this.Width, index * 224 + 20));
            }
            // A maximum height of 0 means no height limit. Only the width is capped at the
            // control's width, which makes the auto-sizing panel wrap its items onto new rows.
            flowLayoutPanel.MaximumSize = new Size(this.Width, 0);
        }
        #endregion

        #region 定义出版社School点击事件

        /// <summary>
        /// 出版社School点击事件
        /// </summary>
        public event EventHandler<PublisherSelectionEventArgs> PublisherClick;

        /// <summary>
        /// 出版社School点击事件
        /// </summary>
        /// <param name="e">出版社选择按钮事件参数</param>
        protected void OnPublisherClick(PublisherSelectionEventArgs e)
        {
            // Handlers run synchronously with this control as sender. The event arguments from the
            // clicked item are passed on unchanged.
            if (PublisherClick != null)
            {
                PublisherClick(this, e);
            }
        }


        #endregion
    }
}

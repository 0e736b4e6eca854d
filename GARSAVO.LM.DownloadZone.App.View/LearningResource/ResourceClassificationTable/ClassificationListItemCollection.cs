 /*
  * Keeps a typed list of ResourceClassificationListItem rows in step with the Controls of the
  * ResourceClassificationTableControl passed to the constructor. Add, AddRange, Insert and Remove
  * all go through CollectionBase's List, whose insert and remove hooks then place the row on that
  * panel or take it off. After an insert, the row gets the panel as its owner, the panel's width,
  * its index and a position directly below the row before it. After a remove, the panel's
  * selection moves to a neighbouring row and the rows after the gap move up.
  */
 using System;
using System.Collections;
using System.Windows.Forms;

namespace GARSAVO.LM.DownloadZone.App.View.LearningResource.ResourceClassificationTable
{
    /// <summary>
    /// 分类栏目行集合
    /// </summary>
    public class ClassificationListItemCollection : CollectionBase
    {
        /// <summary>
        /// 获取指定索引的分类栏目行
        /// </summary>
        public ResourceClassificationListItem this[int index]
        {
            // Casts from the untyped inner list; an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            get { return (ResourceClassificationListItem)List[index]; }
            // Replacing a row through the indexer does not run OnInsertComplete, so the new row is
            // not added to the panel or positioned.
            set { List[index] = value; }
        }

        /// <summary>
        /// 构建一个新的实例
        /// </summary>
        /// <param name="resourceClassificationTableControl">
        /// 一个<code>ResourceClassificationTableControl</code>对象，表示分类栏目行集合控件
        /// </param>
        public ClassificationListItemCollection(
            ResourceClassificationTableControl resourceClassificationTableControl)
        {
            // A null panel is accepted here; OnInsertComplete then does no layout at all.
            this.resourceClassificationTableControl = resourceClassificationTableControl;
        }

        private ResourceClassificationTableControl resourceClassificationTableControl;

        /// <summary>
        /// 新增一个分类栏目行
        /// </summary>
        /// <param name="resourceClassificationListItem"></param>
        /// <returns></returns>
        public int Add(ResourceClassificationListItem resourceClassificationListItem)
        {
            // Returns the new index; going through List rather than InnerList is what makes
            // OnInsertComplete run.
            return List.Add(resourceClassificationListItem);
        }

        /// <summary>
        /// 将分类栏目行控件添加进这个集合
        /// </summary>
        /// <param name="listItems">
        /// 一个<code>ResourceClassificationListItem</code>数组，代表一个分类栏目行集合
        /// </param>
        public void AddRange(ResourceClassificationListItem[] listItems)
        {
            // A null array throws before anything is added; each element goes through Add, so each
            // row is placed below the one added before it.
            foreach (ResourceClassificationListItem item in listItems)
            {
                Add(item);
            }
        }

        /// <summary>
        /// 确定分类栏目行集合中是否包含指定条目
        /// </summary>
        /// <param name="resourceClassificationListItem">
        /// 一个<code>ResourceClassificationListItem</code>对象,代表分类栏目行项
        /// </param>
        /// <returns>
        /// 如果分类栏目行集合中包含指定条目，则为true；否则为false。
        /// </returns>
        public bool Contains(ResourceClassificationListItem resourceClassificationListItem)
        {
            return List.Contains(resourceClassificationListItem);
        }

        /// <summary>
        /// 查找指定的分类栏目行项的位置
        /// </summary>
        /// <param name="resourceClassificationListItem">
        /// 一个<code>ResourceClassificationListItem</code>对象,代表分类栏目行项
        /// </param>
        /// <returns>
        /// 分类栏目行项在分类栏目行项集合的位置，如果不存该项，则返回-1
        /// </returns>
        public int IndexOf(ResourceClassificationListItem resourceClassificationListItem)
        {
            return List.IndexOf(resourceClassificationListItem);
        }

        /// <summary>
        /// 在集合的指定索引处插入条目
        /// </summary>
        /// <param name="index">
        /// 该插入条目的索引
        /// </param>
        /// <param name="resourceClassificationListItem">
        /// 一个<code>ResourceClassificationListItem</code>对象,代表分类栏目行
        /// </param>
        public void Insert(int index, ResourceClassificationListItem resourceClassificationListItem)
        {
            List.Insert(index, resourceClassificationListItem);
        }

        /// <summary>
        /// 提供分类栏目行项的移除，支持调用者给出的分类栏目行项对象
        /// </summary>
        /// <param name="resourceClassificationListItem">
        /// 一个<code>ResourceClassificationListItem</code>对象,代表分类栏目行
        /// </param>
        public void Remove(ResourceClassificationListItem resourceClassificationListItem)
        {
            List.Remove(resourceClassificationListItem);
        }

        /// <summary>
        /// Runs after CollectionBase has stored the value, so this[index] is already the new row.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            // Without a panel the row is kept in the list only, with no parent, width or position.
            if (this.resourceClassificationTableControl==null) { return; }
            // The Contains check keeps a row that is already on the panel from being added a
            // second time.
            if (!resourceClassificationTableControl.Controls.Contains(this[index]))
            {
                resourceClassificationTableControl.Controls.Add(this[index]);
            }
            this[index].ResourceClassificationTableControl = this.resourceClassificationTableControl;
            this[index].Width = this.resourceClassificationTableControl.Width;
            this[index].Index = index;
            // The first row, or any row inserted at the front, sits at the top-left corner.
            if (this.InnerList.Count == 1 || index == 0)
            {
                this[index].Location = new System.Drawing.Point(0, 0);
            }
            else if (this.InnerList.Count > 1)
            {
                // Example: if the previous row is at (0, 40) with height 30, the new row goes to
                // (0, 70).
                this[index].Location = new System.Drawing.Point(this[index - 1].Location.X,
                    this[index - 1].Location.Y + this[index - 1].Height);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            // InnerList no longer holds the removed row here, so index now points at the row that
            // followed it.
            if (this.resourceClassificationTableControl.SelectedListItem == value)
            {
                // Index equal to the new Count means the last row was removed, so the row before
                // it is selected; if the list is now empty the selection is left unchanged.
                if (index == this.InnerList.Count) 
                {
                    if(index!=0)
                    {
                        if (index > 0)
                        {
                            this.resourceClassificationTableControl.SelectedListItem =
                                this[index - 1];
                        }
                    }
                }
                else
                {
                    // Otherwise the row that moved into the freed slot becomes selected, which
                    // raises Selected on the panel.
                    this.resourceClassificationTableControl.SelectedListItem =
                        this[index];
                }

            }
            // The row is taken off the panel only after the selection has moved.
            if (this.resourceClassificationTableControl.Controls.Contains((ResourceClassificationListItem)value))
            {
                this.resourceClassificationTableControl.Controls.Remove((ResourceClassificationListItem)value);
            }
            // Each following row moves up by its own height; with rows of height 30 at Y 0, 30 and
            // 60, removing the first leaves the others at 0 and 30.
            for (int i = index; i < this.InnerList.Count; i++)
            {
                this[i].Location = new System.Drawing.Point(
                    this[i].Location.X,
                    this[i].Location.Y - this[i].Height);
            }
            base.OnRemoveComplete(index, value);
        }
    }
}

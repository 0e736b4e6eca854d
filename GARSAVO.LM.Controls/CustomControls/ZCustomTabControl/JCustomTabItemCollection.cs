/*
 * Keeps an ordered list of tab items and, when it is bound to a tab control, keeps that control's
 * child controls and layout in step with the list. Add, AddRange and Insert go through
 * CollectionBase's list, which then calls OnInsertComplete. That method parents the new item to
 * the tab control and places it in the tab strip. Remove calls OnRemoveComplete, which detaches
 * the item, lays out the rest again from the left, and moves the selection if the removed item was
 * the selected one.
 */
using System.Collections;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomTabControl
{
    /// <summary>
    /// 自定义 多页控件选项卡 集合
    /// </summary>
    public class JCustomTabItemCollection : CollectionBase
    {
        #region 变量

        /// <summary>
        /// Owning tab control. When it is null, the collection only stores items and the layout
        /// hooks return at once.
        /// </summary>
        private JCustomTabControl jCustomTabControl = null;

        #endregion

        #region 构造方法

        /// <summary>
        /// 自定义 多页控件选项卡 集合
        /// </summary>
        /// <param name="jCustomTabControl"></param>
        public JCustomTabItemCollection(JCustomTabControl jCustomTabControl)
        {
            this.jCustomTabControl = jCustomTabControl;
        }

        #endregion

        #region 索引器

        /// <summary>
        /// Assigning through this setter goes through CollectionBase's set path, so
        /// OnInsertComplete's parenting and positioning do not run for the new value.
        /// </summary>
        public JCustomTabItem this[int index]
        {
            get
            {
                return ((JCustomTabItem)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 增加一个选项卡项 到集合中
        /// </summary>
        /// <param name="jCustomTabItem"></param>
        /// <returns></returns>
        public int Add(JCustomTabItem jCustomTabItem)
        {
            return List.Add(jCustomTabItem);
        }

        /// <summary>
        /// 增加一个选项卡项数组 到集合中
        /// </summary>
        /// <param name="jTabItems"></param>
        public void AddRange(JCustomTabItem[] jTabItems)
        {
            // Each item goes through Add, so each one fires OnInsertComplete in array order.
            foreach (JCustomTabItem item in jTabItems)
            {
                Add(item);
            }
        }

        /// <summary>
        /// 判断 此选项卡项 是否 在集合中
        /// </summary>
        /// <param name="jCustomTabItem"></param>
        /// <returns></returns>
        public bool Contains(JCustomTabItem jCustomTabItem)
        {
            return this.List.Contains(jCustomTabItem);
        }

        /// <summary>
        /// 在集合中 此选项索引
        /// </summary>
        /// <param name="jCustomTabItem"></param>
        /// <returns></returns>
        public int IndexOf(JCustomTabItem jCustomTabItem)
        {
            return this.List.IndexOf(jCustomTabItem);
        }

        /// <summary>
        /// 向集合指定索引 插入一个选项对象
        /// </summary>
        /// <param name="index"></param>
        /// <param name="jCustomTabItem"></param>
        public void Insert(int index, JCustomTabItem jCustomTabItem)
        {
            List.Insert(index, jCustomTabItem);
        }

        /// <summary>
        /// 移除 此选项卡 在集合中
        /// </summary>
        /// <param name="jCustomTabItem"></param>
        public void Remove(JCustomTabItem jCustomTabItem)
        {
            List.Remove(jCustomTabItem);
        }

        #endregion

        #region 虚方法

        /// <summary>
        /// 追加 选项卡
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            if (jCustomTabControl == null)
            {
                return;
            }

            // Checking first keeps the tab control from adding the same item twice when it is
            // already a child.
            if (!jCustomTabControl.Controls.Contains(this[index]))
            {
                jCustomTabControl.Controls.Add(this[index]);
            }

            this[index].JCustomTabControl = jCustomTabControl;
            this[index].Height = jCustomTabControl.Height;
            // The first item goes at (0, 1). Each later one goes just right of the child control
            // at position Count-2, with the same 2-pixel gap used in OnRemoveComplete.
            if (List.Count == 1)
            {
                this[index].Location = new System.Drawing.Point(0, 1);               
            }
            else if (List.Count > 1)
            {
                try
                {
                    // Subtracting -2 adds 2. If the previous control is at X=0 and is 80 wide, the
                    // new item lands at X=82 on the same Y. Any exception leaves the location
                    // unchanged.
                    this[index].Location = new System.Drawing.Point(jCustomTabControl.Controls[List.Count - 2].Location.X + jCustomTabControl.Controls[List.Count - 2].Width - (-2), jCustomTabControl.Controls[List.Count - 2].Location.Y);
                }
                catch (System.Exception)
                { }
            }

        }

        /// <summary>
        /// 移除 选项卡
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            if (jCustomTabControl == null)
            {
                return;
            }

            jCustomTabControl.Controls.Remove((JCustomTabItem)value);
            // Repacks every remaining item from the left so the removal leaves no hole. With
            // widths 80 and 60, the items end at X=0 and X=82.
            for (int i = 0; i < List.Count; i++)
            {
                this[i].Location = i == 0 ? new System.Drawing.Point(0, 1) : new System.Drawing.Point(this[i - 1].Location.X + this[i - 1].Width + 2, this[i - 1].Location.Y);
            }

            // Only a removal of the selected item changes the selection.
            if (jCustomTabControl.SelectedTabItem == value)
            {
                // The item that followed the removed one now holds its index. With A, B, C and B
                // selected at index 1, C becomes selected.
                if (index < this.InnerList.Count)
                {
                    jCustomTabControl.SelectedTabItem = this[index];
                }
                else
                {
                    // Removing the last item selects the new last one. With A, B, C and C removed
                    // at index 2, B is selected. If the list is now empty, the index -1 throws,
                    // the exception is caught, and the selection stays as it was.
                    try
                    {
                        jCustomTabControl.SelectedTabItem = this[this.InnerList.Count - 1];
                    }
                    catch (System.Exception)
                    { }
                }
            }
        }

        #endregion
    }
}

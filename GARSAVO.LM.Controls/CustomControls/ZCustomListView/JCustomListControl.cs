using System;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomListView.EventArguments;

namespace GARSAVO.LM.Controls.CustomControls.ZCustomListView
{
    /// <summary>
    /// 自定义列表:选项是停靠在顶部的子控件,后加的在上面
    /// </summary>
    public class JCustomListControl : Panel
    {
        private JCustomListItem selectedListItem = null;

        /// <summary>
        /// 选项的显示方式,选项绘制时读取
        /// </summary>
        public JCustomListItemDisplayStyle JCustomListItemDisplayStyle { get; set; }

        /// <summary>
        /// 选中的选项改变时发生
        /// </summary>
        public event EventHandler<JCustomListControlEventArgs> Selected;

        public JCustomListControl()
        {
            // 选项在鼠标进入时让列表获得焦点
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// 选项集合,即列表的子控件
        /// </summary>
        public ControlCollection JListItems
        {
            get { return Controls; }
        }

        /// <summary>
        /// 选中的选项:原来的选项换回图片 0,新选项换成图片 2,然后发出 Selected
        /// </summary>
        public JCustomListItem SelectedListItem
        {
            get { return selectedListItem; }
            set
            {
                if (value == selectedListItem)
                    return;
                if (selectedListItem != null)
                    selectedListItem.BackgroundImage = selectedListItem.BackgroundImages[0];
                selectedListItem = value;
                selectedListItem.BackgroundImage = selectedListItem.BackgroundImages[2];
                OnSelected(new JCustomListControlEventArgs(selectedListItem));
            }
        }

        /// <summary>
        /// 选中 ID 相同的选项;没有这个选项时什么也不做
        /// </summary>
        public void AutoSelect(int id)
        {
            foreach (JCustomListItem item in JListItems)
            {
                if (item.ID == id)
                {
                    SelectedListItem = item;
                    return;
                }
            }
        }

        protected void OnSelected(JCustomListControlEventArgs e)
        {
            if (Selected != null)
                Selected(this, e);
        }
    }
}

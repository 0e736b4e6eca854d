using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView.EventArguments;

namespace GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView
{
    /// <summary>
    /// 分组的文本网格:每组一行页头,下面按组的列数和选项尺寸排列选项
    /// </summary>
    public class JTextGridViewControl : Panel
    {
        private JTextGridViewConllection items;
        private JTextGridViewGroupConllection groups;

        public int ColumnNumber { get; set; }
        public JGridViewDisplayStyle DisplayStyle { get; set; }
        public Size ItemSize { get; set; }
        public JTextGridViewItem SelectedTextGridViewItem { get; set; }

        /// <summary>
        /// 点击选项时发生
        /// </summary>
        public event EventHandler<JTextGridViewItemEventArgs> JTextGridViewClick;

        public JTextGridViewControl()
        {
            items = new JTextGridViewConllection(this, null);
            groups = new JTextGridViewGroupConllection(this);
        }

        /// <summary>
        /// 控件的全部选项
        /// </summary>
        public JTextGridViewConllection Items
        {
            get { return items; }
        }

        /// <summary>
        /// 组;加入的组得到本控件和自己的选项集合
        /// </summary>
        public JTextGridViewGroupConllection Groups
        {
            get { return groups; }
        }

        /// <summary>
        /// 排列各组的选项,并把高度设为内容的高度
        /// </summary>
        public void CustomRefresh()
        {
            int y = Padding.Top;
            foreach (JTextGridViewGroup group in groups)
            {
                group.Position = new Point(Padding.Left, y);
                for (int i = 0; i < group.Items.Count; i++)
                {
                    group.Items[i].Bounds = new Rectangle(
                        new Point(Padding.Left + i % group.ColumnNumber * group.ItemSize.Width,
                            y + (i / group.ColumnNumber + 1) * group.ItemSize.Height),
                        group.ItemSize);
                }
                // 页头占一行
                group.Height = ((group.Items.Count + group.ColumnNumber - 1) / group.ColumnNumber + 1) * group.ItemSize.Height;
                y += group.Height;
            }
            Height = y + Padding.Bottom;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (JTextGridViewGroup group in groups)
            {
                JTextGridViewGroup.JGridViewGroupHeader header = group.Header;
                e.Graphics.DrawString(header.Text, header.Font, header.Brush, group.Position);
                int lineY = group.Position.Y + group.ItemSize.Height - 1;
                e.Graphics.DrawLine(header.Pen, Padding.Left, lineY, Width - Padding.Right, lineY);
            }
        }

        private void JTextGridViewItem_Click(object sender, EventArgs e)
        {
            if (JTextGridViewClick != null)
                JTextGridViewClick(this, new JTextGridViewItemEventArgs((JTextGridViewItem)sender));
        }

        /// <summary>
        /// 选项集合。控件自己的集合把选项放到控件上;组的集合只记下组里的选项
        /// </summary>
        public class JTextGridViewConllection : Collection<JTextGridViewItem>
        {
            private JTextGridViewControl jTextGridViewControl;
            private JTextGridViewGroup jTextGridViewGroup;

            public JTextGridViewConllection(JTextGridViewControl jTextGridViewControl, JTextGridViewGroup jTextGridViewGroup)
            {
                this.jTextGridViewControl = jTextGridViewControl;
                this.jTextGridViewGroup = jTextGridViewGroup;
            }

            protected override void InsertItem(int index, JTextGridViewItem item)
            {
                base.InsertItem(index, item);
                if (jTextGridViewGroup == null)
                {
                    item.Click += jTextGridViewControl.JTextGridViewItem_Click;
                    jTextGridViewControl.Controls.Add(item);
                }
            }
        }

        /// <summary>
        /// 组集合
        /// </summary>
        public class JTextGridViewGroupConllection : Collection<JTextGridViewGroup>
        {
            private JTextGridViewControl jTextGridViewControl;

            public JTextGridViewGroupConllection(JTextGridViewControl jTextGridViewControl)
            {
                this.jTextGridViewControl = jTextGridViewControl;
            }

            protected override void InsertItem(int index, JTextGridViewGroup group)
            {
                group.JTextGridViewControl = jTextGridViewControl;
                group.Items = new JTextGridViewConllection(jTextGridViewControl, group);
                base.InsertItem(index, group);
            }
        }
    }
}

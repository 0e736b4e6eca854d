/*
 * Shows one panel page at a time from an ordered list, with two 20×20 step buttons in a 20-pixel
 * strip along the top. Every switch goes through the SelectedIndex setter, whether it comes from a
 * button, the SelectedPage setter or outside code. That setter hides every page but the chosen one
 * and then raises Selected. The buttons are created and wired in the constructor, but they are
 * made visible only when the control is created in the designer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZViewControl.CustomDesigners;
using GARSAVO.LM.Controls.CustomControls.ZViewControl.EventArguments;

namespace GARSAVO.LM.Controls.CustomControls.ZViewControl
{
    /// <summary>
    /// 多页视图控件：一次只显示一页。顶上 20 像素是翻页按钮的位置,按钮只在设计时显示
    /// </summary>
    [Designer(typeof(JViewControlDesinger))]
    public class JViewControl : Panel
    {
        private List<JViewPage> pages = new List<JViewPage>();
        /// <summary>
        /// -1 means nothing is selected yet, so the first assignment of any valid index always
        /// shows that page and raises Selected.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// 上一页按钮
        /// </summary>
        public Button btnLeft = new Button();
        /// <summary>
        /// 下一页按钮
        /// </summary>
        public Button btnRight = new Button();

        /// <summary>
        /// 选中的页改变时发生;再次选中同一页不发生
        /// </summary>
        public event EventHandler<JViewControlEventArgs> Selected;

        public JViewControl()
        {
            btnLeft.Size = btnRight.Size = new Size(20, 20);
            btnLeft.Text = "<";
            btnRight.Text = ">";
            btnRight.Location = new Point(20, 0);
            // Both handlers stop at the ends of the list: pressing < on page 0 or > on the last
            // page changes nothing and raises no event.
            btnLeft.Click += delegate { if (selectedIndex > 0) SelectedIndex--; };
            btnRight.Click += delegate { if (selectedIndex < pages.Count - 1) SelectedIndex++; };
            Controls.Add(btnLeft);
            Controls.Add(btnRight);
        }

        /// <summary>
        /// 页面停靠在按钮条下面
        /// </summary>
        protected override Padding DefaultPadding
        {
            get { return new Padding(0, 20, 0, 0); }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            btnLeft.Visible = btnRight.Visible = DesignMode;
        }

        /// <summary>
        /// 页面集合,顺序即页的索引
        /// </summary>
        public List<JViewPage> Pages
        {
            get { return pages; }
        }

        /// <summary>
        /// 选中页的索引:设置时显示这一页,隐藏其余页
        /// </summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                foreach (JViewPage page in pages)
                {
                    page.Visible = page == pages[value];
                }
                // The event fires after visibility is updated, so handlers already see the new
                // page shown.
                OnSelected(new JViewControlEventArgs(value, pages[value]));
            }
        }

        /// <summary>
        /// 选中的页
        /// </summary>
        public JViewPage SelectedPage
        {
            get { return pages[selectedIndex]; }
            set { SelectedIndex = pages.IndexOf(value); }
        }

        protected void OnSelected(JViewControlEventArgs e)
        {
            if (Selected != null)
                Selected(this, e);
        }
    }
}

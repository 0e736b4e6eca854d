/*
 * A narrow strip control clipped to a trapezoid that spaces focus markers evenly across its width.
 * The clip shape is computed once in the constructor, and AddItems replaces all child markers each
 * time it is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.BoutiqueFocus
{
    public partial class BoutiqueFocusNavigation : Control
    {
        public BoutiqueFocusNavigation()
        {
            InitializeComponent();
            // The region uses the designer size of 232x20, so the top edge runs from x=20 to x=212
            // while the bottom spans the full width. A later resize does not reshape it.
            this.Region = GetRegion(this.Width, this.Height, 20);
        }

        /// <summary>
        /// 根据宽度、高度以及梯形区块积算图形区域
        /// </summary>
        /// <param name="w">宽度</param>
        /// <param name="h">高度</param>
        /// <param name="region">梯形区域块</param>
        /// <returns></returns>
        private Region GetRegion(int w, int h, int region)
        {
            // The points go bottom-left, top-left, top-right, bottom-right, which forms a
            // trapezoid whose slanted sides each take region pixels.
            Point p1 = new Point(0, h);
            Point p2 = new Point(region, 0);
            Point p3 = new Point(w - region, 0);
            Point p4 = new Point(w, h);
            GraphicsPath gp = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            gp.AddPolygon(pts);
            return new Region(gp);
        }

        /// <summary>
        /// 为导航区域添加焦点座标
        /// </summary>
        /// <param name="boutiqueFocusItems"></param>
        public void AddItems(List<BoutiqueFocusItem> boutiqueFocusItems)
        {
            this.Controls.Clear();
            for (int i = 0; i < boutiqueFocusItems.Count; i++)
            {
                // The width is split into Count+1 slots and item i sits at slot i+1, shifted left
                // by 5. With width 232 and 3 items, item_x is 58, which gives x = 53, 111 and 169,
                // with y = (20-10)/2-2 = 3.
                int item_x = this.Width / (boutiqueFocusItems.Count + 1);//加1是因为梯形区域需要调整图片的位置

                boutiqueFocusItems[i].Location = new Point((item_x) * (i + 1) - 5, (this.Height - 10) / 2 - 2);

                this.Controls.Add(boutiqueFocusItems[i]);
            }
        }
    }
}

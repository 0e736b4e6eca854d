/*
 * These tests check three custom controls. JViewControl must raise Selected only on real page
 * changes and show only the selected page. JCustomListControl must report each selection and swap
 * item images. JTextGridViewForm must lay out grade groups in a fixed number of columns and report
 * a clicked item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZCustomListView;
using GARSAVO.LM.Controls.CustomControls.ZGridView.ZTextGridView;
using GARSAVO.LM.Controls.CustomControls.ZViewControl;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class ViewControlTests
    {
        public ViewControlTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void SwitchingPagesRaisesSelectedOncePerChangeAndShowsOnlyThatPage()
        {
            // Built as the designers build it (DownloadZoneLayout.Designer.cs).
            JViewControl view = new JViewControl { Dock = DockStyle.Fill };
            // Each page is added both as a child control and to Pages, and page 0 is selected
            // before the handler is attached, so that first selection records nothing.
            JViewPage[] pages = { new JViewPage(), new JViewPage(), new JViewPage() };
            foreach (JViewPage page in pages)
            {
                page.Dock = DockStyle.Fill;
                view.Controls.Add(page);
            }
            view.Pages.AddRange(pages);
            view.SelectedIndex = 0;
            view.SelectedPage = pages[0];
            List<int> raised = new List<int>();
            view.Selected += (sender, e) =>
            {
                // The handler also checks that the event's index and page agree.
                Assert.Same(pages[e.ViewPageIndex], e.ViewPage);
                raised.Add(e.ViewPageIndex);
            };

            using (Form form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                // Each value is set twice. The expected { 2, 1 } shows that setting the current
                // page again raises nothing, and that the page setter and the index setter both
                // raise Selected.
                view.SelectedPage = pages[2];
                view.SelectedPage = pages[2];
                view.SelectedIndex = 1;
                view.SelectedIndex = 1;
                Application.DoEvents();

                Assert.Equal(new[] { 2, 1 }, raised);
                Assert.Same(pages[1], view.SelectedPage);
                // Only the selected page stays visible.
                Assert.Equal(new[] { false, true, false }, pages.Select(page => page.Visible));
                // The designers place every page below a 20-pixel strip.
                Assert.Equal(20, pages[1].Top);
            }
        }

        [Fact]
        public void ListSelectionRaisesSelectedWithThatItem()
        {
            JCustomListControl list = new JCustomListControl();
            JCustomListItem[] items = { new JCustomListItem("语文") { ID = 7 }, new JCustomListItem("数学") { ID = 9 } };
            foreach (JCustomListItem item in items)
            {
                // Each item gets its list and a set of background images before it is added.
                item.JCustomListControl = list;
                item.InitializeBackgroundImages(new Bitmap(20, 30));
            }
            list.JListItems.AddRange(items);
            List<JCustomListItem> selected = new List<JCustomListItem>();
            list.Selected += (sender, e) => selected.Add(e.JCustomListItem);

            // Setting SelectedListItem raises Selected with item 0. AutoSelect(9) then picks the
            // item with ID 9, and repeating that call raises nothing, so exactly two events are
            // expected.
            list.SelectedListItem = items[0];
            list.AutoSelect(9);
            list.AutoSelect(9);

            Assert.Equal(items, selected);
            Assert.Same(items[1], list.SelectedListItem);
            // The previous item shows its normal image again, the new one its selected image.
            Assert.Same(items[0].BackgroundImages[0], items[0].BackgroundImage);
            Assert.Same(items[1].BackgroundImages[2], items[1].BackgroundImage);
        }

        /// <summary>
        /// Exposes the protected OnClick so the test can fire a click without the mouse.
        /// </summary>
        private class ClickableItem : JTextGridViewItem
        {
            public void PerformClick()
            {
                OnClick(EventArgs.Empty);
            }
        }

        [Fact]
        public void GradeMenuLaysOutItsGroupsAndReportsTheClickedItem()
        {
            // Six items with IDs 1 to 6 form the first group, and three with IDs 7 to 9 form the
            // second.
            List<JTextGridViewItem> primary = Enumerable.Range(1, 6)
                .Select(id => (JTextGridViewItem)new ClickableItem { Text = id + "年级", ID = id }).ToList();
            List<JTextGridViewItem> middle = Enumerable.Range(7, 3)
                .Select(id => (JTextGridViewItem)new ClickableItem { Text = id + "年级", ID = id }).ToList();
            JTextGridViewItem clicked = null;

            using (JTextGridViewForm menu = new JTextGridViewForm())
            {
                // As GradeSelectionView opens the grade menu.
                menu.ColumnNumber = 5;
                menu.AddItems(new Dictionary<string, List<JTextGridViewItem>> { { "小学", primary }, { "初中", middle } }, 2);
                menu.jTextGridViewControl.JTextGridViewClick += (sender, e) => clicked = e.JTextGridViewItem;
                menu.Visibled();
                menu.Show();
                Application.DoEvents();

                JTextGridViewControl grid = menu.jTextGridViewControl;
                // After the items are added, primary[1], the item with ID 2, must be marked
                // selected.
                Assert.True(primary[1].Selected);
                // Five columns: the sixth grade opens a second row; the next group starts below it,
                // after its own header row.
                Assert.Equal(primary[0].Left, primary[5].Left);
                // With five columns, items 1 to 5 fill the first row, so item 6 wraps to the first
                // column directly below item 1.
                Assert.Equal(primary[0].Bottom, primary[5].Top);
                Assert.True(middle[0].Top > primary[5].Bottom);
                // The last item must end inside the grid, above its bottom padding. The form must
                // also be exactly 30 pixels taller than the grid.
                Assert.InRange(middle[2].Bottom, 0, grid.Height - grid.Padding.Bottom);
                Assert.Equal(grid.Height + 30, menu.Height);

                ((ClickableItem)middle[1]).PerformClick();
                Assert.Same(middle[1], clicked);
            }
        }
    }
}

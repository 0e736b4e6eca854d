/*
 * These tests exercise the JTable grid and its custom columns. Each test builds a grid the way the
 * resource views do, binds it to a DataTable, shows it in a form and forces a full paint, so every
 * cell's Paint has run before any assertion reads a value. The tests cover binding and
 * ResetBindings, the state text and operation button chosen for each ResourceState, check-box
 * painting (judged by counting dark pixels), a right click that requests a row menu, and the copy
 * column. NewResources supplies rows whose columns match the DataPropertyName of every bound
 * column.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableColumns;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class TableTests
    {
        public TableTests()
        {
            // Init has an empty body. Calling it still forces TestEnvironment's static constructor
            // to run, so the install and per-user folders are set before any control is built.
            TestEnvironment.Init();
        }

        /// <summary>
        /// The resource grid as LearningResourceView builds it (jtblResourceTable).
        /// </summary>
        private static JTable NewResourceTable()
        {
            // AutoGenerateColumns is false, so only the columns added below appear.
            // AllowUserToAddRows is false, so Rows.Count equals the number of data rows, which the
            // first test relies on.
            JTable table = new JTable { Name = "jtblResourceTable", AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, VirtualMode = true, RowHeadersVisible = false, Dock = DockStyle.Fill };
            table.RowTemplate.Height = 40;
            // clmState and clmOperation both bind to _State, so one uint value drives both the
            // state text and the offered button.
            table.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { Name = "clmID", DataPropertyName = "_ID", Visible = false },
                new JTableTextColumn { Name = "clmName", DataPropertyName = "_Name" },
                new JTableContentSummaryColumn { Name = "clmContentSummary", DataPropertyName = "_Intro" },
                new JTableProgressColumn { Name = "clmProgress", DataPropertyName = "_Progress", Visible = false },
                new JTableResourceStateColumn { Name = "clmState", DataPropertyName = "_State", Width = 110 },
                new JTableOperationColumn { Name = "clmOperation", DataPropertyName = "_State" } });
            // Mono's link column settings need the column in its grid, as the designer sets them.
            DataGridViewLinkColumn summary = (DataGridViewLinkColumn)table.Columns["clmContentSummary"];
            // With UseColumnTextForLinkValue, every summary cell shows the column's Text instead
            // of its bound _Intro. That is why row 1 formats as "简介" although its _Intro is "简介1".
            summary.UseColumnTextForLinkValue = true;
            summary.Text = "简介";
            return table;
        }

        /// <summary>
        /// Adds one row per given state, with IDs counting from 1 and names and intros numbered
        /// from 0. For example, (Downloading, Downloaded) gives ID 1 "资源0" and ID 2 "资源1", each
        /// with progress 0.5.
        /// </summary>
        private static DataTable NewResources(params object[] states)
        {
            DataTable data = new DataTable();
            data.Columns.Add("_ID", typeof(long));
            data.Columns.Add("_Name", typeof(string));
            data.Columns.Add("_Intro", typeof(string));
            data.Columns.Add("_Progress", typeof(double));
            data.Columns.Add("_State", typeof(uint));
            // The primary key on _ID lets Rows.Find(1L) locate a row by its ID in the binding
            // test.
            data.PrimaryKey = new[] { data.Columns["_ID"] };
            for (int i = 0; i < states.Length; i++)
            {
                // ResourceState values are cast to uint to fit the uint column. Anything else,
                // such as DBNull.Value, is stored unchanged, which leaves that row's state empty.
                data.Rows.Add((long)i + 1, "资源" + i, "简介" + i, 0.5, states[i] is ResourceState ? (object)(uint)(ResourceState)states[i] : states[i]);
            }
            return data;
        }

        private static Form Show(JTable table, object dataSource)
        {
            Form form = new Form { ClientSize = new Size(800, 700) };
            form.Controls.Add(table);
            // DataSource is set only after the table has joined the form.
            table.DataSource = dataSource;
            form.Show();
            // DoEvents processes the messages that showing the form queued, so the table's layout
            // is done before drawing.
            Application.DoEvents();
            // Every row is painted, also where the window lies outside the Xvfb screen.
            using (Bitmap bitmap = new Bitmap(table.Width, table.Height))
            {
                // The bitmap is thrown away. The drawing is done only so that each cell's Paint
                // runs, because Offered reads a field that Paint sets.
                table.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            }
            return form;
        }

        /// <summary>
        /// The button that JTableOperationCell_ chose in its last Paint.
        /// </summary>
        private static string Offered(DataGridViewCell cell)
        {
            // Reads the private currentState field through reflection. FieldInfo.GetValue needs an
            // instance of the declaring type, so every cell passed here, including the copy
            // column's, must be a JTableOperationCell_ or a subclass of it.
            return (string)typeof(JTableOperationCell_).GetField("currentState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell);
        }

        [Fact]
        public void BoundTableShowsItsRowsAndFollowsResetBindings()
        {
            DataTable data = NewResources(ResourceState.Downloading, ResourceState.Downloaded);
            JTable table = NewResourceTable();
            int changed = 0;
            // Setting DataSource in Show must raise DataSourceChanged_ exactly once.
            table.DataSourceChanged_ += delegate { changed++; };

            using (Form form = Show(table, data))
            {
                Assert.Equal(1, changed);
                // The table exposes the given DataTable through its BindingSource rather than
                // binding to it directly.
                Assert.Same(data, table.BindingSource.DataSource);
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("资源1", table.Rows[1].Cells["clmName"].Value);
                Assert.Equal("简介", table.Rows[1].Cells["clmContentSummary"].FormattedValue);

                // As DownloadManager does when a download finishes and when a row is deleted.
                table.BindingSource.SuspendBinding();
                // Adds ID 3 while binding is suspended, then deletes ID 1 ("资源0"). After the
                // reset, the rows are ID 2 "资源1" and ID 3 "资源2", so the count stays 2 and row 1
                // becomes "资源2".
                data.Rows.Add(3L, "资源2", "", 0.0, (uint)ResourceState.DownloadWaiting);
                data.Rows.Find(1L).Delete();
                table.BindingSource.ResetBindings(true);
                Application.DoEvents();

                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("资源2", table.Rows[1].Cells["clmName"].Value);
                // The operation cell's Value is the raw uint state, not a formatted text.
                Assert.Equal((uint)ResourceState.DownloadWaiting, table.Rows[1].Cells["clmOperation"].Value);
            }
        }

        [Fact]
        public void OperationAndStateCellsPaintEachState()
        {
            // DBNull.Value comes first so the empty state is covered too. This array, offered and
            // texts are parallel, and index i of each describes row i.
            object[] states = { DBNull.Value, ResourceState.Null, ResourceState.DownloadWaiting, ResourceState.DownloadReadiness, ResourceState.Downloading,
                ResourceState.Downloaded, ResourceState.DownloadPause, ResourceState.CopyWaiting, ResourceState.CopyReadiness, ResourceState.Copying,
                ResourceState.Copied, ResourceState.CopyCancel, ResourceState.CopyError, ResourceState.Copied_ };
            string[] offered = { "Download", "Download", "Pause", "Pause", "Pause", "Copy", "Download", "Copy", "Copy", "Copy", "NoCopy", "Copy", "Copy", "NoCopy" };
            string[] texts = { "未下载", "未下载", "等待下载", "就绪下载", "下载中", "已下载", "下载暂停", "等待复制", "就绪复制", "复制中", "已复制", "复制取消", "复制错误", "已拷贝" };
            JTable table = NewResourceTable();

            using (Form form = Show(table, NewResources(states)))
            {
                for (int i = 0; i < states.Length; i++)
                {
                    Assert.Equal(offered[i], Offered(table.Rows[i].Cells["clmOperation"]));
                    Assert.Equal(texts[i], table.Rows[i].Cells["clmState"].FormattedValue);
                }
            }
        }

        /// <summary>The dark pixels that a cell's painting leaves in its middle 13 x 13 (the check box).</summary>
        private static int DarkPixels(Bitmap bitmap, Rectangle cell)
        {
            // The loops scan the 13 x 13 box centred in the cell, minus 2 pixels on each side, so
            // the box's border is not counted. For a cell 100 wide and 40 high, x runs 45..53 and
            // y runs 15..23, which is 81 pixels. A pixel counts as dark when its brightness is
            // below 0.4.
            int dark = 0;
            for (int x = cell.X + (cell.Width - 13) / 2 + 2; x < cell.X + (cell.Width + 13) / 2 - 2; x++)
            {
                for (int y = cell.Y + (cell.Height - 13) / 2 + 2; y < cell.Y + (cell.Height + 13) / 2 - 2; y++)
                {
                    dark += bitmap.GetPixel(x, y).GetBrightness() < 0.4 ? 1 : 0;
                }
            }
            return dark;
        }

        /// <summary>
        /// The check column of the resource grids, bound to "_Check" ("1"/"0"), and a right click on a row.
        /// </summary>
        [Fact]
        public void ChecksAreTickedAndARightClickAsksForTheRowsMenu()
        {
            // The grid has no VirtualMode and no Name. Only its check and name columns matter
            // here.
            JTable table = new JTable { AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, Dock = DockStyle.Fill };
            table.RowTemplate.Height = 40;
            // TrueValue and FalseValue are the strings "1" and "0", matching the string _Check
            // column.
            table.Columns.AddRange(new DataGridViewColumn[] {
                new JTabelCheckBoxColumn { Name = "clmCheck", DataPropertyName = "_Check", TrueValue = "1", FalseValue = "0" },
                new JTableTextColumn { Name = "clmName", DataPropertyName = "_Name" } });
            DataTable data = new DataTable();
            data.Columns.Add("_Check", typeof(string));
            data.Columns.Add("_Name", typeof(string));
            foreach (string check in new[] { "1", "0", "0" })
            {
                data.Rows.Add(check, "资源");
            }
            DataGridViewCellContextMenuStripNeededEventArgs needed = null;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("打开文件夹");
            // The handler records the event arguments and supplies the menu, so the test can check
            // both the requested row and that the grid showed the menu.
            table.CellContextMenuStripNeeded += (sender, e) => { needed = e; e.ContextMenuStrip = menu; };

            using (Form form = Show(table, data))
            using (Bitmap bitmap = new Bitmap(table.Width, table.Height))
            {
                table.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                // The arguments are (column, row), so this compares the check box of row 0 ("1")
                // with that of row 1 ("0"). The ticked box must leave more dark pixels.
                Assert.True(DarkPixels(bitmap, table.GetCellDisplayRectangle(0, 0, false)) > DarkPixels(bitmap, table.GetCellDisplayRectangle(0, 1, false)));

                Rectangle name = table.GetCellDisplayRectangle(1, 2, false);
                // The click point lies 5 pixels inside the top-left corner of row 2's name cell,
                // in the table's client coordinates.
                MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, name.X + 5, name.Y + 5, 0);
                foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                {
                    // The protected Control handlers are invoked through reflection in the order a
                    // real click produces. MethodInfo.Invoke dispatches virtually, so the grid's
                    // overrides run.
                    typeof(Control).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { right });
                }
                Assert.Equal(2, needed.RowIndex);
                Assert.True(menu.Visible);
                menu.Close();
            }
        }

        [Fact]
        public void CopyColumnOfTheDownloadedGridOffersCopyUntilCopied()
        {
            // Unlike the resource grid, this grid is not ReadOnly and not in VirtualMode.
            JTable table = new JTable { Name = "jTableDownloaded", AutoGenerateColumns = false, AllowUserToAddRows = false, Dock = DockStyle.Fill };
            table.RowTemplate.Height = 40;
            table.Columns.AddRange(new DataGridViewColumn[] {
                new JTableResourceStateColumn { Name = "clmState2", DataPropertyName = "_State" },
                new JTabelCopyColumn { Name = "clmOperation2", DataPropertyName = "_State" } });

            using (Form form = Show(table, NewResources(ResourceState.Downloaded, ResourceState.Copying, ResourceState.Copied)))
            {
                // Downloaded and Copying both offer Copy, and only Copied switches the button to
                // NoCopy.
                Assert.Equal("Copy", Offered(table.Rows[0].Cells["clmOperation2"]));
                Assert.Equal("Copy", Offered(table.Rows[1].Cells["clmOperation2"]));
                Assert.Equal("NoCopy", Offered(table.Rows[2].Cells["clmOperation2"]));
            }
        }
    }
}

/*
 * Stores each grid row's check mark in the _Check column of the DataRow bound behind it, so the
 * mark lives in the data rather than in the grid. Grid rows reach their DataRow through the
 * DataRowView they are bound to, and rows bound to anything else are skipped. The whole-table
 * setters work either through the grid's rows or straight on a DataTable. A cell click toggles one
 * row and resyncs the select-all box, and the selection query merges checked rows with highlighted
 * ones.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GARSAVO.LM.Controls.CustomControls.ZTable;
using GARSAVO.LM.Controls.ExtendedControls.ZCheckBox;

namespace GARSAVO.LM.ServiceAuxiliaryModules.SelectedResourceInfo
{
    /// <summary>
    /// 资源表格的勾选：每行的勾选存在其绑定数据行的 _Check 列（"1" 选中，"0" 未选，与勾选列的 TrueValue/FalseValue 相同）
    /// </summary>
    public static class SelectResource
    {
        private const string CheckColumn = "_Check";

        /// <summary>
        /// 全选表格中的行
        /// </summary>
        public static void SelectAllRows(JTable jTable)
        {
            SetAllRows(jTable, "1");
        }

        /// <summary>
        /// 取消表格中所有行的选择
        /// </summary>
        public static void ClearSelectedAllRows(JTable jTable)
        {
            SetAllRows(jTable, "0");
        }

        /// <summary>
        /// 全选机器管理表格（其数据表为 dataTable）
        /// </summary>
        public static void SelectAllRowsManager(JTable jTable, DataTable dataTable)
        {
            SetAllRows(dataTable, "1");
        }

        /// <summary>
        /// 取消机器管理表格（其数据表为 dataTable）所有行的选择
        /// </summary>
        public static void ClearSelectedAllRowsManager(JTable jTable, DataTable dataTable)
        {
            SetAllRows(dataTable, "0");
        }

        /// <summary>
        /// 单击勾选列：切换该行的勾选，全选框随之表示是否所有行都已选中
        /// </summary>
        public static void ClickJTableCheckBoxCell(JTable jTable, JCheckBox jCheckBox, DataGridViewCellEventArgs e)
        {
            DataRow dataRow = GetDataRow(jTable.Rows[e.RowIndex]);
            if (dataRow == null)
            {
                return;
            }
            // Toggles the mark: "1" becomes "0", and any other value becomes "1".
            dataRow[CheckColumn] = IsChecked(dataRow) ? "0" : "1";

            // Starts false for an empty grid, so the select-all box is cleared when there are no
            // rows; an unbound row also keeps it off. Example: with three rows and two checked,
            // clicking the third sets it to "1", the scan finds all three checked, and the box
            // becomes checked.
            bool allChecked = jTable.Rows.Count > 0;
            foreach (DataGridViewRow row in jTable.Rows)
            {
                DataRow rowData = GetDataRow(row);
                if (rowData == null || !IsChecked(rowData))
                {
                    allChecked = false;
                    break;
                }
            }
            jCheckBox.Checked = allChecked;
        }

        /// <summary>
        /// 选中的资源：勾选的行，再加上表格中选定（高亮）的行，不重复
        /// </summary>
        public static List<DataRow> GetSelectedRows(JTable jTable)
        {
            List<DataRow> selectedRows = new List<DataRow>();
            foreach (DataGridViewRow row in jTable.Rows)
            {
                DataRow dataRow = GetDataRow(row);
                // Checked rows come first, in grid order, and Contains keeps each DataRow only
                // once.
                if (dataRow != null && IsChecked(dataRow) && !selectedRows.Contains(dataRow))
                {
                    selectedRows.Add(dataRow);
                }
            }
            DataGridViewSelectedRowCollection gridSelectedRows = jTable.SelectedRows;
            // Highlighted rows are added next by walking SelectedRows from last to first, skipping
            // any row already added as checked.
            for (int i = gridSelectedRows.Count - 1; i >= 0; i--)
            {
                DataRow dataRow = GetDataRow(gridSelectedRows[i]);
                if (dataRow != null && !selectedRows.Contains(dataRow))
                {
                    selectedRows.Add(dataRow);
                }
            }
            return selectedRows;
        }

        private static void SetAllRows(JTable jTable, string value)
        {
            foreach (DataGridViewRow row in jTable.Rows)
            {
                DataRow dataRow = GetDataRow(row);
                if (dataRow != null)
                {
                    dataRow[CheckColumn] = value;
                }
            }
        }

        private static void SetAllRows(DataTable dataTable, string value)
        {
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Reading or writing a column of a deleted row throws, so those rows are left as
                // they are.
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    dataRow[CheckColumn] = value;
                }
            }
        }

        private static DataRow GetDataRow(DataGridViewRow row)
        {
            DataRowView dataRowView = row.DataBoundItem as DataRowView;
            return dataRowView == null ? null : dataRowView.Row;
        }

        private static bool IsChecked(DataRow dataRow)
        {
            // DBNull.ToString() is empty, so a row with no mark yet counts as unchecked.
            return dataRow[CheckColumn].ToString() == "1";
        }
    }
}

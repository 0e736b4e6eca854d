/*
 * Shows the download-assistant control. Its first page paints fixed help text and its second lists
 * the resources queued for the current USB device. AddAssistantRecource builds that list by
 * looking up each queued ID in LocalCache.ResourceCache and copying the rows it finds into the
 * first table of LocalCache.CurrentDataSet, a table reused across calls. It binds that table to
 * the grid, selects every row, and hands the grid first to DownloadManager and then to
 * CopyManager. CheckShowAssistantRecource picks the page by whether a device is set, and
 * RemoveAssistantRecource clears that device's lists and state.
 */
#region Using

using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.DownloadZone.Core.Copy;
using GARSAVO.LM.DownloadZone.Core.Download;
using GARSAVO.LM.DownloadZone.Core.DownloadAssistant;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.ServiceAuxiliaryModules.SelectedResourceInfo;
using GARSAVO.LM.Utilities;

#endregion

namespace GARSAVO.LM.DownloadZone.App.View.DownloadAssistant
{
    public partial class DownloadAssistantView : UserControl
    {
        public DownloadAssistantView()
        {
            InitializeComponent();
            // Double buffering limits flicker from the custom Paint handlers below.
            this.DoubleBuffered = true;
            clmSize.TextFormatFlags = TextFormatFlags.VerticalCenter;
        }

        /// <summary>
        /// 加载下载助手中的资源清单，并开始下载与拷贝
        /// </summary>
        public void AddAssistantRecource()
        {
            diskInfoView.UsbDevice = DownloadAssistantManager.UsbDevice;

            // With no lists, or an empty list for the current device, the grid is unbound and
            // hidden, so jScrollView1_Paint draws the prompt instead.
            if (DownloadAssistantManager.DADownloadLists.Count == 0
                || DownloadAssistantManager.DADownloadLists[DownloadAssistantManager.CurrentDeviceID].DownloadListDataTable.Rows.Count < 1)
            {
                jTableAssistant.DataSource = null;
                jTableAssistant.Visible = false;
                return;
            }

            DataRowCollection downloadRows = DownloadAssistantManager.DADownloadLists[DownloadAssistantManager.CurrentDeviceID].DownloadListDataTable.Rows;

            if (LocalCache.CurrentDataSet == null)
            {
                LocalCache.CurrentDataSet = new DataSet();
            }

            // The first call clones only the cache's schema, so ImportRow gets matching columns;
            // later calls clear the old rows but keep the table.
            if (LocalCache.CurrentDataSet.Tables.Count == 0)
            {
                DataTable resourceTable = LocalCache.ResourceCache.Clone();
                LocalCache.CurrentDataSet.Tables.Add(resourceTable);
            }
            else
            {
                LocalCache.CurrentDataSet.Tables[0].Clear();
            }

            DataTable assistantTable = LocalCache.CurrentDataSet.Tables[0];
            foreach (DataRow downloadRow in downloadRows)
            {
                // Find searches the cache's primary key; a queued ID with no cached resource is
                // skipped, so the grid can show fewer rows than the download list holds.
                DataRow resourceRow = LocalCache.ResourceCache.Rows.Find(downloadRow["_ID"]);
                if (resourceRow != null)
                {
                    assistantTable.ImportRow(resourceRow);
                }
            }

            LocalCache.CurrentDataSet.DataSetName = "Assistant";
            assistantTable.TableName = "Assistant";
            // Only the designer columns are shown, each bound through its DataPropertyName such as
            // _ID or _State.
            jTableAssistant.AutoGenerateColumns = false;
            assistantTable.CaseSensitive = true;
            jTableAssistant.DataSource = assistantTable;

            SelectResource.SelectAllRows(jTableAssistant);
            DownloadManager.JtblResourceInfo = jTableAssistant;
            DownloadManager.MultiSelectDownload();

            // All rows are selected again so the copy pass also starts from a full selection,
            // whatever the download pass left selected.
            SelectResource.SelectAllRows(jTableAssistant);
            CopyManager.JtblResourceInfo = jTableAssistant;
            CopyManager.MultiSelectCopy();

            // Passing false tells the binding that only values changed, not the schema, so the
            // grid redraws the values the managers may have set.
            jTableAssistant.BindingSource.ResetBindings(false);
            jTableAssistant.Visible = true;
        }

        /// <summary>
        /// 根据设备中已有的资源同步资源状态
        /// </summary>
        private void ConformityDownloadedState()
        {
            // Skips when no device is current.
            if (CopyManager.CurrentDeviceID == string.Empty)
            {
                return;
            }

            // A row found on the device becomes Copied, and a row still marked Copied but gone
            // from the device falls back to Downloaded; rows in other states are left alone.
            foreach (DataRow row in LocalCache.CurrentDataSet.Tables[0].Rows)
            {
                if (CopyManager.CurrentDeviceResourceManager.DeviceResourceDataTable.Rows.Contains(row["_ID"]))
                {
                    row["_State"] = ResourceState.Copied;
                }
                else if (CustomConvert.ToUInt(row["_State"]) == (uint)ResourceState.Copied)
                {
                    row["_State"] = ResourceState.Downloaded;
                }
            }
        }

        /// <summary>
        /// 移除设备对应的下载助手资源
        /// </summary>
        public void RemoveAssistantRecource(USBDevice daDevice)
        {
            // Switches back to the help page before the device's lists and the current ID are
            // cleared.
            jViewControl.SelectedIndex = 0;
            DownloadAssistantManager.RemoveDADownloadList(daDevice);
            DownloadAssistantManager.RemoveDAResourceList(daDevice);
            DownloadAssistantManager.CurrentDeviceID = string.Empty;
            DownloadAssistantManager.UsbDevice = null;
        }

        public void CheckShowAssistantRecource()
        {
            if (DownloadAssistantManager.UsbDevice != null)
            {
                // A connected device gets its list rebuilt and the list page (index 1) shown;
                // otherwise the help page (index 0) is shown.
                AddAssistantRecource();
                jViewControl.SelectedIndex = 1;
                return;
            }
            jViewControl.SelectedIndex = 0;
        }

        private void jViewPage1_Paint(object sender, PaintEventArgs e)
        {
            Color titleColor = Color.FromArgb(112, 168, 40);
            Color textColor = Color.FromArgb(124, 124, 124);

            using (SolidBrush brush = new SolidBrush(titleColor))
            {
                e.Graphics.DrawString("一、什么是下载助手？", new Font("微软雅黑", 15f, FontStyle.Bold), brush, new PointF(115f, 68f));
            }
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                e.Graphics.DrawString("     借助下载助手，用户可随时、随地在机器里选择要下载的资料清单，连接电脑后，通过学习管家自动完成所有下载工作。", new Font("微软雅黑", 10.5f, FontStyle.Regular), brush, new PointF(115f, 115f));
            }
            using (SolidBrush brush = new SolidBrush(titleColor))
            {
                e.Graphics.DrawString("二、下载助手有哪些步骤？", new Font("微软雅黑", 15f, FontStyle.Bold), brush, new PointF(115f, 170f));
            }
            using (SolidBrush brush = new SolidBrush(textColor))
            {
                e.Graphics.DrawString("     使用下载助手只需二步：\n\n     第一步：在机器里勾选资料；\n\n     第二步：连接USB即可下载到机器。", new Font("微软雅黑", 10.5f, FontStyle.Regular), brush, new PointF(115f, 225f));
            }
        }

        /// <summary>
        /// Handling the event, even with an empty body, stops the grid from showing its default
        /// error dialog when a cell value cannot be formatted.
        /// </summary>
        private void jTableAssistant_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void jScrollView1_Paint(object sender, PaintEventArgs e)
        {
            // The background is cleared on every paint, and the prompt is drawn only while the
            // grid is hidden.
            e.Graphics.Clear(jScrollView.BackColor);
            if (jTableAssistant.Visible)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(196, 95, 0)))
            {
                e.Graphics.DrawString("请在机器里面选择您要下载的资料清单!", new Font("微软雅黑", 12f, FontStyle.Bold), brush, new PointF(300f, 120f));

                Pen linePen = new Pen(Color.Green, 2f);
                linePen.DashStyle = DashStyle.Solid;
                // The divider spans the control's width less 50 pixels on each side; at a width of
                // 900 it runs from x 50 to x 850.
                e.Graphics.DrawLine(linePen, new Point(50, 2), new Point(this.Width - 50, 2));

                Image promptImage = SkinResourcesManager.GetImage("messagebox_prompt");
                e.Graphics.DrawImage(promptImage, new Rectangle(150, 70, promptImage.Width, promptImage.Height), 0, 0, promptImage.Width, promptImage.Height, GraphicsUnit.Pixel);
            }
        }
    }
}

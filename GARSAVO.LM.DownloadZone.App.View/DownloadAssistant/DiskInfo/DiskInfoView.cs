/*
 * Shows the drives of one USB device: a device picture and a centred name on the left, and up to
 * two rows giving free and total space. Setting UsbDevice starts a background thread that calls
 * ShowDiskInfo. A raised UpdateDriveInfoEvent calls it as well. ShowDiskInfo does all control work
 * on the UI thread through the parent form's Invoke, so the control must already sit on a form.
 * While a copy is running, sizes cached on each Drive are preferred over live DriveInfo values.
 * Otherwise the live values are read and stored back into that cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.DownloadZone.Core.DownloadAssistant;
using System.Threading;
using GARSAVO.LM.Devices;

namespace GARSAVO.LM.DownloadZone.App.View.DownloadAssistant.DiskInfo
{
	/// <summary>
	/// 磁盘信息小部件
	/// </summary>
	public partial class DiskInfoView : UserControl
	{
		/// <summary>
		/// Invoke needs a concrete delegate type, so the lambda is wrapped as an Action and then as
		/// this parameterless delegate.
		/// </summary>
		delegate void ShowDiskInfoDelegate();

		#region 属性

		/// <summary>
		/// Write-only. Every assignment starts a new background thread, so the caller never waits
		/// for the refresh; being a background thread, it does not keep the process alive.
		/// </summary>
		public USBDevice UsbDevice
		{
			set
			{
				this.usbDevice = value;
				Thread thread = new Thread(new ThreadStart(ShowDiskInfo));
				thread.IsBackground = true;
				thread.Start();
			}
		}

		#endregion

		#region 变量

		private USBDevice usbDevice;
		private string machineName = string.Empty;

		/// <summary>
		/// Images keyed by device name; the instance created here is replaced in the constructor by
		/// the skin's dictionary.
		/// </summary>
		private Dictionary<string, Image> moduleImages = new Dictionary<string, Image>(); 

		#endregion

		#region 构造

		public DiskInfoView()
		{
			InitializeComponent();
			moduleImages = SkinResourcesManager.DicModuleImages();

			// The handler runs on whichever thread raises the event; ShowDiskInfo marshals to the
			// UI thread itself.
			DownloadAssistantManager.UpdateDriveInfoEvent += new EventHandler(DownloadAssistantManager_UpdateDriveInfoEvent);
		}

		#endregion

		#region 事件

		private void DownloadAssistantManager_UpdateDriveInfoEvent(object sender, EventArgs e)
		{
			ShowDiskInfo();
		}

		#endregion

		#region 方法

		private void ShowDiskInfo()
		{
			// Invoke blocks the calling thread until the whole lambda has finished on the UI
			// thread.
			this.FindForm().Invoke(new ShowDiskInfoDelegate((new Action(() =>
				{
                    try
                    {
                        // Paired with RelieveDraw in the finally block, so the release also runs
                        // when the update throws.
                        Win32Function.ProhibitionDraw(this.Handle);

                        // Both rows, the picture and the name are cleared first, so a device with
                        // fewer drives than the last one leaves no stale row.
                        diskInfoItem1.Visible = false;
                        diskInfoItem2.Visible = false;
                        this.pctMachine.BackgroundImage = null;
                        this.lblMachineName.Text = "";

                        // Counts the rows filled, in the order DriveDictionary enumerates its
                        // values; it also picks the layout after the loop.
                        int index = 0;
                        foreach (Drive drive in usbDevice.DriveDictionary.Values)
                        {
                            if (index == 0)
                            {
                                // Only the first drive also supplies the device name, its centred
                                // label and its picture.
                                diskInfoItem1.ItemName = drive.IsSystemDrive ? "本机空间：  " : "扩展卡空间：";
                                if (DownloadAssistantManager.IsCopying())
                                {
                                    // During a copy the cached value is used if it is above zero;
                                    // zero means nothing was cached yet, so the live value is read
                                    // instead.
                                    diskInfoItem1.FreeSpace = drive.DriveInfoAvailableFreeSpace > 0 ? drive.DriveInfoAvailableFreeSpace : drive.DriveInfo.AvailableFreeSpace;
                                }
                                else
                                {
                                    diskInfoItem1.FreeSpace = drive.DriveInfo.AvailableFreeSpace;
                                    // Stores the live value, so a later refresh during a copy
                                    // shows the figure from the last refresh made outside a copy.
                                    drive.DriveInfoAvailableFreeSpace = diskInfoItem1.FreeSpace;
                                }
                                diskInfoItem1.MachineName = drive.Device.Name;
                                if (DownloadAssistantManager.IsCopying())
                                {
                                    diskInfoItem1.DiskSpace = drive.DriveIinfoTotalSize > 0 ? drive.DriveIinfoTotalSize : drive.DriveInfo.TotalSize;
                                }
                                else
                                {
                                    diskInfoItem1.DiskSpace = drive.DriveInfo.TotalSize;
                                    drive.DriveIinfoTotalSize = diskInfoItem1.DiskSpace;
                                }

                                lblMachineName.Text = drive.Device.Name;
                                // Centres the auto-sized label, whose width is already updated
                                // from the new text; e.g. panel width 130 and label width 60 give
                                // x = 35.
                                lblMachineName.Location = new Point((panel1.Width - lblMachineName.Width) / 2, lblMachineName.Location.Y);

                                if (moduleImages.ContainsKey(drive.Device.Name))
                                {
                                    this.pctMachine.BackgroundImage = moduleImages[drive.Device.Name];
                                }

                                diskInfoItem1.Visible = true;
                            }
                            else if (index == 1)
                            {
                                diskInfoItem2.ItemName = drive.IsSystemDrive ? "本机空间：  " : "扩展卡空间：";
                                if (DownloadAssistantManager.IsCopying())
                                {
                                    diskInfoItem2.FreeSpace = drive.DriveInfoAvailableFreeSpace > 0 ? drive.DriveInfoAvailableFreeSpace : drive.DriveInfo.AvailableFreeSpace;
                                }
                                else
                                {
                                    diskInfoItem2.FreeSpace = drive.DriveInfo.AvailableFreeSpace;
                                    drive.DriveInfoAvailableFreeSpace = diskInfoItem2.FreeSpace;
                                }
                                diskInfoItem2.MachineName = drive.Device.Name;
                                if (DownloadAssistantManager.IsCopying())
                                {
                                    diskInfoItem2.DiskSpace = drive.DriveIinfoTotalSize > 0 ? drive.DriveIinfoTotalSize : drive.DriveInfo.TotalSize;
                                }
                                else
                                {
                                    diskInfoItem2.DiskSpace = drive.DriveInfo.TotalSize;
                                    drive.DriveIinfoTotalSize = diskInfoItem2.DiskSpace;
                                }

                                diskInfoItem2.Visible = true;
                            }
                            else
                            {
                                // Drives after the second are not shown.
                                break;
                            }

                            index++;
                        }
                        if (index == 1)
                        {
                            // One row is centred vertically: with the designer height 105 and row
                            // height 25, y = (105 − 25) / 2 = 40.
                            diskInfoItem1.Location = new Point(diskInfoItem1.Location.X, (this.Height - diskInfoItem1.Height) / 2);
                        }
                        else if (index >= 2)
                        {
                            // Two rows are placed 15 pixels below and above that centre, at y = 55
                            // and y = 25, and keep the same x.
                            diskInfoItem2.Location = new Point(diskInfoItem1.Location.X, (this.Height - diskInfoItem1.Height) / 2 + 15);
                            diskInfoItem1.Location = new Point(diskInfoItem2.Location.X, (this.Height - diskInfoItem1.Height) / 2 - 15);
                        }
                    }
                    catch
                    {
                        // If refreshing fails, the volume is reported removed unless
                        // Directory.Exists finds the system drive's root. Errors in this
                        // step are swallowed.
                        try
                        {
                            if (System.IO.Directory.Exists(usbDevice.SystemDrive.DriveInfo.Name))
                                return;
                            USBDeviceManager.VolumeRemoveComplete(usbDevice.SystemDrive.DriveInfo.Name);
                        }
                        catch { }
                    }
                    finally
                    {
                        Win32Function.RelieveDraw(this.Handle);
                    }
				})))); 
		}

		#endregion
	}
}

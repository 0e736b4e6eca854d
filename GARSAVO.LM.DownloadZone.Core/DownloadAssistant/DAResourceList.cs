/*
 * Keeps per-model resource list (.dlt) files current: it builds them under the application's
 * startup folder, then copies them onto every system drive of the connected USB device, at a
 * folder read from an INI file. There are three format generations. V1_0 and V2_0 use one file per
 * model, with the date stamp at different offsets, and V2_1 uses two files per model chosen by a
 * grade number. Each Update...ResourceList method computes the local path, creates its folder,
 * builds the list object, asks the matching ...ComputerDltFileDays method for the file's age,
 * rebuilds unless the age is 0, and then overwrite-copies to the device. UsbDevice must be set
 * first; every failure is swallowed.
 */
using System;
using System.Linq;
using System.Text;
using GARSAVO.LM.Models;
using System.IO;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Data;
using GARSAVO.LM.Data.DataStructures;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList;
using GARSAVO.LM.Devices.USBDevices;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList;

namespace GARSAVO.LM.DownloadZone.Core.DownloadAssistant
{
    /// <summary>
    /// Holds only the target device and the list objects built by the last update of each format;
    /// there is no locking, so concurrent updates on one instance share these fields unguarded.
    /// </summary>
    public class DAResourceList
    {
        #region Fields

        /// <summary>
        /// Must be assigned through UsbDevice before any other member is used; every method
        /// dereferences it, and a null value surfaces only as a caught exception (a silent return
        /// or a result of -1).
        /// </summary>
        private USBDevice usbDevice;

        /// <summary>
        /// Stays null until UpdateMachineResourceListV1_0 passes its model check, and is replaced
        /// with a new object on each such call.
        /// </summary>
        private DARResourceListFileV1_0 darResourceListFileV1_0;

        /// <summary>
        /// Stays null until UpdateMachineResourceListV2_0 passes its model check, and is replaced
        /// on each such call.
        /// </summary>
        private DAResourceListFileV2_0 darResourceListFileV2_0;

        /// <summary>
        /// The two V2_1 list objects are always built together by UpdateMachineResourceListV2_1,
        /// the first for the grade 1 path and the second for the grade 2 path; no property exposes
        /// them.
        /// </summary>
        private DAResourceListFileV2_11 darResourceListFileV2_11;
        private DAResourceListFileV2_12 darResourceListFileV2_12;

        #endregion

        #region Properties

        public USBDevice UsbDevice
        {
            get { return usbDevice; }
            set { usbDevice = value; }
        }

        /// <summary>
        /// Returns null if UpdateMachineResourceListV1_0 has not yet run far enough to build the
        /// object.
        /// </summary>
        public DARResourceListFileV1_0 DARResourceListFileV1_0
        {
            get { return darResourceListFileV1_0; }
        }

        public DAResourceListFileV2_0 DARResourceListFileV2_0
        {
            get { return darResourceListFileV2_0; }
        }

        #endregion

        #region V1_0
        /// <summary>
        /// Rebuilds the local V1_0 list for the device's model when its stamp is not today's, then
        /// pushes the local file to each system drive, overwriting what is there.
        /// </summary>
        public void UpdateMachineResourceListV1_0()
        {
            try
            {
                // Returns before any path work, because both path helpers need the model's Name
                // and Alias.
                if (usbDevice.Model == null)
                {
                    return;
                }

                string computerDltPath = GetComputerDltPath(usbDevice.Model.Name);
                // Keeps everything up to and including the last backslash, so a path ending in
                // DAResourceListFiles\xzzs_M.dlt yields a folder path ending in
                // DAResourceListFiles\.
                string folderPath = computerDltPath.Substring(0, computerDltPath.LastIndexOf("\\") + 1);

                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                // The list object is built on every call, even when the file on disk is kept, so
                // the property always reflects the latest device model.
                darResourceListFileV1_0 = new DARResourceListFileV1_0(usbDevice.Model, computerDltPath);

                int fileDay = UpdateComputerDltFileDaysV1_0();

                // Only an age of exactly 0 (stamped today) keeps the existing file; -1 (missing or
                // unreadable) and any age of 1 or more cause a rebuild.
                if (fileDay >= 1 || fileDay < 0)
                {
                    darResourceListFileV1_0.CreateFile();
                }

                // Every system drive gets its own copy, so a device with two system drives
                // receives the same file twice at drive-specific paths.
                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        string machineDltPath = GetMachineDltPath(drive.DriveInfo.Name, usbDevice.Model.Name);
                        string machineFolderPath = machineDltPath.Substring(0, machineDltPath.LastIndexOf("\\") + 1);
                        if (!System.IO.Directory.Exists(machineFolderPath))
                        {
                            System.IO.Directory.CreateDirectory(machineFolderPath);
                        }

                        // The copy happens even when nothing was rebuilt, so the device copy is
                        // always replaced by the local file.
                        CopyFile.OverwriteCopy(computerDltPath, machineDltPath);
                    }
                }
            }
            catch (Exception)
            {
                // Any failure ends the update quietly; drives copied before the failure keep their
                // new file, and later drives are left unchanged.
                return;
            }
        }

        /// <summary>
        /// Returns the age in whole days of the V1_0 list already on the device, or -1 when it is
        /// missing or its stamp cannot be read.
        /// </summary>
        public int UpdateDltFileDaysV1_0()
        {
            int day = -1;
            try
            {
                string systemDltPath =string.Empty;
                // Stops at the first system drive whose file is missing; otherwise the path of the
                // last system drive is checked. With no system drive the path stays empty,
                // File.Exists returns false, and the result is -1.
                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                         systemDltPath = GetMachineDltPath(drive.DriveInfo.Name, usbDevice.Model.Name);
                        if (!File.Exists(systemDltPath))
                        {
                            break;
                        }
                    }
                }

                if (File.Exists(systemDltPath))
                {
                    using (FileStream file = new FileStream(systemDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(file, Encoding.GetEncoding("GB2312")))
                        {
                            // V1_0 files carry their date stamp at byte offset 84; the V2 formats
                            // use offset 24.
                            file.Seek(84, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            // Trailing NUL padding is removed and the first eight characters are
                            // read as year (4), month (2) and day (2); a shorter string or an
                            // out-of-range part throws and leaves the result at -1.
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            // Subtracting tick counts equals local now minus midnight of the
                            // stamped day, and .Days truncates: 34 hours gives 1, 23 hours gives
                            // 0.
                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            day = thisMoment.Subtract(thatMoment).Days;
                            // A stamp in the future also counts as old: midnight two days ahead,
                            // seen at 10:00 today, gives -38 hours, Days -1 and age 1.
                            day = Math.Abs(day);
                        }
                    }
                }
            }
            catch
            {
            }

            // -1 means no usable file and always leads the caller to rebuild.
            return day;
        }

        /// <summary>
        /// Same stamp reading as UpdateDltFileDaysV1_0, but on the local file;
        /// UpdateMachineResourceListV1_0 uses this value to decide whether to rebuild.
        /// </summary>
        public int UpdateComputerDltFileDaysV1_0()
        {
            int day = -1;
            try
            {
                string DltPath = GetComputerDltPath(usbDevice.Model.Name);

                if (File.Exists(DltPath))
                {
                    using (FileStream file = new FileStream(DltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(file, Encoding.GetEncoding("GB2312")))
                        {
                            file.Seek(84, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            day = thisMoment.Subtract(thatMoment).Days;
                            day = Math.Abs(day);
                        }
                    }
                }
            }
            catch
            {
            }

            return day;
        }
        #endregion

        #region V2_0
        /// <summary>
        /// Device-side age check for the V2_0 format; it selects the drive path the same way as the
        /// V1_0 check and returns -1 on any failure.
        /// </summary>
        public int UpdateDltFileDaysV2_0()
        {
            int day = -1;
            try
            {
                string systemDltPath = string.Empty;
                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        systemDltPath = GetMachineDltPath(drive.DriveInfo.Name, usbDevice.Model.Name);
                        if (!File.Exists(systemDltPath))
                        {
                            break;
                        }
                    }
                }

                if (File.Exists(systemDltPath))
                {
                    using (FileStream file = new FileStream(systemDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(file, Encoding.GetEncoding("GB2312")))
                        {
                            // V2_0 stamp offset; the date layout and day arithmetic match the V1_0
                            // readers.
                            file.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            day = thisMoment.Subtract(thatMoment).Days;
                            day = Math.Abs(day);
                        }
                    }
                }
            }
            catch
            {
            }

            return day;
        }

        /// <summary>
        /// Age of the local V2_0 file; UpdateMachineResourceListV2_0 rebuilds unless this returns
        /// 0.
        /// </summary>
        public int UpdateComputerDltFileDaysV2_0()
        {
            int day = -1;
            try
            {
                string DltPath = GetComputerDltPath(usbDevice.Model.Name);

                if (File.Exists(DltPath))
                {
                    using (FileStream file = new FileStream(DltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(file, Encoding.GetEncoding("GB2312")))
                        {
                            file.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            day = thisMoment.Subtract(thatMoment).Days;
                            day = Math.Abs(day);
                        }
                    }
                }
            }
            catch
            {
            }

            return day;
        }

        /// <summary>
        /// Same flow as UpdateMachineResourceListV1_0, but with the V2_0 list type and the
        /// offset-24 stamp check.
        /// </summary>
        public void UpdateMachineResourceListV2_0()
        {
            try
            {
                if (usbDevice.Model == null)
                {
                    return;
                }

                string computerDltPath = GetComputerDltPath(usbDevice.Model.Name);
                string folderPath = computerDltPath.Substring(0, computerDltPath.LastIndexOf("\\") + 1);

                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                darResourceListFileV2_0 = new DAResourceListFileV2_0(usbDevice.Model, computerDltPath);

                int fileDay = UpdateComputerDltFileDaysV2_0();

                // Rebuild unless the local file is stamped today; -1 for a missing or unreadable
                // file also rebuilds.
                if (fileDay >= 1 || fileDay < 0)
                {
                    darResourceListFileV2_0.CreateFile();
                }

                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        string machineDltPath = GetMachineDltPath(drive.DriveInfo.Name, usbDevice.Model.Name);
                        string machineFolderPath = machineDltPath.Substring(0, machineDltPath.LastIndexOf("\\") + 1);
                        if (!System.IO.Directory.Exists(machineFolderPath))
                        {
                            System.IO.Directory.CreateDirectory(machineFolderPath);
                        }

                        CopyFile.OverwriteCopy(computerDltPath, machineDltPath);
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion

        /// <summary>
        /// Local copy path, named by the model's Name under DAResourceListFiles in the startup
        /// folder.
        /// </summary>
        string GetComputerDltPath(string modelName)
        {
            string computerDltPath = System.IO.Path.Combine(LMSysEnvironment.StartupPath, string.Format(@"DAResourceListFiles\xzzs_{0}.dlt", modelName));
            return computerDltPath;
        }

        string GetMachineDltPath(string driveInfoName, string modelName)
        {
            // The device folder is looked up in the INI file's resourceListPaths section under the
            // field's model Alias, not under the parameters passed in.
            string machineDltPath = INIFileHelper.GetStringKeyValue("resourceListPaths", usbDevice.Model.Alias, System.IO.Path.Combine(LMSysEnvironment.StartupPath, @"Config\DownloadAssistantPaths.ini"));

            // Joins drive root, INI folder and file name: drive E:\, INI value res and model M
            // give E:\res\xzzs_M.dlt.
            machineDltPath = System.IO.Path.Combine(driveInfoName, string.Format(@"{0}\xzzs_{1}.dlt", machineDltPath,modelName));
            return machineDltPath;
        }

        #region V2_1

        /// <summary>
        /// Device-side age for V2_1, which needs both grade files: if either is missing or
        /// unreadable the result is -1.
        /// </summary>
        public int UpdateDltFileDaysV2_1()
        {
            int systemDay = -1;
            int windowsDay = -1;

            try
            {
                string systemDltPath=string.Empty;
                string windowsDltPath = string.Empty;
                // Stops at the first system drive where either file is missing; with no system
                // drive both paths stay empty and the result is -1.
                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        systemDltPath = GetMachineDltPath2_1(drive.DriveInfo.Name, usbDevice.Model.Alias, 1);
                        windowsDltPath = GetMachineDltPath2_1(drive.DriveInfo.Name, usbDevice.Model.Alias, 2);
                        if (!File.Exists(systemDltPath) || !File.Exists(windowsDltPath))
                        {
                            break;
                        }
                    }
                }

                // Both files must exist before either is read, so one missing file is treated like
                // no files.
                if (File.Exists(systemDltPath) && File.Exists(windowsDltPath))
                {
                    using (FileStream systemFile = new FileStream(systemDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(systemFile, Encoding.GetEncoding("GB2312")))
                        {
                            systemFile.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            systemDay = thisMoment.Subtract(thatMoment).Days;
                            systemDay = Math.Abs(systemDay);
                        }
                    }

                    // If reading the first file throws, this block never runs and the age of the
                    // second file stays -1.
                    using (FileStream windFile = new FileStream(windowsDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(windFile, Encoding.GetEncoding("GB2312")))
                        {
                            windFile.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            windowsDay = thisMoment.Subtract(thatMoment).Days;
                            windowsDay = Math.Abs(windowsDay);
                        }
                    }
                }
            }
            catch
            {
            }

            // Any -1 wins because real ages are non-negative after Abs; otherwise the smaller,
            // more recent age is returned, e.g. ages 3 and 0 give 0.
            return Math.Min(systemDay, windowsDay);
        }

        /// <summary>
        /// Local V2_1 age, with the same both-files rule and Min result as the device-side check.
        /// </summary>
        public int UpdateComputerDltFileDaysV2_1()
        {
            int systemDay = -1;
            int windowsDay = -1;
            try
            {
                string systemDltPath = string.Empty;
                string windowsDltPath = string.Empty;
                // The local paths do not depend on the drive, yet they are set only inside this
                // loop, so a device with no system drive yields -1 and forces a rebuild.
                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        systemDltPath = GetComputerDltPath2_1(usbDevice.Model.Alias, 1);
                        windowsDltPath = GetComputerDltPath2_1(usbDevice.Model.Alias, 2);
                        if (!File.Exists(systemDltPath) || !File.Exists(windowsDltPath))
                        {
                            break;
                        }
                    }
                }

                if (File.Exists(systemDltPath) && File.Exists(windowsDltPath))
                {
                    using (FileStream systemFile = new FileStream(systemDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(systemFile, Encoding.GetEncoding("GB2312")))
                        {
                            systemFile.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            systemDay = thisMoment.Subtract(thatMoment).Days;
                            systemDay = Math.Abs(systemDay);
                        }
                    }

                    using (FileStream windFile = new FileStream(windowsDltPath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(windFile, Encoding.GetEncoding("GB2312")))
                        {
                            windFile.Seek(24, SeekOrigin.Begin);
                            string temp = Encoding.GetEncoding("GB2312").GetString(br.ReadBytes(16));
                            string strDate = temp.TrimEnd(new char[] { (char)0 });
                            DateTime updateTime = new DateTime(
                                CustomConvert.ToInt(strDate.Substring(0, 4)),
                                CustomConvert.ToInt(strDate.Substring(4, 2)),
                                CustomConvert.ToInt(strDate.Substring(6, 2)));

                            TimeSpan thisMoment = new TimeSpan(DateTime.Now.Ticks);
                            TimeSpan thatMoment = new TimeSpan(updateTime.Ticks);

                            windowsDay = thisMoment.Subtract(thatMoment).Days;
                            windowsDay = Math.Abs(windowsDay);
                        }
                    }
                }
            }
            catch
            {
            }

            return Math.Min(systemDay, windowsDay);
        }

        /// <summary>
        /// V2_1 update: builds and, when stale, regenerates both grade files together, then copies
        /// the pair to each system drive.
        /// </summary>
        public void UpdateMachineResourceListV2_1()
        {
            try
            {
                if (usbDevice.Model == null)
                {
                    return;
                }

                string systemComputerDltPath = GetComputerDltPath2_1(usbDevice.Model.Alias, 1);
                string windowsComputerDltPath = GetComputerDltPath2_1(usbDevice.Model.Alias, 2);
                // The folder is taken from the grade 1 path only; the grade 2 path comes from the
                // same format string, so it lies in the same folder.
                string folderPath = systemComputerDltPath.Substring(0, systemComputerDltPath.LastIndexOf("\\") + 1);

                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                darResourceListFileV2_11 = new DAResourceListFileV2_11(usbDevice.Model, systemComputerDltPath);
                darResourceListFileV2_12 = new DAResourceListFileV2_12(usbDevice.Model, windowsComputerDltPath);
                // The combined age is 0 only when both local files exist and at least one is
                // stamped today; otherwise both are rebuilt.
                int fileDay = UpdateComputerDltFileDaysV2_1();

                if (fileDay >= 1 || fileDay < 0)
                {
                    darResourceListFileV2_11.CreateFile();
                    darResourceListFileV2_12.CreateFile();
                }

                foreach (Drive drive in usbDevice.DriveDictionary.Values)
                {
                    if (drive.IsSystemDrive)
                    {
                        string systemMachineDltPath = GetMachineDltPath2_1(drive.DriveInfo.Name, usbDevice.Model.Alias, 1);
                        string windowsMachineDltPath = GetMachineDltPath2_1(drive.DriveInfo.Name, usbDevice.Model.Alias, 2);
                        // One folder serves both device files for the same reason as the local
                        // folder.
                        string machineFolderPath = systemMachineDltPath.Substring(0, systemMachineDltPath.LastIndexOf("\\") + 1);
                        if (!System.IO.Directory.Exists(machineFolderPath))
                        {
                            System.IO.Directory.CreateDirectory(machineFolderPath);
                        }

                        // Copies happen in order, so if the first copy throws, the second file is
                        // not copied to this drive.
                        CopyFile.OverwriteCopy(systemComputerDltPath, systemMachineDltPath);
                        CopyFile.OverwriteCopy(windowsComputerDltPath, windowsMachineDltPath);
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Grade 1 selects the first suffix text and any other value selects the second. Callers
        /// pass the model's Alias, so V2_1 files are named by Alias, whereas the V1_0 and V2_0
        /// files use Name.
        /// </summary>
        string GetComputerDltPath2_1(string modelName, int grade)
        {
            string gradeText = grade == 1 ? "小学" : "中学";
            string computerDltPath = System.IO.Path.Combine(LMSysEnvironment.StartupPath, string.Format(@"DAResourceListFiles\xzzs_{0}_{1}.dlt", modelName, gradeText));
            return computerDltPath;
        }

        string GetMachineDltPath2_1(string driveInfoName, string modelName, int grade)
        {
            // Uses the same INI lookup as GetMachineDltPath, again keyed by the field's model
            // Alias.
            string machineDltPath = INIFileHelper.GetStringKeyValue("resourceListPaths", usbDevice.Model.Alias, System.IO.Path.Combine(LMSysEnvironment.StartupPath, @"Config\DownloadAssistantPaths.ini"));
            string gradeText = grade == 1 ? "小学" : "中学";
            // The result has the layout of the older device path with the grade suffix added:
            // drive E:\, INI value res, alias A and grade 1 give E:\res\xzzs_A_ followed by the
            // first suffix text and .dlt.
            machineDltPath = System.IO.Path.Combine(driveInfoName, string.Format(@"{0}\xzzs_{1}_{2}.dlt", machineDltPath, modelName, gradeText));
            return machineDltPath;
        }
        #endregion
    }
}

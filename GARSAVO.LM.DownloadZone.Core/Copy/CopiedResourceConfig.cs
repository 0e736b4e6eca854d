/*
 * Records which resources have been copied onto one drive, in an XML file under the drive root
 * that is mirrored by an in-memory dictionary keyed by resource id. The constructor only fixes the
 * file path, so Load must run first. Load parses an existing file into the dictionary or creates
 * an empty copiedResources file, and if loading fails it tries to delete the file and create a new
 * empty one. AppendResourceElement and DeleteResourceElement edit the shared XmlDocument and
 * update the dictionary. They then call Save, which writes the whole document back to the same
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using GARSAVO.LM.Devices;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Utilities.Helpers;
using GARSAVO.LM.Utilities;

namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    /// <summary>
    /// 已拷贝资源配置
    /// </summary>
    public class CopiedResourceConfig
    {
        #region 构造方法

        /// <summary>
        /// Builds only the path of GARSAVO_LMConfig\CopiedResourcesConfig.xml under the drive root;
        /// nothing is read until Load is called.
        /// </summary>
        public CopiedResourceConfig(Drive drive)
        {
            this.drive = drive;
            // If building the path throws, the catch leaves xmlDocumentFileInfo null;
            // CreateXmlDocument checks for that and returns false.
            try
            {

                //操作这个xml文件的FileInfo引用对象
                this.xmlDocumentFileInfo = new FileInfo(Path.Combine(this.drive.DriveInfo.Name, @"GARSAVO_LMConfig\CopiedResourcesConfig.xml"));

            }
            catch (Exception)
            {
                xmlDocumentFileInfo = null;
            }
        } 
        #endregion

        #region 读写属性

        /// <summary>
        /// 设备资源字典(KEY为资源ID)
        /// </summary>
        Dictionary<long, DeviceResource> driveResources = new Dictionary<long, DeviceResource>();
        /// <summary>
        /// Returns the live dictionary, not a copy, so callers see each later read, append and
        /// delete; reading keeps the first resource per id, while appending replaces it.
        /// </summary>
        public Dictionary<long, DeviceResource> DriveResources
        {
            get
            {
                return driveResources;
            }
        }
        FileInfo xmlDocumentFileInfo;//操作这个xml文件的FileInfo引用对象
        Drive drive;
        #endregion

        #region 方法
        /// <summary>
        /// XmlDocument对象
        /// </summary>
        private XmlDocument xmlDocument = new XmlDocument();
        /// <summary>
        /// 加载已拷贝资源节点
        /// </summary>
        public void Load()
        {
            try
            {
                // The dictionary is never cleared here, so a second Load keeps every earlier entry
                // and only adds ids not yet present, while the XmlDocument itself is replaced by
                // the file's content.
                if (File.Exists(this.xmlDocumentFileInfo.FullName))
                {
                    this.xmlDocument.Load(this.xmlDocumentFileInfo.FullName);
                    this.ReadDriveResource();
                }
                else
                {
                    // Creating the file does not load it into xmlDocument, so DocumentElement
                    // stays null after this branch; AppendResourceElement checks for that and
                    // calls Load again, which then finds the file and reads its empty root.
                    this.CreateXmlDocument();
                }
            }
            catch (Exception)
            {
                //若加载该xml文件不成功就先删除，然后再重新创建新的xml文件
                CopyFile.DeleteFile(xmlDocumentFileInfo.FullName);
                // Reached on a parse or I/O error from loading; ReadDriveResource catches its own
                // errors, so they never land here.
                CreateXmlDocument();
            }
        }
        /// <summary>
        /// 创建已拷贝设备资源的xml文件
        /// </summary>
        /// <returns></returns>
        private bool CreateXmlDocument()
        {
            // Writes an XML declaration and an empty copiedResources root in UTF-8, replacing any
            // file already at the path; returns true only after the file is written and its
            // attributes are reset.
            try
            {
                if (xmlDocumentFileInfo != null)
                {
                    Directory.CreateDirectory(xmlDocumentFileInfo.DirectoryName);//先创建文件夹
                    //创建文件
                    XmlTextWriter writer = new XmlTextWriter(xmlDocumentFileInfo.FullName, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("copiedResources");
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    // Close flushes and releases the file, which must happen before SetAttributes
                    // and before any later Load or Save opens it.
                    writer.Close();
                    //设置文件属性
                    File.SetAttributes(xmlDocumentFileInfo.FullName, FileAttributes.Normal);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 读取所有设备资源信息
        /// </summary>
        void ReadDriveResource()
        {
            // Turns every element child of the root into a DeviceResource; a missing attribute
            // gives GetAttribute's empty string, which the numeric fields pass to
            // CustomConvert.ToLong. Any exception stops the scan but keeps the resources already
            // added.
            try
            {
                // DocumentElement is set here because Load only calls this method after
                // xmlDocument.Load has succeeded.
                foreach (XmlNode mXmlNode in this.xmlDocument.DocumentElement.ChildNodes)
                {
                    if (mXmlNode.NodeType == XmlNodeType.Element)
                    {
                        XmlElement subNodes;
                        subNodes = mXmlNode as XmlElement;
                        if (subNodes != null)
                        {
                            //新建一个设备资源对象
                            DeviceResource deviceResource = new DeviceResource();
                            //对设备资源对象赋值
                            deviceResource.ID = CustomConvert.ToLong(subNodes.GetAttribute("id"));//设备资源ID，

                            //设备资源名称
                            deviceResource.Name = subNodes.GetAttribute("name");
                            //设备资源大小
                            deviceResource.Size = CustomConvert.ToLong(subNodes.GetAttribute("size"));

                            //设备资源下载时间
                            deviceResource.DownloadTime = subNodes.GetAttribute("downloadTime");

                            //设备资源路径
                            deviceResource.MachineRPath = subNodes.GetAttribute("machineRPath");

                            //下面读取当前资源下面所有子文件路径
                            foreach (XmlNode nextElementSubNode in subNodes.ChildNodes)
                            {
                                if (nextElementSubNode.NodeType == XmlNodeType.Element)
                                {
                                    XmlElement nextElementSubNodes;
                                    nextElementSubNodes = nextElementSubNode as XmlElement;
                                    if (nextElementSubNodes != null)
                                    {
                                        string subfileRPath = nextElementSubNodes.GetAttribute("subfileRPath");//子文件路径
                                        // Repeated subfile paths are kept once, in the order they
                                        // first appear.
                                        if (!deviceResource.SubfileRPaths.Contains(subfileRPath))
                                        {
                                            deviceResource.SubfileRPaths.Add(subfileRPath);
                                        }

                                    }
                                }
                            }
                            //加入字典
                            if (!this.driveResources.ContainsKey(deviceResource.ID))
                            {
                                this.driveResources.Add(deviceResource.ID, deviceResource);
                            }

                        }
                    }
                }


            }
            catch (Exception)
            {
                //读取损坏也不做任何操作
            }
        }

        /// <summary>
        /// 向xml文件中追加一个资源或替换资源
        /// </summary>
        /// <param name="deviceResource"></param>
        /// <returns></returns>
        public bool AppendResourceElement(DeviceResource deviceResource)
        {
            // Replaces or adds one resource: it makes sure a document is loaded, removes the first
            // element whose id attribute text equals ID.ToString(), appends a fresh element and
            // dictionary entry, and returns Save's result. Null input or any exception returns
            // false.
            try
            {

                if (deviceResource == null)
                {
                    return false;
                }
                //先判断 xml文件是否已经存在对象
                if (this.xmlDocument.DocumentElement == null)
                {
                    // A null root means Load has not run or has only created a new file; the
                    // directory and the file are ensured before loading.
                    if (!Directory.Exists(xmlDocumentFileInfo.DirectoryName))
                    {
                        Directory.CreateDirectory(xmlDocumentFileInfo.DirectoryName);//创建文件夹
                    }
                    if (!xmlDocumentFileInfo.Exists)
                    {
                        CreateXmlDocument();//创建文件
                    }
                    // If the file now exists, Load reads it and DocumentElement becomes its root;
                    // if creation failed again, DocumentElement stays null, the loop below throws,
                    // and the catch returns false.
                    this.Load();
                }

                //load完成后再判断  再添加新的节点
                foreach (XmlNode mXmlNode in this.xmlDocument.DocumentElement.ChildNodes)
                {
                    if (mXmlNode.NodeType == XmlNodeType.Element)
                    {
                        XmlElement subNodes;
                        subNodes = mXmlNode as XmlElement;
                        if (subNodes != null)
                        {
                            // The match is on text, so an element stored with id "07" is not
                            // treated as resource 7.
                            if (subNodes.GetAttribute("id") == deviceResource.ID.ToString())
                            {
                                this.xmlDocument.DocumentElement.RemoveChild(mXmlNode);
                                // Stopping right after RemoveChild keeps the foreach from going on
                                // over the node list it just changed, and removes at most one
                                // element.
                                break;
                            }
                        }
                    }
                }
                // The new element goes at the end of the root, so a replaced resource moves to the
                // last position.
                this.AddResourceElement(deviceResource);
                return this.Save();
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 向xml文件中添加一个资源 资源唯一
        /// </summary>
        /// <param name="deviceResource"></param>
        void AddResourceElement(DeviceResource deviceResource)
        {

            // This method has no try block of its own, so its errors reach the caller's catch. One
            // subfile child is written for each SubfileRPaths entry, in list order.
            XmlElement copiedResource = this.xmlDocument.CreateElement("resource");
            //资源唯一ID
            copiedResource.SetAttribute("id", deviceResource.ID.ToString());
            //资总名称
            copiedResource.SetAttribute("name", deviceResource.Name);

            //资源大小
            copiedResource.SetAttribute("size", deviceResource.Size.ToString());

            //资源下载时间
            copiedResource.SetAttribute("downloadTime", deviceResource.DownloadTime.ToString());
            //资源拷贝所在的目录
            copiedResource.SetAttribute("machineRPath", deviceResource.MachineRPath);
            foreach (var item in deviceResource.SubfileRPaths)
            {
                XmlElement subfileRPath = this.xmlDocument.CreateElement("subfile");
                subfileRPath.SetAttribute("subfileRPath", item);
                copiedResource.AppendChild(subfileRPath);

            }
            //最后将这个节点追加到xmlDocument对象的文档元素下面
            this.xmlDocument.DocumentElement.AppendChild(copiedResource);
            // An existing dictionary entry is replaced, so the in-memory object matches the
            // attributes just written to XML.
            this.driveResources[deviceResource.ID] = deviceResource;

        }

        /// <summary>
        /// 删除制定资源
        /// </summary>
        /// <param name="resourceID">资源ID</param>
        /// <param name="isDeleteMachineFile">是否删除设备上已拷贝文件</param>
        /// <returns></returns>
        public bool DeleteResourceElement(long resourceID, bool isDeleteMachineFile)
        {
            // With isDeleteMachineFile set and the id in the dictionary, it deletes the copy on
            // the drive first and then the dictionary entry. In every case it then removes the
            // matching XML element and saves. With the flag clear, the dictionary entry stays in
            // place. Any exception returns false, and whatever was already deleted stays deleted.
            try
            {
                if (isDeleteMachineFile && this.driveResources.ContainsKey(resourceID))
                {
                    //删除设备上拷贝文件成功后才在xml文件中删除资源
                    DeviceResource deviceResource = this.driveResources[resourceID];
                    // The root without its trailing separator, e.g. "F:\" becomes "F:",
                    // and MachineRPath is expected to start with a backslash.
                    string resourcePath = drive.DriveInfo.Name.TrimEnd(Path.DirectorySeparatorChar) + deviceResource.MachineRPath;
                    // An empty MachineRPath returns false before any deletion, leaving the
                    // dictionary and the XML unchanged.
                    if (string.IsNullOrEmpty(deviceResource.MachineRPath))
                    {
                        return false;
                    }
                    // Whether the last path segment has an extension decides between file and
                    // directory: "\Res\book.zip" is handled as a file, "\Res\book" as a directory.
                    if (Path.HasExtension(resourcePath))//是文件
                    {
                        if (File.Exists(resourcePath))
                        {
                            FileInfo fileInfo = new FileInfo(resourcePath);
                            // File.Delete throws on a read-only file, so the attributes are reset
                            // first.
                            fileInfo.Attributes = FileAttributes.Normal;
                            File.Delete(resourcePath);

                            //判断是否解压过
                            string resourceZYBPath = Path.Combine(Path.GetDirectoryName(resourcePath), Path.GetFileNameWithoutExtension(resourcePath)) + "ZYB";
                            if (Directory.Exists(resourceZYBPath))
                            {
                                Directory.Delete(resourceZYBPath, true);
                            }
                        }
                    }
                    else if (Directory.Exists(resourcePath))
                    {
                        // Attributes across the whole tree are reset before the recursive delete.
                        CommonUtilities.SetDirectoryAttributes(resourcePath, FileAttributes.Normal);
                        Directory.Delete(resourcePath, true);
                    }
                    // Reached even when nothing was on disk, such as a file that no longer exists.
                    this.driveResources.Remove(resourceID);
                }

                // Here the id attribute is compared as a number through CustomConvert.ToLong,
                // unlike the text comparison in AppendResourceElement. The loop expects a loaded
                // document; with a null root it throws and the catch returns false.
                foreach (XmlNode mXmlNode in this.xmlDocument.DocumentElement.ChildNodes)
                {
                    if (mXmlNode.NodeType == XmlNodeType.Element)
                    {
                        XmlElement subNodes;
                        subNodes = mXmlNode as XmlElement;
                        if (subNodes != null && CustomConvert.ToLong(subNodes.GetAttribute("id")) == resourceID)
                        {
                            this.xmlDocument.DocumentElement.RemoveChild(mXmlNode);
                            break;
                        }

                    }
                }

                // Saves even when no element matched.
                return Save();

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns>成功返回true，失败返回false</returns>
        public bool Save()
        {
            // Recreates the folder and an empty file when they are missing, then overwrites the
            // file with the whole in-memory document.
            try
            {
                if (!Directory.Exists(xmlDocumentFileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(xmlDocumentFileInfo.DirectoryName);//创建文件夹
                }
                if (!xmlDocumentFileInfo.Exists)
                {
                    CreateXmlDocument();//创建文件
                }
                this.xmlDocument.Save(this.xmlDocumentFileInfo.FullName);
                return true;

            }
            catch (Exception)
            {

                return false;
            }
        } 
        #endregion
    }
}

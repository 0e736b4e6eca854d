/*
 * Plain data holder for one resource recorded on a drive; CopiedResourceConfig fills it from XML
 * attributes and writes it back. Every field starts as an empty string, zero or an empty list, so
 * an unset field is written as an empty or zero value.
 */
using System.Collections.Generic;

namespace GARSAVO.LM.DownloadZone.Core.Copy
{
    /// <summary>
    /// 设备资源类
    /// </summary>
    public class DeviceResource
    {
        #region 构造方法
        public DeviceResource()
        {

        } 
        #endregion

        #region 读写属性

        private string name = string.Empty;
        /// <summary>
        ///设备资源名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private long size = 0;
        /// <summary>
        /// 设备资源大小
        /// </summary>
        public long Size
        {
            get { return size; }
            set { size = value; }
        }
        private long id = 0;
        /// <summary>
        /// 设备资源唯一ID
        /// </summary>
        public long ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// DeleteResourceElement appends this to the drive root minus its trailing separator, so
        /// the value is expected to begin with a separator.
        /// </summary>
        private string machineRPath = string.Empty;
        /// <summary>
        /// 设备资源所在路径(除去盘符)
        /// </summary>
        public string MachineRPath
        {
            get { return machineRPath; }
            set { machineRPath = value; }
        }
        /// <summary>
        /// The setter replaces the whole list; while reading XML, CopiedResourceConfig adds to the
        /// existing list instead.
        /// </summary>
        private List<string> subfileRPaths = new List<string>();
        /// <summary>
        /// 设备资源子文件路径列表
        /// </summary>
        public List<string> SubfileRPaths
        {
            get { return subfileRPaths; }
            set { subfileRPaths = value; }
        }
        private string downloadTime=string.Empty;
        /// <summary>
        /// 资源下载时间
        /// </summary>
        public string DownloadTime
        {
            get { return downloadTime; }
            set { downloadTime = value; }
        } 
        #endregion
    }
}

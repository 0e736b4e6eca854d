namespace GARSAVO.LM.Devices
{
    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType
    {
        /// <summary>本机（ID 为 "Local"）</summary>
        LocalDevice,
        /// <summary>ID 中含有 "bbk" 的设备</summary>
        BBKDevice,
        /// <summary>其他设备</summary>
        NonBBKDevice,
        /// <summary>以U盘（大容量存储）方式连接的学习机</summary>
        UDisk
    }
}

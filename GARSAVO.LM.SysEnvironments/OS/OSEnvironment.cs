/*
 * Reports the operating system's version as the runtime's descriptive version string, read anew on
 * every call.
 */
using System;

namespace GARSAVO.LM.SysEnvironments.OS
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public static class OSEnvironment
    {
        /// <summary>
        /// 操作系统版本
        /// </summary>
        public static string OSVersion
        {
            get { return Environment.OSVersion.VersionString; }
        }
    }
}

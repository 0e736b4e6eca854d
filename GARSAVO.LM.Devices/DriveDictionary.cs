/*
 * Maps volume root paths to Drive objects and adds only an owning device, fixed at construction
 * and exposed read-only.
 */
using System.Collections.Generic;

namespace GARSAVO.LM.Devices
{
    /// <summary>
    /// 卷字典，键为卷的根目录（DriveInfo.Name）
    /// </summary>
    public class DriveDictionary : Dictionary<string, Drive>
    {
        private readonly Device owner;

        /// <param name="owner">拥有这些卷的设备；所有USB卷的字典为 null</param>
        public DriveDictionary(Device owner)
        {
            this.owner = owner;
        }

        public Device Owner
        {
            get { return owner; }
        }
    }
}

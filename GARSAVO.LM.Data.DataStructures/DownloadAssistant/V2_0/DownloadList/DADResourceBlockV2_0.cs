/*
 * Loads every resource record of one download-list block into a dictionary keyed by the ID each
 * record carries. The block info supplies the record count, the start of the fixed-size records
 * and the start of the name area; each DADResourceV2_0 reads its own record and then its name.
 * Records whose ID is already present are dropped, so the first one read for an ID is kept.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList
{
    public class DADResourceBlockV2_0
    {
        private Dictionary<int, DADResourceV2_0> resources = new Dictionary<int, DADResourceV2_0>();
        public Dictionary<int, DADResourceV2_0> Resources
        {
            get
            {
                return resources;
            }
        }

        public void Read(BinaryReader binaryReader, DADBlockInfoV2_0 fileBlockInfoV2_0)
        {
            // A ResourceNumber of 0 skips the loop and leaves the dictionary empty.
            for (int i = 0, j = (int)fileBlockInfoV2_0.ResourceNumber; i < j; i++)
            {
                DADResourceV2_0 resource = new DADResourceV2_0((uint)i);
                // Records lie back to back from the resource block's stored address. For example,
                // i = 2 gives that address + 128.
                uint resourceAddress = fileBlockInfoV2_0.ResourceBlockAddress + (uint)(DADResourceV2_0.StructSize * i);
                // Read replaces the shared static StructSize with the size stored in the record,
                // so the stride for every later record follows the value from the file rather than
                // 64.
                resource.Read(binaryReader, resourceAddress, fileBlockInfoV2_0.ResourceNameBlockAddress);
                // With a duplicate ID the later record is discarded; its ResourceIndex (its
                // position i) is lost along with it.
                if (!this.resources.ContainsKey((int)resource.ID))
                {
                    this.resources.Add((int)resource.ID, resource);
                }
            }
        }
    }
}

/*
 * Tests for the local data layer: caches loaded from the install's databases, the download queue
 * stored in the per-user copy of the download database, and the binary resource-list and
 * download-list files. The constructor runs before every test. It sets model 1, named H6, copies
 * the download database into the per-user folder only when it is missing, and loads the caches.
 * Tests call LoadCaches again after writing or switching models, to read back what was stored. The
 * binary-file tests check fields at fixed byte offsets of the files the writers produce.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.DownloadList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V1_0.ResourceList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.DownloadList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_0.ResourceList;
using GARSAVO.LM.Data.DataStructures.DownloadAssistant.V2_1.ResourceList;
using GARSAVO.LM.LocalDataProviders.Access;
using GARSAVO.LM.LocalDataProviders.Caches;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            TestEnvironment.Init();
            // Set before the caches load, as the model-switching test below sets them again before
            // each reload.
            LMSysEnvironment.CurrentModelID = 1;
            LMSysEnvironment.CurrentModelName = "H6";
            // The per-user copy of the download database, as StartupInterface makes it at start.
            string databases = LMSysEnvironment.LocalEnvironmentDirectory + "Databases";
            System.IO.Directory.CreateDirectory(databases);
            string copy = Path.Combine(databases, "DownloadedResources.EDBC");
            // The copy is made only once, so queue rows written by one test stay for later ones.
            // That is why the queue test uses IDs of its own and deletes them at the end.
            if (!File.Exists(copy))
            {
                File.Copy(Path.Combine(LMSysEnvironment.StartupPath, @"Databases\DownloadedResources.EDBC"), copy);
            }
            LoadCaches();
        }

        private static void LoadCaches()
        {
            // LoadResource comes last. LoadCurrentMCGSPT returns nothing that is checked here.
            Assert.True(LocalCache.LoadGSPST("Basics"));
            Assert.True(LocalCache.LoadModuleName("Resources"));
            Assert.True(LocalCache.LoadDirectoryName("Resources"));
            Assert.True(LocalCache.LoadCatalog("Resources"));
            LocalCache.LoadCurrentMCGSPT();
            Assert.True(LocalCache.LoadResource("Resources"));
        }

        [Fact]
        public void CachesHoldTheCatalogueOfTheCurrentModel()
        {
            Assert.NotEmpty(LocalCache.ResourceCache.Rows);
            Assert.NotEmpty(LocalCache.CatalogCache.Rows);
            Assert.NotNull(LocalCache.ModuleNameCache.Rows.Find(100));
            Assert.NotEmpty(LocalCache.GradeCache.Select("_GRADEGROUP = '小学'"));
            Assert.NotEmpty(LocalCache.GradeCache.Select("_GRADEGROUP = '中学'"));
            // Every catalogue row must point at a resource in the resource cache.
            foreach (DataRow row in LocalCache.CatalogCache.Rows)
            {
                Assert.NotNull(LocalCache.ResourceCache.Rows.Find(row["_RESOURCEID"]));
            }
            Assert.NotEmpty(LocalCache.ResourceCache.Select("_HASLECTURE = 1"));
        }

        [Fact]
        public void QueuedDownloadKeepsItsStateProgressAndPriorityAcrossARestart()
        {
            DataTable queue = new DataTable();
            queue.Columns.Add("_ID", typeof(int));
            queue.Columns.Add("_DownloadPriority", typeof(ulong));
            queue.Columns.Add("_DataSource", typeof(int));
            // Resources that no other test queues.
            int finished = 3008;
            int running = 3010;
            // Builds on the current maximum so that the new rows rank above any already queued.
            // For example, a maximum of 10 gives 11 and 12, and the maximum read back must then be
            // 12.
            ulong priority = AccessDataProvider.GetMaxDownloadPriority();
            List<DataRow> rows = new List<DataRow>
            {
                queue.Rows.Add(finished, priority + 1, 0),
                queue.Rows.Add(running, priority + 2, 0)
            };

            // The rows are there when the insert returns: the download threads update them at once.
            AccessDataProvider.DownloadResource_Insert(rows);
            Assert.Equal(priority + 2, AccessDataProvider.GetMaxDownloadPriority());
            // The first argument picks the field. By the checks below, 2 is the state, 4 the
            // progress and 1 the local path.
            AccessDataProvider.DownloadResource_Update(2, new Dictionary<long, object> { { finished, 4 }, { running, 3 } });
            AccessDataProvider.DownloadResource_Update(4, new Dictionary<long, object> { { finished, 1 }, { running, 0.5 } });
            AccessDataProvider.DownloadResource_Update(1, new Dictionary<long, object> { { finished, @"D:\GARRANIXDownLoad\课件.zip" } });

            LoadCaches();

            DataRow done = LocalCache.ResourceCache.Rows.Find(finished);
            DataRow paused = LocalCache.ResourceCache.Rows.Find(running);
            // The row given state 4 keeps it after the reload, along with its path.
            Assert.Equal(4, Convert.ToInt32(done["_State"]));
            Assert.Equal(@"D:\GARRANIXDownLoad\课件.zip", done["_LocalResourcePath"]);
            Assert.Equal(priority + 2, Convert.ToUInt64(paused["_DownloadPriority"]));
            // A download that was running when the program stopped comes back paused.
            Assert.Equal(5, Convert.ToInt32(paused["_State"]));
            // The row stored with state 3 reloads as state 5, and keeps its priority and 0.5
            // progress.
            Assert.Equal(0.5, Convert.ToDouble(paused["_Progress"]));

            // IDs go in one comma-separated string.
            AccessDataProvider.DownloadResource_Delete(finished + "," + running);
            LoadCaches();
            // After the delete, the resource row remains in the cache but has no download state.
            Assert.True(LocalCache.ResourceCache.Rows.Find(running)["_State"] is DBNull);
        }

        [Fact]
        public void ResourceListV2_0HoldsTheModelItsDirectoriesAndResources()
        {
            TestEnvironment.LoadModels();
            string file = TestEnvironment.TempFile("xzzs_H6.dlt");

            new DAResourceListFileV2_0(ModelManager.Models["H6"], file).CreateFile();

            using (BinaryReader reader = new BinaryReader(File.OpenRead(file), Encoding.GetEncoding("GB2312")))
            {
                // The tag is bytes 4 to 7 of the first eight.
                Assert.Equal("head", Encoding.ASCII.GetString(reader.ReadBytes(8), 4, 4));
                // Offset 48 holds the model ID (1 here, 2 for the H7 files below), followed by the
                // 32-byte GB2312 name.
                reader.BaseStream.Position = 48;
                Assert.Equal(1u, reader.ReadUInt32());
                Assert.StartsWith("H6", Encoding.GetEncoding("GB2312").GetString(reader.ReadBytes(32)));
                // Offset 140 holds the directory block's address and count, and offset 156 the
                // resource block's. Each block starts with a four-letter tag.
                reader.BaseStream.Position = 140;
                uint directoryAddress = reader.ReadUInt32();
                uint directoryNumber = reader.ReadUInt32();
                reader.BaseStream.Position = 156;
                uint resourceAddress = reader.ReadUInt32();
                uint resourceNumber = reader.ReadUInt32();
                Assert.True(directoryNumber > 1);
                Assert.True(resourceNumber > 0);
                reader.BaseStream.Position = directoryAddress;
                Assert.Equal("dire", Encoding.ASCII.GetString(reader.ReadBytes(4)));
                reader.BaseStream.Position = resourceAddress;
                Assert.Equal("reso", Encoding.ASCII.GetString(reader.ReadBytes(4)));
            }
        }

        [Fact]
        public void ResourceListsV1_0AndV2_1AreWrittenForTheirModels()
        {
            TestEnvironment.LoadModels();
            Encoding gb2312 = Encoding.GetEncoding("GB2312");

            // Model 48 is set and the caches reloaded, so the V1.0 writer sees that model's
            // catalogue.
            LMSysEnvironment.CurrentModelID = 48;
            LoadCaches();
            string v1 = TestEnvironment.TempFile("xzzs_H3.dlt");
            new DARResourceListFileV1_0(ModelManager.Models["H3(1.0)"], v1).CreateFile();
            byte[] v1Bytes = File.ReadAllBytes(v1);
            // The model name is read from a 40-byte field at offset 44.
            Assert.StartsWith("H3学习机(1.0)", gb2312.GetString(v1Bytes, 44, 40));
            // The block info after the header holds the directory name block's address in its own slot
            // (the index address is set to the same), not the directory block's again.
            int blockInfo = (int)DARFileHeaderV1_0.StructSize;
            // The two 4-byte values at offsets 20 and 24 past the header must be equal.
            Assert.Equal(BitConverter.ToUInt32(v1Bytes, blockInfo + 20), BitConverter.ToUInt32(v1Bytes, blockInfo + 24));

            LMSysEnvironment.CurrentModelID = 2;
            LMSysEnvironment.CurrentModelName = "H7";
            LoadCaches();
            // One file per grade group, written by the V2_11 and V2_12 writers.
            string primary = TestEnvironment.TempFile("xzzs_H7_小学.dlt");
            string middle = TestEnvironment.TempFile("xzzs_H7_中学.dlt");
            new DAResourceListFileV2_11(ModelManager.Models["H7"], primary).CreateFile();
            new DAResourceListFileV2_12(ModelManager.Models["H7"], middle).CreateFile();
            foreach (string file in new[] { primary, middle })
            {
                byte[] bytes = File.ReadAllBytes(file);
                Assert.Equal(2u, BitConverter.ToUInt32(bytes, 48));
                // Offset 160 is where the V2.0 layout above keeps the resource count, which must
                // not be zero.
                Assert.True(BitConverter.ToUInt32(bytes, 160) > 0);
            }
        }

        [Fact]
        public void AVersion1DeviceDownloadListIsReadAndItsDownloadedFlagWritten()
        {
            string device = Path.Combine(TestEnvironment.InstallDir, "..", "stubs", "device");
            string v1 = TestEnvironment.TempFile("downloadList.cfg");
            File.Copy(Path.Combine(device, "H3V1SYSTEM/GARSAVO/DownloadList/downloadList.cfg"), v1);

            Assert.Equal("H3学习机(1.0)", DADFileHeaderV1_0.ReadModelName(v1));
            DADDownloadListFileV1_0 listV1 = new DADDownloadListFileV1_0(v1);
            listV1.Read();
            // The flag is written, then the file is opened and read again, so the checks see what
            // reached the disk.
            listV1.WriteDownloadedFlag(3005);
            listV1 = new DADDownloadListFileV1_0(v1);
            listV1.Read();
            Assert.Equal(2, listV1.DAResourceBlockV1_0.DADResourceV1_0s.Count);
            // Only the written resource, 3005, is flagged. 3001 stays at 0.
            Assert.Equal(1u, listV1.DAResourceBlockV1_0.DAResourceIndexV1_0s[3005].DownloadedFlag);
            Assert.Equal(0u, listV1.DAResourceBlockV1_0.DAResourceIndexV1_0s[3001].DownloadedFlag);
        }

        [Fact]
        public void AVersion2DownloadListIsReadAndWrittenAtItsStoredResourceBlockAddress()
        {
            // The H6's list with 16 bytes between the block info and the resource block, whose
            // address and the name block's address say so.
            string device = Path.Combine(TestEnvironment.InstallDir, "..", "stubs", "device");
            List<byte> bytes = new List<byte>(File.ReadAllBytes(Path.Combine(device, "H6SYSTEM/GARSAVO/DownloadList/downloadList.cfg")));
            bytes.InsertRange(192, new byte[16]);
            byte[] file = bytes.ToArray();
            // Both stored addresses move by the 16 inserted bytes; for example, an address of 192
            // becomes 208.
            BitConverter.GetBytes(BitConverter.ToUInt32(file, 140) + 16).CopyTo(file, 140);
            BitConverter.GetBytes(BitConverter.ToUInt32(file, 148) + 16).CopyTo(file, 148);
            string v2 = TestEnvironment.TempFile("downloadList.cfg");
            File.WriteAllBytes(v2, file);

            DADDownloadListFileV2_0 listV2 = new DADDownloadListFileV2_0(v2);
            listV2.Read();
            // The resources are still found across the gap, because the stored address is
            // followed.
            Assert.Equal(new long[] { 3001, 3002, 3004 }, listV2.ResourceBlockV2_0.Resources.Keys.Select(id => (long)id).OrderBy(id => id));
            listV2.Write(3004);
            listV2 = new DADDownloadListFileV2_0(v2);
            listV2.Read();
            Assert.Equal(1u, listV2.ResourceBlockV2_0.Resources[3004].Download);
            Assert.Equal(0u, listV2.ResourceBlockV2_0.Resources[3001].Download);
            // The 16 inserted bytes are still zero, so the write landed at the stored block
            // address and not straight after the block info.
            Assert.Equal(new byte[16], File.ReadAllBytes(v2).Skip(192).Take(16));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using GARSAVO.LM.Controls.CustomControls.ZTable.JTableCells;
using GARSAVO.LM.Downloads.MultithreadedRetryBrokenDownload.DownloadResourceManager;
using GARSAVO.LM.Downloads.SmallFileDownloads;
using GARSAVO.LM.LocalDataProviders.Access;
using Xunit;

namespace GARSAVO.LM.Tests
{
    [Collection("Server stand-in")]
    public class DownloadTests
    {
        public DownloadTests(ServerStandIn server)
        {
            TestEnvironment.Init();
        }

        /// <summary>A DownloadResource of a catalogue resource (address and MD5s from Basics), with the states it reports.</summary>
        private sealed class Run
        {
            public readonly DownloadResource Resource;
            public readonly List<ResourceState> States = new List<ResourceState>();
            private readonly ManualResetEvent ended = new ManualResetEvent(false);

            public Run(int id, string file, string[] md5s)
            {
                string[] info = AccessDataProvider.QueryDownloadInfo(id);
                Resource = new DownloadResource(id, new Uri(info[0]), new FileInfo(file), md5s ?? info[1].Split(';'));
                Resource.DownloadStateChanged += (sender, e) =>
                {
                    lock (States) States.Add(e.DownloadState);
                    if (e.DownloadState == ResourceState.Downloaded || e.DownloadState == ResourceState.DownloadError)
                    {
                        ended.Set();
                    }
                };
            }

            public void WaitForEnd()
            {
                Assert.True(ended.WaitOne(30000));
            }
        }

        private static string FileOf(int id)
        {
            string uri = AccessDataProvider.QueryDownloadInfo(id)[0];
            return TestEnvironment.TempFile(uri.Substring(uri.LastIndexOf('/') + 1));
        }

        private static string ServerFile(string name)
        {
            return Path.Combine(ServerStandIn.Directory, "files", "resources", name);
        }

        [Fact]
        public void LargeResourceDownloadsInRangesPausesResumesAndPassesItsMD5Check()
        {
            string file = FileOf(3003);
            Run first = new Run(3003, file, null);
            first.Resource.Download();
            long size = first.Resource.ResourceInfo.ContentLength;
            Assert.Equal(41955385, size);
            for (int i = 0; i < 500 && first.Resource.DownloadedSize < 1024 * 1024; i++)
            {
                Thread.Sleep(10);
            }
            first.Resource.Pause();
            long paused = -1;
            for (int i = 0; i < 20 && first.Resource.DownloadedSize != paused; i++)
            {
                paused = first.Resource.DownloadedSize;
                Thread.Sleep(300);
            }
            Assert.InRange(paused, 1, size - 1);
            Assert.True(File.Exists(file + ".downloading") && File.Exists(file + ".dat"));
            Assert.False(File.Exists(file));
            // Three ranges of the progress record (15 MiB, 15 MiB and the rest), each begun.
            Assert.Equal(3, first.Resource.ResourceFile.DownloadInfoFile.DownloadInformation.MaxDownloadThreadNumber);
            Assert.Equal("Downloading", string.Join(",", first.States));

            Run second = new Run(3003, file, null);
            second.Resource.Download();
            Assert.True(second.Resource.DownloadedSize >= paused);
            second.WaitForEnd();

            Assert.Equal("Downloading,Downloaded", string.Join(",", second.States));
            Assert.Equal(ResourceState.Downloaded, second.Resource.State);
            Assert.False(second.Resource.NetMD5Error);
            Assert.Equal(size, second.Resource.DownloadedSize);
            Assert.False(File.Exists(file + ".downloading"));
            Assert.False(File.Exists(file + ".dat"));
            Assert.Equal(file, second.Resource.ResourceFile.ResourceFileInfo.FullName);
            Assert.True(File.ReadAllBytes(file).SequenceEqual(File.ReadAllBytes(ServerFile(Path.GetFileName(file)))));
        }

        [Fact]
        public void WrongPublishedMD5sAreFlaggedAndTheFileIsStillFinished()
        {
            string file = FileOf(3003);
            Run run = new Run(3003, file, new[] { new string('0', 32), new string('1', 32), new string('2', 32) });
            run.Resource.Download();
            run.WaitForEnd();

            Assert.Equal("Downloading,Downloaded", string.Join(",", run.States));
            Assert.True(run.Resource.NetMD5Error);
            Assert.Equal(ResourceState.Downloaded, run.Resource.State);
            Assert.True(File.Exists(file));
            Assert.False(File.Exists(file + ".downloading"));
        }
    }
}

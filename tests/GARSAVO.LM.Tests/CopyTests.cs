using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARSAVO.LM.Copies;
using GARSAVO.LM.Copies.EventArguments;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class CopyTests
    {
        public CopyTests()
        {
            TestEnvironment.Init();
        }

        private static string NewFolder()
        {
            // The folder of a fresh temp file serves as the work folder.
            return Path.GetDirectoryName(TestEnvironment.TempFile("x"));
        }

        /// <summary>Starts the copy as CopyResource does and records its events.</summary>
        private static List<CopyState> Run(ICopy copy, bool overwrite, List<CopyProgressEventArgs> progress)
        {
            List<CopyState> states = new List<CopyState>();
            copy.CopyStateChanged += (s, e) => states.Add(e.CopyState);
            copy.CopyProgressChanged += (s, e) => progress.Add(e);
            copy.Start(overwrite);
            return states;
        }

        [Fact]
        public void FileAndFolderAreCopiedOntoAVolume()
        {
            string work = NewFolder();
            string volume = Path.Combine(work, "H6TFCARD");
            Directory.CreateDirectory(volume);
            string video = Path.Combine(work, "语文课件.mp4");
            // At 1,300,000 bytes the copy raises progress more than once, which is asserted below.
            File.WriteAllBytes(video, new byte[1300000]);
            string folder = Path.Combine(work, "识字卡片");
            Directory.CreateDirectory(Path.Combine(folder, "第一课"));
            File.WriteAllText(Path.Combine(folder, "目录.txt"), "目录");
            File.WriteAllBytes(Path.Combine(folder, "第一课", "课文.mp3"), new byte[700000]);

            // The destination folders are missing; the caller's paths use backslashes.
            List<CopyProgressEventArgs> progress = new List<CopyProgressEventArgs>();
            CopyFile fileCopy = new CopyFile(video, volume + @"\H6\语文\语文课件.mp4");
            // The states are joined with spaces, so this exact string means no other state was
            // raised.
            Assert.Equal("Copying Completed", string.Join(" ", Run(fileCopy, true, progress)));
            Assert.True(progress.Count > 1);
            Assert.Equal(1300000L, progress.Last().CopiedSize);
            Assert.Equal(1300000L, progress.Last().TotalSize);
            Assert.Equal(1300000L, new FileInfo(Path.Combine(volume, "H6", "语文", "语文课件.mp4")).Length);
            Assert.Equal(new[] { "语文课件.mp4" }, fileCopy.CopiedFiles.Select(f => f.Name));

            progress.Clear();
            string dest = volume + @"\H6\识字卡片";
            CopyDirectory directoryCopy = new CopyDirectory(folder, dest);
            Assert.Equal("Copying Completed", string.Join(" ", Run(directoryCopy, false, progress)));
            // The text file's size is read back rather than assumed, because its encoded length
            // depends on the writer.
            long total = 700000 + new FileInfo(Path.Combine(folder, "目录.txt")).Length;
            Assert.Equal(total, progress.Last().CopiedSize);
            Assert.Equal(total, progress.Last().TotalSize);
            Assert.Equal("目录", File.ReadAllText(Path.Combine(volume, "H6", "识字卡片", "目录.txt")));
            Assert.Equal(700000L, new FileInfo(Path.Combine(volume, "H6", "识字卡片", "第一课", "课文.mp3")).Length);
            // CopyManager records each file relative to the destination folder.
            string destFullName = new DirectoryInfo(dest).FullName;
            // Ordering by length puts "/目录.txt" before "/第一课/课文.mp3".
            Assert.Equal(new[] { "/目录.txt", "/第一课/课文.mp3" },
                directoryCopy.CopiedFiles.Select(f => f.FullName.Replace(destFullName, "").Replace('\\', '/')).OrderBy(p => p.Length));
        }

        [Fact]
        public void RunningCopyIsCancelledAndItsPartialFileRemoved()
        {
            string work = NewFolder();
            string source = Path.Combine(work, "大文件.mp4");
            // 30 MiB is 31,457,280 bytes, large enough that the first progress event comes before
            // the end.
            File.WriteAllBytes(source, new byte[30 * 1024 * 1024]);
            string dest = Path.Combine(work, "H6TFCARD", "大文件.mp4");

            CopyFile copy = new CopyFile(source, dest);
            List<CopyProgressEventArgs> progress = new List<CopyProgressEventArgs>();
            // Cancels on the first progress event. Assert.Single below shows that no further event
            // follows.
            copy.CopyProgressChanged += (s, e) => copy.Cancel();

            Assert.Equal("Copying Canceled", string.Join(" ", Run(copy, true, progress)));
            Assert.Single(progress);
            Assert.True(progress[0].CopiedSize < progress[0].TotalSize);
            Assert.False(File.Exists(dest));
            Assert.Empty(copy.CopiedFiles);
            File.Delete(source);
        }

        [Fact]
        public void AllFilesOfATreeAreCopiedFlat()
        {
            string work = NewFolder();
            string source = Path.Combine(work, "课件");
            Directory.CreateDirectory(Path.Combine(source, "一", "二"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "一", "b.txt"), "b");
            File.WriteAllText(Path.Combine(source, "一", "二", "c.txt"), "c");
            string dest = Path.Combine(work, "H6");

            CopyAllFiles copy = new CopyAllFiles(source, dest);
            List<CopyProgressEventArgs> progress = new List<CopyProgressEventArgs>();

            Assert.Equal("Copying Completed", string.Join(" ", Run(copy, false, progress)));
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, Directory.GetFiles(dest).Select(Path.GetFileName).OrderBy(n => n));
            // Every file lands directly in dest, and subfolders are not recreated.
            Assert.Empty(Directory.GetDirectories(dest));
            Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, copy.CopiedFiles.Select(f => f.Name).OrderBy(n => n));
            // Three one-byte files give a total of 3.
            Assert.Equal(3L, progress.Last().CopiedSize);
        }
    }
}

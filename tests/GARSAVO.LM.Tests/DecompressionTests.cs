using System.IO;
using System.Security.Cryptography;
using GARSAVO.LM.Decompressions.UnRar;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class DecompressionTests
    {
        public DecompressionTests()
        {
            TestEnvironment.Init();
        }

        /// <summary>Copies a shipped resource archive of the server stand-in into a fresh temp folder.</summary>
        static string CopyShippedArchive(string name)
        {
            string archive = TestEnvironment.TempFile(name);
            File.Copy(Path.Combine(ServerStandIn.Directory, "files", "resources", name), archive);
            return archive;
        }

        /// <summary>Size and MD5 of the file at path, as "size:MD5".</summary>
        static string SizeAndMd5(string path)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] data = File.ReadAllBytes(path);
                return data.Length + ":" + System.BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "");
            }
        }

        [Fact]
        public void RarUnpacksWithChineseNames()
        {
            string archive = CopyShippedArchive("一年级数学_数一数练习.rar");
            string dest = archive.Substring(0, archive.Length - ".rar".Length);

            using (UnRarArchive rar = new UnRarArchive())
            {
                rar.DestDirectoryPath = dest;
                rar.Open(archive, UnRarArchive.OpenMode.Extract);
                while (rar.ReadHeader())
                {
                    rar.Extract();
                }
            }

            Assert.Equal(2, Directory.GetFiles(dest, "*", SearchOption.AllDirectories).Length);
            Assert.Equal("3244:A18B885369E3CFBBB816C426BD91476F", SizeAndMd5(Path.Combine(dest, "数一数练习题.doc")));
            Assert.Equal("1234:4AE0994F34303F88A2D4948319AD9CB3", SizeAndMd5(Path.Combine(dest, "数一数答案.doc")));
            File.Delete(archive);
        }
    }
}

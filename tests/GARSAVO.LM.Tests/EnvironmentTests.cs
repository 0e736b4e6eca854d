using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CustomException;
using GARSAVO.LM.Common.SysResources.Skins;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;
using GARSAVO.LM.Utilities.Helpers;
using Xunit;

namespace GARSAVO.LM.Tests
{
    public class EnvironmentTests
    {
        public EnvironmentTests()
        {
            TestEnvironment.Init();
        }

        [Fact]
        public void ShippedModelsLoadWithTheirProducts()
        {
            ModelManager.FromXML(Path.Combine(LMSysEnvironment.StartupPath, @"Config\Models.xml"));

            Assert.Equal("H6", ModelManager.Models_[1].Alias);
            Assert.Equal("点读机", ModelManager.Models["T2000"].Produce.Alias);
            Assert.Equal(48, ModelManager.Models["H3(1.0)"].ID);
            Assert.Contains("H6TFCARD", ModelManager.Models["H6"].InnerVolumeLabels);
        }

        [Fact]
        public void SkinImageIsFoundByName()
        {
            Image header = SkinResourcesManager.GetImage("Header_bg");

            Assert.NotNull(header);
            Assert.Equal(0, SkinResourcesManager.GetImage("Header_CloseForm").Height % 3);
            Assert.Null(SkinResourcesManager.GetImage("NoSuchSkin"));
        }

        [Fact]
        public void IniSettingsAreWrittenReadAndDeleted()
        {
            string ini = TestEnvironment.TempFile("CurrentInfo.ini");

            INIFileHelper.Write("SystemSetup", "AutoCopy", "True", ini);
            INIFileHelper.Write("SystemSetup", "CurrentLocalResourceSavePath", @"D:\学习资源\", ini);
            Assert.Equal("True", INIFileHelper.GetStringKeyValue("SystemSetup", "AutoCopy", ini));
            Assert.Equal(@"D:\学习资源\", INIFileHelper.GetStringKeyValue("systemsetup", "CurrentLocalResourceSavePath", ini));
            Assert.Contains("AutoCopy=True", File.ReadAllText(ini));

            INIFileHelper.DeleteKey("SystemSetup", "AutoCopy", ini);
            Assert.Equal(string.Empty, INIFileHelper.GetStringKeyValue("SystemSetup", "AutoCopy", ini));
            INIFileHelper.DeleteSection("SystemSetup", ini);
            Assert.Equal(string.Empty, INIFileHelper.GetStringKeyValue("SystemSetup", "CurrentLocalResourceSavePath", ini));
        }

        [Fact]
        public void ExceptionOnTheUIThreadIsLogged()
        {
            Application.ThreadException += ApplicationThreadException.Application_ThreadException;
            try
            {
                Form form = new Form();
                form.Load += delegate
                {
                    form.BeginInvoke(new MethodInvoker(form.Close));
                    throw new InvalidOperationException("thrown on the UI thread");
                };
                Application.Run(form);
            }
            finally
            {
                Application.ThreadException -= ApplicationThreadException.Application_ThreadException;
            }

            string log = Path.Combine(LMSysEnvironment.LocalEnvironmentDirectory, "Logs", "LM.log");
            Assert.Contains("ExceptionOnTheUIThreadIsLogged", File.ReadAllText(log));
        }
    }
}

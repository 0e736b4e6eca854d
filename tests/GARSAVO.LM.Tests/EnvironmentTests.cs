using System;
using System.IO;
using System.Windows.Forms;
using CustomException;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;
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
            TestEnvironment.LoadModels();

            Assert.Equal("H6", ModelManager.Models_[1].Alias);
            Assert.Equal("点读机", ModelManager.Models["T2000"].Produce.Alias);
            Assert.Equal(48, ModelManager.Models["H3(1.0)"].ID);
            Assert.Contains("H6TFCARD", ModelManager.Models["H6"].InnerVolumeLabels);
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

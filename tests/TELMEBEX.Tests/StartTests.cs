using System.IO;
using System.Windows.Forms;
using Com.TELMEBEX;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.Forms.SysParam;
using Xunit;

namespace TELMEBEX.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Program.Init runs the startup path first. The checks then read the shipped config.xml
        /// under PubShare.AppPath, and the using block disposes the module form after it is shown.
        /// </summary>
        [Fact]
        public void StartReadsShippedConfigAndOpensModuleList()
        {
            Program.Init();
            Assert.True(File.Exists(Path.Combine(PubShare.AppPath, "config.xml")));
            // The shipped config names KHData.dat as the data file.
            Assert.Equal("KHData.dat", PubShare.GetDataFileName());
            using (FormModel form = new FormModel())
            {
                form.Show();
                Assert.Equal("模块管理", form.Text);
            }
        }
    }
}

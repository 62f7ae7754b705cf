using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalteVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensAsDemoWithProductTitle()
        {
            using (CyvaVexUIForm form = new CyvaVexUIForm())
            {
                Main_UI main = form.Controls[0].Controls.OfType<Main_UI>().Single();
                Assert.Equal("CyvaVex EML To PST Wizard v1.0 ( Demo Version )", form.Text);
                form.Show();
                Assert.True(Reflect.Get<ToolStripMenuItem>(main, "buymenuitem").Available);
                Assert.False(Reflect.Get<ToolStripMenuItem>(main, "checkPrerequisiteToolStripMenuItem").Available);
                Assert.Equal(RalteVik.Models.Readers.EML, main.Reader);
            }
        }
    }
}

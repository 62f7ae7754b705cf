/*
 * Checks the main window as the shipped settings open it: its title, demo menu state and reader.
 * Also checks that Help Contents starts the browser with the help address, observed through the
 * log file named by IEXPLORE_LOG.
 */
using System;
using System.IO;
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
                // Main_UI sits among the children of the form's first control.
                Main_UI main = form.Controls[0].Controls.OfType<Main_UI>().Single();
                Assert.Equal("CyvaVex EML To PST Wizard v1.0 ( Demo Version )", form.Text);
                form.Show();
                Assert.True(Reflect.Get<ToolStripMenuItem>(main, "buymenuitem").Available);
                Assert.False(Reflect.Get<ToolStripMenuItem>(main, "checkPrerequisiteToolStripMenuItem").Available);
                Assert.Equal(RalteVik.Models.Readers.EML, main.Reader);
            }
        }

        [Fact]
        public void HelpContentsOpensTheHelpAddressInTheBrowser()
        {
            string log = Path.Combine(Path.GetTempPath(), "iexplore-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            using (Ui.Program program = Ui.Start())
            {
                program.Field<ToolStripMenuItem>("helpContentToolStripMenuItem").PerformClick();
                // Waits up to ten seconds, pumping messages, for a log ending in a newline, so a
                // partly written log is not read.
                Assert.True(Ui.Pump(() => File.Exists(log) && File.ReadAllText(log).EndsWith("\n"), 10000), "the browser was not started");
                Assert.Equal("http://www.vendor.example/help/eml-to-pst\n", File.ReadAllText(log));
            }
        }
    }
}

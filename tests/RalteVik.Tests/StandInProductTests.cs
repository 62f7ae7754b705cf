/*
 * Runs the OST, DBX and DXL products through a PST export from a tiny source file. It checks the
 * folder line in the output and the counts at the end of the single result row. The NSF test
 * starts the program twice, once with a folder lacking notes.ini and once with a folder holding
 * it. Each time it checks the prerequisite menu, any message, and the LotusNotesPath and
 * KICKSTARTRESULT settings saved at start.
 */
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RalteVik.Tests
{
    public class StandInProductTests
    {
        [Theory]
        [InlineData("OST To PST Wizard", "OST", "\\box", "0|0|0|0|0|0|0")]
        [InlineData("DBX To PST Wizard", "DBX", "\\box", "0|0|0")]
        [InlineData("DXL To PST Wizard", "DXL", "\\in", "0|0")]
        public void SourceFileIsConvertedThroughItsProductPath(string p_product, string p_format, string p_folder, string p_counts)
        {
            string dir = Ui.TempDir();
            // The extension is the format name in lower case, matching the ScanFileExt set below.
            string source = Path.Combine(dir, "in", "box." + p_format.ToLower());
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            File.WriteAllBytes(source, new byte[] { 1, 2, 3 });
            using (Ui.Program program = Ui.Start("Product", p_product, "ReaderName", p_format + " Reader", "ScanFileExt", "*." + p_format.ToLower()))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                ExportProgress process = Export.ToPst(program, answerer, new[] { source }, Path.Combine(dir, "out.pst"), true);

                // The expected folder line differs per product: \box for OST and DBX, \in for DXL.
                Assert.Contains("FOLDER\t" + p_folder, File.ReadAllLines(Path.Combine(dir, "out.pst")));
                string row = Assert.Single(Export.Rows(process));
                // Only the end of the row is compared with the counts.
                Assert.EndsWith(p_counts, row);
            }
        }

        [Fact]
        public void NsfStartChecksLotusNotesAndForgetsAPathWithoutIt()
        {
            string noNotes = Ui.TempDir();
            string notes = Ui.TempDir();
            File.WriteAllText(Path.Combine(notes, "notes.ini"), "[Notes]");
            foreach (string folder in new[] { noNotes, notes })
            {
                // The Answerer is created before the program so it can answer the Lotus Notes path
                // dialog while the window starts, typing NotesFolder into it.
                using (Ui.Answerer answerer = new Ui.Answerer { NotesFolder = folder })
                using (Ui.Program program = Ui.Start("Product", "NSF To PST Wizard", "ReaderName", "NSF Reader", "ScanFileExt", "*.nsf"))
                {
                    // Opened after the start so it reads what the start saved.
                    Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                    Assert.True(program.Field<ToolStripMenuItem>("checkPrerequisiteToolStripMenuItem").Available);
                    if (folder == noNotes)
                    {
                        Assert.Equal(new[] { "Lotus Notes APIs not able to register." }, answerer.Messages);
                        Assert.Null(config.AppSettings.Settings["LotusNotesPath"]);
                        // Without notes.ini the start check fails and no path is kept.
                        Assert.Equal("FAIL", config.AppSettings.Settings["KICKSTARTRESULT"].Value);
                    }
                    else
                    {
                        Assert.Empty(answerer.Messages);
                        Assert.Equal(notes, config.AppSettings.Settings["LotusNotesPath"].Value);
                        Assert.Equal("PASS", config.AppSettings.Settings["KICKSTARTRESULT"].Value);
                    }
                }
            }
        }
    }
}

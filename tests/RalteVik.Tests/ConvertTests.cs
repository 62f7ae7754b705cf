/*
 * Runs whole conversions to PST through the export window and inspects the written files, the
 * per-source result rows and the messages the Answerer recorded. Each test builds its input under
 * a fresh temp folder and starts the main window with EML (the default), MSG or MBOX product
 * settings; the using blocks close it and restore the settings. Merged runs write one PST for all
 * sources, while the unmerged MBOX run writes one PST per source file into the chosen folder. Demo
 * limits, unreadable sources, the saved report and the destination checks are covered too.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace RalteVik.Tests
{
    public class ConvertTests
    {
        /// <summary>
        /// Key and value pairs passed straight to Ui.Start; ScanFileExt decides which files a scan
        /// accepts.
        /// </summary>
        private static readonly string[] MboxProduct = { "Product", "MBOX To PST Wizard", "ReaderName", "MBOX Reader", "ScanFileExt", "*.mbox,*.mbx" };
        private static readonly string[] MsgProduct = { "Product", "MSG To PST Wizard", "ReaderName", "MSG Reader", "ScanFileExt", "*.msg" };

        [Fact]
        public void EmlFolderIsMergedIntoOnePstWithItsFolders()
        {
            string dir = Ui.TempDir("mails/first.eml", "mails/sub/second.eml");
            using (Ui.Program program = Ui.Start())
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                // Both mails, from two folder levels, end up in the one out.pst named here.
                ExportProgress process = Export.ToPst(program, answerer, new[] { Path.Combine(dir, "mails") }, Path.Combine(dir, "out.pst"), true);

                string[] lines = File.ReadAllLines(Path.Combine(dir, "out.pst"));
                Assert.Contains("FOLDER\t\\mails", lines);
                // Fields 1 to 3 of each item line are its folder, kind and subject; the mail in
                // mails/sub lands in its own sub folder, not in mails.
                Assert.Equal(new[] { "mails\tMail\tfirst", "sub\tMail\tsecond" }, Export.Items(Path.Combine(dir, "out.pst")).Select(l => string.Join("\t", l.Split('\t').Skip(1).Take(3))));
                // One row for the single folder given; 2 matches the two mails found in it.
                Assert.Equal(new[] { "2|0" }, Export.Rows(process));
                // The demo notice appears even though two items are below the limit.
                Assert.Contains("Demo version will export only 10 items.", answerer.Messages);
            }
        }

        [Fact]
        public void MsgFileIsConvertedWithSenderAndDate()
        {
            string dir = Ui.TempDir();
            // The subject and sender given here reappear as fields 3 and 4 of the exported item.
            string msg = Export.Msg(Path.Combine(dir, "in/report.msg"), "Quarterly report", "carol@example.com");
            using (Ui.Program program = Ui.Start(MsgProduct))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                Export.ToPst(program, answerer, new[] { msg }, Path.Combine(dir, "msg.pst"), true);

                string[] item = Export.Items(Path.Combine(dir, "msg.pst")).Single().Split('\t');
                Assert.Equal(new[] { "Mail", "Quarterly report", "carol@example.com" }, item.Skip(2).Take(3));
                // Field 5 holds the item's date; only its leading date part is compared.
                Assert.StartsWith("2026-12-01", item[5]);
            }
        }

        [Fact]
        public void UnreadableFileIsPassedOverAndTheOthersAreConverted()
        {
            string dir = Ui.TempDir();
            string broken = Path.Combine(dir, "in/broken.msg");
            string invite = Export.Msg(Path.Combine(dir, "in/invite.msg"), "Invite", "dave@example.com");
            // Plain text under a .msg name; it is first in the source list, so the export has to
            // carry on past it.
            File.WriteAllText(broken, "not a message");
            string report = Export.Msg(Path.Combine(dir, "in/report.msg"), "Report", "carol@example.com");
            using (Ui.Program program = Ui.Start(MsgProduct))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                Export.ThroughDialogs(program, answerer, new[] { broken, invite, report }, Path.Combine(dir, "msg.pst"));

                // Only the two readable messages are exported, in source order.
                Assert.Equal(new[] { "Invite", "Report" }, Export.Items(Path.Combine(dir, "msg.pst")).Select(l => l.Split('\t')[3]));
            }
        }

        [Fact]
        public void EachMboxFileGetsItsOwnPstAndRow()
        {
            string dir = Ui.TempDir();
            string one = Export.Mbox(Path.Combine(dir, "in/one.mbox"), "a1", "a2");
            string two = Export.Mbox(Path.Combine(dir, "in/two.mbox"), "b1");
            Directory.CreateDirectory(Path.Combine(dir, "out"));
            // A file already in the output folder shows that the export leaves existing content
            // alone.
            File.WriteAllText(Path.Combine(dir, "out/test.txt"), "kept");
            using (Ui.Program program = Ui.Start(MboxProduct))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                ExportProgress process = Export.ThroughDialogs(program, answerer, new[] { one, two }, Path.Combine(dir, "out"));

                // Without merging, each PST is named after its source file with .pst appended.
                Assert.Equal(new[] { "a1", "a2" }, Export.Items(Path.Combine(dir, "out/one.mbox.pst")).Select(l => l.Split('\t')[3]));
                Assert.Equal(new[] { "b1" }, Export.Items(Path.Combine(dir, "out/two.mbox.pst")).Select(l => l.Split('\t')[3]));
                Assert.False(File.Exists(Path.Combine(dir, "out.pst")));
                // Each row starts with the source path, followed by its item count: 2 for one.mbox
                // and 1 for two.mbox.
                Assert.Equal(new[] { one + "|2|0|0", two + "|1|0|0" }, Export.Rows(process));
                Assert.Contains("Demo version will export 10 items per folder.", answerer.Messages);
                Assert.Equal("kept", File.ReadAllText(Path.Combine(dir, "out/test.txt")));
            }
        }

        [Fact]
        public void DemoStopsAfterTenItems()
        {
            // Twelve mails named m01 to m12, two more than the demo limit.
            string dir = Ui.TempDir(Enumerable.Range(1, 12).Select(i => "mails/m" + i.ToString("00") + ".eml").ToArray());
            using (Ui.Program program = Ui.Start())
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                Export.ToPst(program, answerer, new[] { Path.Combine(dir, "mails") }, Path.Combine(dir, "demo.pst"), true);

                // Exactly ten of the twelve items reach the PST.
                Assert.Equal(10, Export.Items(Path.Combine(dir, "demo.pst")).Length);
            }
        }
    
        [Fact]
        public void SaveReportWritesEachRowWithItsStatus()
        {
            string dir = Ui.TempDir();
            string one = Export.Mbox(Path.Combine(dir, "in/one.mbox"), "a1", "a2");
            using (Ui.Program program = Ui.Start(MboxProduct))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                ExportProgress process = Export.ToPst(program, answerer, new[] { one }, Path.Combine(dir, "one.pst"), true);
                // Set before the click so the Answerer types this name into the save dialog and
                // then clears it.
                answerer.SaveAs = Path.Combine(dir, "Report.csv");
                Reflect.Call(process, "savereportbtn_Click", process, System.EventArgs.Empty);

                // A header, then one line per row: source path, 2 successes, 0 failures, 0 KB,
                // Completed, and a trailing comma.
                Assert.Equal(new[] { "Source File Name, Success Count, Fail Count, Size (KB), Status", one + ",2,0,0,Completed," }, File.ReadAllLines(Path.Combine(dir, "Report.csv")));
            }
        }

        [Fact]
        public void DestinationIsCheckedBeforeTheExportStarts()
        {
            string dir = Ui.TempDir();
            using (Ui.Program program = Ui.Start(MboxProduct))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                // Builds a fresh destination form, fills the PST panel and runs the OK handler;
                // the form is returned after Dispose only so its PASS and panel fields can be
                // read.
                System.Func<string, bool, DestinationForm> ok = (path, merge) =>
                {
                    DestinationForm form = new DestinationForm(Reflect.Get<Logger.ExceptionLogger>(program.Main, "m_LogObj"), Models.Writers.PST, program.Main.Reader);
                    form.objDestinationForm_PSTWriter.merge_chckbox.Visible = true;
                    form.objDestinationForm_PSTWriter.merge_chckbox.Checked = merge;
                    form.objDestinationForm_PSTWriter.destination_textbox.Text = path;
                    form.Show();
                    Reflect.Call(form, "btn_ok_Click_1", form, System.EventArgs.Empty);
                    form.Dispose();
                    return form;
                };

                // An empty path, a missing folder and a non-.pst file in merge mode each fail,
                // giving the three messages below in that order.
                Assert.False(ok("", false).PASS);
                Assert.False(ok(Path.Combine(dir, "missing"), false).PASS);
                Assert.False(ok(Path.Combine(dir, "out.txt"), true).PASS);
                Assert.Equal(new[] { "Please select destination path to export.", "Destination directory does not exist.", "Invalid path, please provide path again." }, answerer.Messages);

                DestinationForm merged = ok(Path.Combine(dir, "out.pst"), true);
                Assert.True(merged.PASS && merged.objDestinationForm_PSTWriter.isMerge);
                // Destination_Path is compared after its backslashes are turned into slashes, to
                // match the temp path built with Path.Combine.
                Assert.Equal(Path.Combine(dir, "out.pst"), merged.objDestinationForm_PSTWriter.Destination_Path.Replace('\\', '/'));
                DestinationForm folder = ok(dir, false);
                // Without merging, a folder is accepted as it is and isMerge stays false.
                Assert.True(folder.PASS && !folder.objDestinationForm_PSTWriter.isMerge);
                Assert.Equal(dir, folder.objDestinationForm_PSTWriter.Destination_Path);

                // Browse in merge mode keeps a chosen name without .pst, for OK to check.
                DestinationForm browse = new DestinationForm(Reflect.Get<Logger.ExceptionLogger>(program.Main, "m_LogObj"), Models.Writers.PST, program.Main.Reader);
                // Gives the save dialog the PST writer's filter list.
                browse.filters = Properties.Resources.PSTWriter_Filters;
                browse.objDestinationForm_PSTWriter.merge_chckbox.Checked = true;
                answerer.SaveAs = Path.Combine(dir, "out.txt");
                Reflect.Call(browse.objDestinationForm_PSTWriter, "browse_btn_Click", browse, System.EventArgs.Empty);
                Assert.StartsWith(Path.Combine(dir, "out.txt"), browse.objDestinationForm_PSTWriter.destination_textbox.Text);
            }
        }
    }
}

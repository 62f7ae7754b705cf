/*
 * Checks how sources get into the main window's list: by drag and drop, by adding a folder, and by
 * the extension filter read from ScanFileExt. Drop wraps paths in a FileDrop data object at a
 * point given in the target's client coordinates. The drop handler and the scan methods are
 * reached by reflection. WaitForScan holds each test until the scan dialog closes and the file
 * count is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RalteVik.Tests
{
    public class LoadingTests
    {
        private static DragEventArgs Drop(Control p_target, Point p_client, params string[] p_paths)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, p_paths);
            // DragEventArgs carries screen coordinates, so the client point is converted before
            // the handler sees it.
            Point screen = p_target.PointToScreen(p_client);
            return new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Move);
        }

        [Fact]
        public void DroppedFilesAndFolderAreListedOnceAndCountedAsMails()
        {
            string dir = Ui.TempDir("a.eml", "folder/b.eml", "folder/sub/c.eml", "folder/notes.txt");
            File.WriteAllText(Path.Combine(dir, "other.txt"), "x");
            using (Ui.Program program = Ui.Start())
            {
                string a = Path.Combine(dir, "a.eml"), folder = Path.Combine(dir, "folder");
                // A drop at (5, 5) on the window adds nothing, while the later drops at (400, 330)
                // are taken.
                Reflect.Call(program.Main, "Main_UI_DragDrop", program.Main, Drop(program.Main, new Point(5, 5), a));
                // Lets queued work from the drop run before the list is checked.
                Application.DoEvents();
                Assert.Empty(program.Field<List<string>>("m_list_of_files"));

                // other.txt has no accepted extension and is left out; the folder is listed as a
                // single entry.
                Reflect.Call(program.Main, "Main_UI_DragDrop", program.Main, Drop(program.Main, new Point(400, 330), a, Path.Combine(dir, "other.txt"), folder));
                program.WaitForScan();
                // Dropping a.eml a second time must not add it again.
                Reflect.Call(program.Main, "Main_UI_DragDrop", program.Main, Drop(program.Main, new Point(400, 330), a));
                program.WaitForScan();

                Assert.Equal(new[] { a, folder }, program.Field<List<string>>("m_list_of_files"));
                // Three mails: a.eml plus b.eml and c.eml found below the folder; notes.txt is
                // skipped.
                Assert.Equal(3, program.Field<List<string>>("m_email_files").Count);
                Assert.Equal("Total File(s) : 3", program.Field<Label>("count_status_label").Text);
            }
        }

        [Fact]
        public void AddedFolderListsEveryMatchingFileBelowIt()
        {
            string dir = Ui.TempDir("one.mbox", "sub/two.mbx", "sub/deeper/three.mbox", "sub/skip.eml");
            using (Ui.Program program = Ui.Start("Product", "MBOX To PST Wizard", "ReaderName", "MBOX Reader", "ScanFileExt", "*.mbox,*.mbx"))
            {
                Reflect.Call(program.Main, "LoadingFilesDetails", new object[] { new[] { dir } });
                program.WaitForScan();

                List<string> listed = program.Field<List<string>>("m_list_of_files");
                // Sorted so the assertion does not depend on the order in which nested files are
                // scanned.
                listed.Sort();
                // .mbx files count too, and skip.eml is left out, because these settings list only
                // .mbox and .mbx.
                Assert.Equal(new[] { Path.Combine(dir, "one.mbox"), Path.Combine(dir, "sub/deeper/three.mbox"), Path.Combine(dir, "sub/two.mbx") }, listed);
                Assert.Equal("Total File(s) : 3", program.Field<Label>("count_status_label").Text);
            }
        }

        [Fact]
        public void OnlyConfiguredExtensionsAreAcceptedWhateverTheirCase()
        {
            using (Ui.Program program = Ui.Start())
            {
                ArrayList extensions = (ArrayList)Reflect.Call(program.Main, "ReadAllExtensionFromConfig", "*.eml,*.emlx,*");
                // The lone "*" is not returned, and the other entries come back without their
                // leading asterisk.
                Assert.Equal(new object[] { ".eml", ".emlx" }, extensions.ToArray());
                // Matching ignores case and looks only at the last extension, so .eml.txt fails,
                // as does a name with no extension.
                Assert.True((bool)Reflect.Call(program.Main, "CheckForFileExtensionAccordingtoReader", program.Main.Reader, "/x/Mail.EML"));
                Assert.False((bool)Reflect.Call(program.Main, "CheckForFileExtensionAccordingtoReader", program.Main.Reader, "/x/mail.eml.txt"));
                Assert.False((bool)Reflect.Call(program.Main, "CheckForFileExtensionAccordingtoReader", program.Main.Reader, "/x/mail"));
            }
            // For MBOX a lone "*" accepts files without an extension.
            using (Ui.Program program = Ui.Start("Product", "MBOX To PST Wizard", "ReaderName", "MBOX Reader", "ScanFileExt", "*.mbox,*"))
                Assert.True((bool)Reflect.Call(program.Main, "CheckForFileExtensionAccordingtoReader", program.Main.Reader, "/x/Inbox"));
        }
    }
}

/*
 * Helpers that drive a conversion in the running program through reflection and read back what it
 * produced. ToPst builds the progress window directly from the main form's private list, reader,
 * writer and logger. ThroughDialogs instead clicks Convert and answers the dialogs as they appear.
 * Both scan the given files first and wait for that scan to end. Run executes the export on a
 * worker thread while the UI thread keeps pumping. Rows and Items read results from the grid and
 * the written file, and Mbox and Msg create input files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Logger;
using OpenMcdf;
using RalteVik.Models;

namespace RalteVik.Tests
{
    /// <summary>
    /// Runs a conversion as Main_UI does: the files scanned by Main_UI, then, as after the
    /// destination dialog, ExportProgress created with the program's list, reader, writer and
    /// logger, shown, and StartExporting on a worker thread.
    /// </summary>
    internal static class Export
    {
        /// <summary>
        /// Scans the files, creates the progress window for the destination and merge choices, runs
        /// it to the end and returns it for inspection.
        /// </summary>
        internal static ExportProgress ToPst(Ui.Program p_program, Ui.Answerer p_answerer, IList<string> p_files, string p_destination, bool p_merge, bool p_singleTon = false)
        {
            Reflect.Call(p_program.Main, "LoadingFilesDetails", new object[] { p_files.ToArray() });
            p_program.WaitForScan();
            ExportProgress process = new ExportProgress(p_program.Field<List<string>>("m_list_of_files"), Reflect.Get<ExceptionLogger>(p_program.Main, "m_LogObj"),
                new object[] { p_program.Main.Reader, Reflect.Get<Writers>(p_program.Main, "Writer") }, p_destination, p_merge, p_singleTon);
            // For the single-tier report only, the window is given the count of scanned email
            // files as its total before the run starts.
            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                process.TotalFilesCount = p_program.Field<List<string>>("m_email_files").Count;
            Run(process);
            return process;
        }

        /// <summary>
        /// Converts as a user does: the files scanned, Convert clicked, the destination typed into
        /// the dialog Main_UI shows and OK clicked while it is up, and the progress window closed
        /// once the run is over. Returns that window.
        /// </summary>
        internal static ExportProgress ThroughDialogs(Ui.Program p_program, Ui.Answerer p_answerer, IList<string> p_files, string p_destination)
        {
            Reflect.Call(p_program.Main, "LoadingFilesDetails", new object[] { p_files.ToArray() });
            p_program.WaitForScan();
            List<string> listed = p_program.Field<List<string>>("m_list_of_files");
            ExportProgress process = null;
            // Called for each form the program shows; it fills the destination dialog's path and
            // clicks OK. It closes the progress window only when the form is that window and the
            // program's file list is empty; otherwise it returns false.
            p_answerer.OnForm = form =>
            {
                DestinationForm destination = form as DestinationForm;
                if (destination != null)
                {
                    destination.objDestinationForm_PSTWriter.destination_textbox.Text = p_destination;
                    destination.btn_ok.PerformClick();
                }
                process = p_program.Field<ExportProgress>("process");
                if (form != process || listed.Count > 0)
                    return false;
                // Close is posted to the window's message loop rather than run inside the
                // callback.
                process.BeginInvoke((Action)process.Close);
                return true;
            };
            Reflect.Call(p_program.Main, "Convert_Box_Click", null, EventArgs.Empty);
            // The callback assigns process, so this is null if the progress window was never
            // shown.
            return process;
        }

        internal static void Run(ExportProgress p_process)
        {
            p_process.Show();
            // The export runs off the UI thread so the thread below can keep pumping messages for
            // the window.
            Thread worker = new Thread(() => p_process.StartExporting());
            worker.Start();
            // The assertion fails when Pump returns false before the worker has ended.
            Xunit.Assert.True(Ui.Pump(() => !worker.IsAlive), "export timed out");
            // A condition that never holds keeps the pump running for the full 300, so work the
            // worker posted to the window is processed before results are read.
            Ui.Pump(() => false, 300);
        }

        /// <summary>
        /// The grid's rows, without the hidden Guid column and the status image.
        /// </summary>
        internal static List<string> Rows(ExportProgress p_process)
        {
            // The first and last cells are dropped; a row of five cells yields cells 1 to 3 joined
            // by "|".
            return p_process.Current_status_grid_1.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Skip(1).Take(r.Cells.Count - 2).Select(c => Convert.ToString(c.Value)))).ToList();
        }

        internal static string[] Items(string p_pst)
        {
            // Only the ITEM lines the writer records for added items are returned; the header and
            // FOLDER lines are skipped.
            return File.ReadAllLines(p_pst).Where(l => l.StartsWith("ITEM")).ToArray();
        }

        internal static string Mbox(string p_path, params string[] p_subjects)
        {
            StringBuilder mbox = new StringBuilder();
            foreach (string subject in p_subjects)
                mbox.Append("From alice@example.com Mon Dec  7 10:00:00 2026\n").Append(Ui.Mail(subject).Replace("\r\n", "\n")).Append("\n");
            Directory.CreateDirectory(Path.GetDirectoryName(p_path));
            File.WriteAllText(p_path, mbox.ToString());
            return p_path;
        }

        /// <summary>
        /// Writes a small Outlook MSG file (compound file with the subject, sender, body and
        /// dates).
        /// </summary>
        internal static string Msg(string p_path, string p_subject, string p_sender)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(p_path));
            using (RootStorage root = RootStorage.Create(p_path))
            {
                // Each property becomes a stream named after its tag; the 001F suffix marks a
                // Unicode string, hence the UTF-16 bytes.
                foreach (KeyValuePair<string, string> property in new Dictionary<string, string> { { "001A001F", "IPM.Note" }, { "0037001F", p_subject }, { "0C1F001F", p_sender }, { "1000001F", "Body of " + p_subject } })
                {
                    using (CfbStream stream = root.CreateStream("__substg1.0_" + property.Key))
                    {
                        byte[] bytes = Encoding.Unicode.GetBytes(property.Value);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                using (CfbStream stream = root.CreateStream("__properties_version1.0"))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // The top-level properties stream starts with a 32-byte header, followed by
                    // entries of tag, flags and an 8-byte value; type 0040 holds a FILETIME.
                    writer.Write(new byte[32]);
                    writer.Write(0x00390040u); writer.Write(6u); writer.Write(new DateTime(2026, 12, 1, 9, 0, 0, DateTimeKind.Utc).ToFileTimeUtc());
                    writer.Write(0x0E060040u); writer.Write(6u); writer.Write(new DateTime(2026, 12, 1, 9, 5, 0, DateTimeKind.Utc).ToFileTimeUtc());
                }
                // The named-property storage is created, but nothing is written into it.
                root.CreateStorage("__nameid_version1.0");
            }
            return p_path;
        }
    }
}

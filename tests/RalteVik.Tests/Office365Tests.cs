/*
 * Exercises upload to an Office 365 mailbox through the EWS writer, whose service side is the
 * folder named by EWS_STANDIN_DIR. Service writes the account list and points that variable at it.
 * Login fills the User Credentials panel and runs its OK handler, which sets
 * Common.Login_Button_Click on success. Upload then scans the sources and runs an ExportProgress
 * with the same credentials and optional date range. Uploaded items appear as *.item.txt files in
 * the account's folder tree, which Subjects reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Logger;
using RalteVik.Models;
using Xunit;

namespace RalteVik.Tests
{
    public class Office365Tests
    {
        private const string User = "megan@contoso.example";
        private const string Password = "Secret-1";
        private const string Colleague = "alex-wilber_it+o365@contoso.example";
        /// <summary>
        /// Settings pairs for Ui.Start: EML sources with the Office 365 writer.
        /// </summary>
        private static readonly string[] EmlToOffice365 = { "Product", "EML To Office 365 Wizard", "WriterName", "Office365 EWS Writer" };

        /// <summary>
        /// A stand-in service folder holding one account, as EWS_STANDIN_DIR names it.
        /// </summary>
        private static string Service()
        {
            string dir = Ui.TempDir();
            // One account per line, as address|password|display name; both accounts share one
            // password.
            File.WriteAllText(Path.Combine(dir, "accounts.txt"), User + "|" + Password + "|Megan Bowen\n" + Colleague + "|" + Password + "|Alex Wilber\n");
            Environment.SetEnvironmentVariable("EWS_STANDIN_DIR", dir);
            // The folder that the first account's mailbox is written to.
            return Path.Combine(dir, User);
        }

        /// <summary>
        /// The User Credentials dialog as Main_UI sets it up, filled in and its Login clicked.
        /// </summary>
        private static DestinationForm Login(Ui.Program p_program, string p_user, string p_password, DateTime? p_from = null, DateTime? p_to = null)
        {
            DestinationForm form = new DestinationForm(Reflect.Get<ExceptionLogger>(p_program.Main, "m_LogObj"), Writers.Office365EWSWriter, p_program.Main.Reader);
            DestinationForm_Office365WSWriter panel = form.objDestinationForm_Office365WSWriter;
            if (p_user != null)
            {
                panel.txt_userName.Text = p_user;
                // The color is set along with the text; a refused login is expected to turn it
                // gray again.
                panel.txt_userName.ForeColor = Color.Black;
            }
            panel.txt_password.Text = p_password;
            if (p_from.HasValue)
            {
                panel.CB_DateFilter.Checked = true;
                panel.dateTimePicker_From.Value = p_from.Value;
                panel.dateTimePicker_To.Value = p_to.Value;
            }
            // Cleared first so that the flag after the click reflects this login alone.
            Common.Login_Button_Click = false;
            Reflect.Call(form, "btn_ok_Click_1", form, EventArgs.Empty);
            return form;
        }

        private static ExportProgress Upload(Ui.Program p_program, DestinationForm p_form, params string[] p_files)
        {
            // Scans the sources first; the export reads the file list and mail count that the scan
            // fills.
            Reflect.Call(p_program.Main, "LoadingFilesDetails", new object[] { p_files });
            p_program.WaitForScan();
            DestinationForm_Office365WSWriter panel = p_form.objDestinationForm_Office365WSWriter;
            // The order matters: user, password, then From and To, each null when the date filter
            // is off.
            ArrayList credentials = new ArrayList { panel.txt_userName.Text, panel.txt_password.Text };
            credentials.Add(panel.CB_DateFilter.Checked ? (object)panel.dateTimePicker_From.Value : null);
            credentials.Add(panel.CB_DateFilter.Checked ? (object)panel.dateTimePicker_To.Value : null);
            ExportProgress process = new ExportProgress(p_program.Field<List<string>>("m_list_of_files"), Reflect.Get<ExceptionLogger>(p_program.Main, "m_LogObj"),
                new object[] { p_program.Main.Reader, Writers.Office365EWSWriter }, credentials, p_form, p_form.isSingleTon);
            // Taken from the number of mail files the scan found.
            process.TotalFilesCount = p_program.Field<List<string>>("m_email_files").Count;
            Export.Run(process);
            return process;
        }

        private static string[] Subjects(string p_folder)
        {
            // Substring(9) cuts off the nine characters of "Subject: "; sorting makes the result
            // independent of file order.
            return Directory.GetFiles(p_folder, "*.item.txt").SelectMany(File.ReadAllLines).Where(l => l.StartsWith("Subject: ")).Select(l => l.Substring(9)).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void MailsAreUploadedIntoTheirFolderOfTheMailbox()
        {
            string mailbox = Service();
            string dir = Ui.TempDir("mails/first.eml", "mails/second.eml");
            using (Ui.Program program = Ui.Start(EmlToOffice365))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                DestinationForm form = Login(program, User, Password);
                Assert.True(Common.Login_Button_Click);

                ExportProgress process = Upload(program, form, Path.Combine(dir, "mails"));

                // The source folder name mails is kept under Top of Information Store.
                Assert.Equal(new[] { "first", "second" }, Subjects(Path.Combine(mailbox, "Top of Information Store", "mails")));
                Assert.Equal(new[] { "2|0" }, Export.Rows(process));
            }
        }

        [Fact]
        public void SignInIsRefusedWithItsReason()
        {
            Service();
            using (Ui.Program program = Ui.Start(EmlToOffice365))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                // Six logins give five messages, because the third, with an address holding a
                // hyphen, underscore and plus, succeeds without one.
                Login(program, null, "");
                Login(program, "not-an-address", Password);
                Login(program, Colleague, Password);
                Assert.True(Common.Login_Button_Click);
                DestinationForm refused = Login(program, User, "wrong");
                // From today to yesterday is a reversed range; the next attempt ends tomorrow,
                // after the current date.
                Login(program, User, Password, DateTime.Today, DateTime.Today.AddDays(-1));
                Login(program, User, Password, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));

                Assert.Equal(new[] { "Please enter username and password.", "Please enter valid email address.", "User authentication failed.",
                    "From date is greater than To date.", "To date is greater than current date." }, answerer.Messages);
                // After the wrong password, the user name box is gray again.
                Assert.Equal(Color.Gray, refused.objDestinationForm_Office365WSWriter.txt_userName.ForeColor);
                // False because the last login attempt was refused.
                Assert.False(Common.Login_Button_Click);
            }
        }

        [Fact]
        public void MailsOutsideTheDateFilterAreCountedAsFailed()
        {
            string mailbox = Service();
            string dir = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "mails"));
            // Two mails, one dated before the filter range and one inside it.
            File.WriteAllText(Path.Combine(dir, "mails/old.eml"), Ui.Mail("old", "Mon, 1 Jun 2026 10:00:00 +0000"));
            File.WriteAllText(Path.Combine(dir, "mails/new.eml"), Ui.Mail("new", "Mon, 7 Dec 2026 10:00:00 +0000"));
            using (Ui.Program program = Ui.Start(EmlToOffice365))
            using (Ui.Answerer answerer = new Ui.Answerer())
            {
                DestinationForm form = Login(program, User, Password, new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
                ExportProgress process = Upload(program, form, Path.Combine(dir, "mails"));

                Assert.Equal(new[] { "new" }, Subjects(Path.Combine(mailbox, "Top of Information Store", "mails")));
                // The mail outside the range is counted once in fm_counter.
                Assert.Equal(1, Reflect.Get<int>(process, "fm_counter"));
            }
        }
    }
}

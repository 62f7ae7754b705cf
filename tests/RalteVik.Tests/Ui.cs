/*
 * Helpers that run the real main window inside the test process and act as its user. Program
 * writes the requested appSettings into this exe's config and opens the window; on Dispose it
 * closes the window and puts the old values back. Answerer polls the open forms on a UI timer,
 * handling message boxes, confirmations, the Lotus Notes path dialog, save dialogs and one custom
 * form. It acts only while something pumps messages, as Pump, WaitForScan or a modal dialog does.
 * TempDir and Mail make throwaway mail files to feed the program.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RalteVik.Tests
{
    /// <summary>
    /// Drives the program as it runs: its own config (this exe's, a copy of the program's App.config)
    /// and its message loop.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the message loop until the condition holds; false on time-out.
        /// </summary>
        internal static bool Pump(Func<bool> p_until, int p_timeoutMs = 60000)
        {
            // The condition is checked before each pump, so one that already holds returns at
            // once, and the deadline is checked only between pumps.
            DateTime end = DateTime.Now.AddMilliseconds(p_timeoutMs);
            while (!p_until())
            {
                if (DateTime.Now > end)
                    return false;
                // DoEvents lets the Answerer's timer and the program's handlers run on this
                // thread.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Opens the program's main window with the given appSettings in force; Dispose closes it
        /// and puts the settings back.
        /// </summary>
        internal static Program Start(params string[] p_keyValues)
        {
            return new Program(p_keyValues);
        }

        internal static string TempDir(params string[] p_files)
        {
            // A fresh GUID name keeps tests from sharing folders.
            string dir = Path.Combine(Path.GetTempPath(), "ralte-test-" + Guid.NewGuid().ToString("N"));
            foreach (string file in p_files)
            {
                string path = Path.Combine(dir, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each file holds a mail whose subject is its name without extension, so
                // mails/sub/second.eml has the subject second.
                File.WriteAllText(path, Mail(Path.GetFileNameWithoutExtension(file)));
            }
            // Created even when no files are given, so the caller always gets an existing folder.
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static string Mail(string p_subject, string p_date = "Mon, 7 Dec 2026 10:00:00 +0000")
        {
            // The Message-ID is new on each call, so two mails with the same subject still differ.
            return "From: Alice <alice@example.com>\r\nTo: Bob <bob@example.com>\r\nSubject: " + p_subject
                + "\r\nDate: " + p_date + "\r\nMessage-ID: <" + Guid.NewGuid().ToString("N") + "@example.com>\r\n"
                + "Content-Type: text/plain\r\n\r\nBody of " + p_subject + "\r\n";
        }

        /// <summary>
        /// Answers the program's own dialogs as a user would while a test runs: OK to each
        /// message (recorded in Messages), the given answer to each question, and a file name
        /// into a save dialog.
        /// </summary>
        internal sealed class Answerer : IDisposable
        {
            internal readonly List<string> Messages = new List<string>();
            /// <summary>
            /// The reply given to every confirmation; Yes unless a test changes it.
            /// </summary>
            internal DialogResult Answer = DialogResult.Yes;
            internal string SaveAs;
            /// <summary>
            /// Empty by default; typed into the Lotus Notes path dialog.
            /// </summary>
            internal string NotesFolder = string.Empty;
            /// <summary>
            /// One-shot hook: called with each visible form the cases before it do not handle, and
            /// dropped once it returns true.
            /// </summary>
            internal Func<Form, bool> OnForm;
            /// <summary>
            /// A Windows Forms timer ticks on the thread that pumps messages, so forms are touched
            /// on their own thread.
            /// </summary>
            private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };

            internal Answerer()
            {
                m_timer.Tick += delegate { AnswerOpenDialogs(); };
                m_timer.Start();
            }

            private void AnswerOpenDialogs()
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // while it is being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    // The message label is looked up among the form's direct children only.
                    Label text = form.Controls.OfType<Label>().FirstOrDefault(l => l.Name == "lbl_Message");
                    // Prompts and confirmations are handled before the hook, so the hook never
                    // receives them.
                    if (form is Prompt_Messages)
                    {
                        Messages.Add(text.Text);
                        form.Close();
                    }
                    else if (form is Confirm_prompt)
                    {
                        Messages.Add(text.Text);
                        // Setting DialogResult closes the modal confirmation with that answer.
                        form.DialogResult = Answer;
                    }
                    else if (OnForm != null && OnForm(form))
                        OnForm = null;
                    else if (form is LotusNotesPath)
                    {
                        ((LotusNotesPath)form).txt_LotusNotesPath.Text = NotesFolder;
                        // OK closes the modal dialog with the folder typed in.
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (SaveAs != null && form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                    {
                        // The editable combo box of the common dialog is its file name field.
                        Control name = All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        name.Text = SaveAs;
                        // Cleared so the name serves one dialog only; a later dialog waits for a
                        // new SaveAs.
                        SaveAs = null;
                        // Whichever of Save or Open the dialog shows is clicked, so open dialogs
                        // are answered the same way.
                        All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    }
                }
            }

            /// <summary>
            /// Depth first: each child is followed by all of its descendants.
            /// </summary>
            private static IEnumerable<Control> All(Control p_parent)
            {
                foreach (Control child in p_parent.Controls)
                {
                    yield return child;
                    foreach (Control grandchild in All(child))
                        yield return grandchild;
                }
            }

            public void Dispose()
            {
                // Stops the polling; dialogs opened afterwards are left unanswered.
                m_timer.Dispose();
            }
        }

        internal sealed class Program : IDisposable
        {
            /// <summary>
            /// The value each key had before the test, null where it was absent, for Dispose to
            /// restore.
            /// </summary>
            private readonly Dictionary<string, string> m_saved = new Dictionary<string, string>();
            internal readonly CyvaVexUIForm Form;
            internal readonly Main_UI Main;

            internal Program(string[] p_keyValues)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                // Arguments come in key and value pairs; a null value removes the key, as
                // Ui.Start("PageLayout", null) does.
                for (int i = 0; i < p_keyValues.Length; i += 2)
                {
                    KeyValueConfigurationElement element = config.AppSettings.Settings[p_keyValues[i]];
                    m_saved[p_keyValues[i]] = element == null ? null : element.Value;
                    Set(config, p_keyValues[i], p_keyValues[i + 1]);
                }
                // The window is created only after the settings are saved, so it starts with them.
                Form = new CyvaVexUIForm();
                Main = Form.Controls[0].Controls.OfType<Main_UI>().Single();
                Form.Show();
            }

            /// <summary>
            /// Sets the key and saves, only when that changes it: Mono empties appSettings when a
            /// save changes nothing.
            /// </summary>
            private static void Set(Configuration p_config, string p_key, string p_value)
            {
                KeyValueConfigurationElement element = p_config.AppSettings.Settings[p_key];
                // Null equals null here too, so removing an absent key saves nothing.
                if ((element == null ? null : element.Value) == p_value)
                    return;
                // Remove then Add replaces the value; with a null value the key simply stays
                // removed.
                p_config.AppSettings.Settings.Remove(p_key);
                if (p_value != null)
                    p_config.AppSettings.Settings.Add(p_key, p_value);
                p_config.Save(ConfigurationSaveMode.Modified);
            }

            internal T Field<T>(string p_name)
            {
                return Reflect.Get<T>(Main, p_name);
            }

            /// <summary>
            /// Waits for a file scan to end: the scan dialog closed and the count shown.
            /// </summary>
            internal void WaitForScan()
            {
                Form scanDialog = Field<Form>("m_update_prompt");
                Label count = Field<Label>("count_status_label");
                // The Convert_Box check is the last sign that the scan has finished; the Pump
                // default allows a minute.
                Assert(Pump(() => !scanDialog.Visible && count.Text.StartsWith("Total File(s)") && Field<Control>("Convert_Box").Enabled));
            }

            private static void Assert(bool p_ok)
            {
                Xunit.Assert.True(p_ok, "timed out");
            }

            public void Dispose()
            {
                // The form closes before the settings are put back, so the restored keys win over
                // anything saved while closing.
                Form.Dispose();
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                foreach (KeyValuePair<string, string> pair in m_saved)
                    Set(config, pair.Key, pair.Value);
            }
        }
    }
}

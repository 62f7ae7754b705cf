// Stand-in for the maker's prerequisite tools for Lotus Notes, a host program this machine lacks.
// It looks for a Notes installation in the folder stored as the LotusNotesPath setting of the
// program's config and reports what it finds; without Notes, every check fails.
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SysFramework.Tools
{
    /// <summary>
    /// What to check, and after SysUtil.CheckPrerequisite, what was found.
    /// </summary>
    public class Requisite
    {
        public bool LotusNotes { get; set; }
        public bool NLSXBE { get; set; }
        public string LotusNotesPath { get; internal set; }
        public bool LotusNotesFound { get; internal set; }
        public bool NLSXBEFound { get; internal set; }
    }

    public static class SysUtil
    {
        /// <summary>
        /// The Notes folder stored in the config of the given program, or "".
        /// </summary>
        public static string LotusNotesPath(string p_exePath)
        {
            try
            {
                KeyValueConfigurationElement element = ConfigurationManager.OpenExeConfiguration(p_exePath).AppSettings.Settings["LotusNotesPath"];
                return element == null ? string.Empty : element.Value;
            }
            catch (ConfigurationErrorsException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Fills the requisite with what the Notes folder holds; true when all asked for is there.
        /// </summary>
        public static bool CheckPrerequisite(Requisite p_requisite, bool p_bCheckAll)
        {
            return CheckPrerequisite(p_requisite, LotusNotesPath(Application.ExecutablePath));
        }

        /// <summary>
        /// The same check for the Notes folder given.
        /// </summary>
        public static bool CheckPrerequisite(Requisite p_requisite, string path)
        {
            p_requisite.LotusNotesPath = path;
            bool folder = !string.IsNullOrEmpty(path) && Directory.Exists(path);
            p_requisite.LotusNotesFound = folder && (File.Exists(Path.Combine(path, "nnotes.dll")) || File.Exists(Path.Combine(path, "notes.ini")));
            p_requisite.NLSXBEFound = folder && File.Exists(Path.Combine(path, "nlsxbe.dll"));
            return (!p_requisite.LotusNotes || p_requisite.LotusNotesFound) && (!p_requisite.NLSXBE || p_requisite.NLSXBEFound);
        }
    }
}

namespace SysFramework.Tools.SysPrerequesite
{
    /// <summary>
    /// Shows each requisite and its result.
    /// </summary>
    public class Prerequesite : Form
    {
        private readonly Requisite m_requisite;
        private readonly ListView m_list = new ListView();

        public Prerequesite(Requisite p_requisite)
        {
            m_requisite = p_requisite;
            Text = "Check Prerequisite";
            ClientSize = new Size(420, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            m_list.View = View.Details;
            m_list.Dock = DockStyle.Fill;
            m_list.Columns.Add("Requisite", 220);
            m_list.Columns.Add("Result", 180);
            Controls.Add(m_list);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_list.Items.Clear();
            m_list.Items.Add(new ListViewItem(new[] { "Lotus Notes folder", string.IsNullOrEmpty(m_requisite.LotusNotesPath) ? "Not set" : m_requisite.LotusNotesPath }));
            if (m_requisite.LotusNotes)
                m_list.Items.Add(new ListViewItem(new[] { "Lotus Notes", m_requisite.LotusNotesFound ? "Found" : "Not found" }));
            if (m_requisite.NLSXBE)
                m_list.Items.Add(new ListViewItem(new[] { "Notes COM (nlsxbe)", m_requisite.NLSXBEFound ? "Found" : "Not found" }));
        }
    }
}

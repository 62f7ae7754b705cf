/*
 * Keeps a one-column grid of file paths, a hidden marquee bar and a count label, and lets another
 * thread drive them. Every public method wraps its work in OnOwnThread, which hands it to the
 * dialog's thread with a blocking Invoke. Because Invoke waits for the delegate to finish, the
 * flags set inside the delegates are final before ShowDataonGrid and ProcessCompleted return them.
 * A failure inside OnOwnThread is only logged, so those methods then return their starting values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Logger;

namespace RalteVik
{
    /// <summary>
    /// The file-scan dialog: lists the files found while Main_UI scans, with a wait bar. Its
    /// grid methods may be called from the scanning thread; they run on the dialog's own thread.
    /// </summary>
    public class Update_prompt : Form
    {
        /// <summary>
        /// Used only by OnOwnThread's catch block, so it must not be null.
        /// </summary>
        private ExceptionLogger m_LogObj;
        private DataGridView grid_Files;
        private ProgressBar prgBar_Wait;
        private Label lbl_Status;

        public Update_prompt(ExceptionLogger p_LogObj)
        {
            m_LogObj = p_LogObj;
            InitializeComponent();
        }

        public void ClearGrid()
        {
            OnOwnThread(delegate { grid_Files.Rows.Clear(); });
        }

        /// <summary>
        /// Lists the file; false when it is listed already.
        /// </summary>
        public bool ShowDataonGrid(string p_strFile)
        {
            bool bAdded = false;
            OnOwnThread(delegate
            {
                // The return below leaves only the delegate, so bAdded stays false. The match is
                // ordinal and case-sensitive, so "C:\a.pst" and "c:\A.pst" are both listed.
                foreach (DataGridViewRow row in grid_Files.Rows)
                {
                    if (string.Equals(row.Cells[0].Value as string, p_strFile))
                        return;
                }
                grid_Files.Rows.Add(p_strFile);
                // Scrolls so that the newest row is in view.
                grid_Files.FirstDisplayedScrollingRowIndex = grid_Files.Rows.Count - 1;
                // After three distinct files the label reads "Loading file(s) : 3".
                lbl_Status.Text = "Loading file(s) : " + grid_Files.Rows.Count;
                bAdded = true;
            });
            return bAdded;
        }

        public void ShowWaitProgressBar(bool p_bShow)
        {
            OnOwnThread(delegate { prgBar_Wait.Visible = p_bShow; });
        }

        /// <summary>
        /// Ends the wait; true when the user has closed the dialog already, so there is nothing
        /// left for the caller to close.
        /// </summary>
        public bool ProcessCompleted()
        {
            // Starts as true, so a failed Invoke reports the dialog as closed.
            bool bClosed = true;
            OnOwnThread(delegate
            {
                prgBar_Wait.Visible = false;
                bClosed = !this.Visible;
            });
            return bClosed;
        }

        private void OnOwnThread(MethodInvoker p_method)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(p_method);
                else
                    p_method();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Update_prompt", "OnOwnThread", ex);
            }
        }

        private void InitializeComponent()
        {
            this.grid_Files = new DataGridView();
            this.prgBar_Wait = new ProgressBar();
            this.lbl_Status = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Files)).BeginInit();
            this.SuspendLayout();
            this.grid_Files.AllowUserToAddRows = false;
            this.grid_Files.AllowUserToDeleteRows = false;
            this.grid_Files.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid_Files.BackgroundColor = Color.White;
            this.grid_Files.Columns.Add("File_Path", "File Path");
            this.grid_Files.Location = new Point(12, 12);
            this.grid_Files.Name = "grid_Files";
            this.grid_Files.ReadOnly = true;
            this.grid_Files.RowHeadersVisible = false;
            this.grid_Files.Size = new Size(460, 220);
            this.prgBar_Wait.Location = new Point(12, 242);
            this.prgBar_Wait.MarqueeAnimationSpeed = 30;
            this.prgBar_Wait.Name = "prgBar_Wait";
            this.prgBar_Wait.Size = new Size(460, 16);
            this.prgBar_Wait.Style = ProgressBarStyle.Marquee;
            this.prgBar_Wait.Visible = false;
            this.lbl_Status.Location = new Point(12, 264);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new Size(460, 18);
            this.lbl_Status.Text = "Loading file(s)...";
            ((System.ComponentModel.ISupportInitialize)(this.grid_Files)).EndInit();
            this.ClientSize = new Size(484, 290);
            this.Controls.Add(this.grid_Files);
            this.Controls.Add(this.prgBar_Wait);
            this.Controls.Add(this.lbl_Status);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Update_prompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Loading File(s)";
            this.ResumeLayout(false);
        }
    }
}

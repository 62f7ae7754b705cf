namespace RalteVik
{
    partial class ExportProgress
    {
        /// <summary>
        /// Set when an upload was skipped because the connection check failed.
        /// </summary>
        internal static bool isInternetMessageFlagFailed = false;
        internal static bool isInternetCalendarFlagFailed = false;

        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Marks the row of the given run as stopped, as the Stop button does.
        /// </summary>
        private void DisplayStopStatus(string p_strDestinationFileName, string p_strGuid)
        {
            foreach (System.Windows.Forms.DataGridViewRow objgridrow in Current_status_grid_1.Rows)
            {
                if (objgridrow.Cells[0].Value != null && objgridrow.Cells[0].Value.ToString() == p_strGuid)
                    objgridrow.Cells[Current_status_grid_1.Columns.Count - 1].Value = RalteVik.Properties.Resources.Stop_process;
            }
            Status_Label.Text = "Exporting stopped: " + p_strDestinationFileName;
        }

        /// <summary>
        /// A Status cell stays empty until the row ends; Mono's image cells can't paint an empty
        /// (DBNull) value, so it is shown as no image.
        /// </summary>
        private void Current_status_grid_1_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == System.DBNull.Value)
            {
                e.Value = null;
                e.FormattingApplied = true;
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_Destination_Path = new System.Windows.Forms.Label();
            this.lbl_Destination_Status = new System.Windows.Forms.Label();
            this.Panel_2 = new System.Windows.Forms.Panel();
            this.Current_status_grid_1 = new System.Windows.Forms.DataGridView();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.prgBarFinalStatus = new System.Windows.Forms.ProgressBar();
            this.percentage_progress = new System.Windows.Forms.Label();
            this.lblCurrectStatus = new System.Windows.Forms.Label();
            this.Status_Label = new System.Windows.Forms.Label();
            this.label_time = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pausebtn = new System.Windows.Forms.Button();
            this.resumebtn = new System.Windows.Forms.Button();
            this.stopbtn = new System.Windows.Forms.Button();
            this.savereportbtn = new System.Windows.Forms.Button();
            this.okbtn = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Current_status_grid_1)).BeginInit();
            this.Panel_2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Destination_Path
            // 
            this.lbl_Destination_Path.AutoSize = true;
            this.lbl_Destination_Path.Location = new System.Drawing.Point(12, 12);
            this.lbl_Destination_Path.Name = "lbl_Destination_Path";
            this.lbl_Destination_Path.Size = new System.Drawing.Size(100, 13);
            this.lbl_Destination_Path.TabIndex = 0;
            // 
            // lbl_Destination_Status
            // 
            this.lbl_Destination_Status.AutoSize = true;
            this.lbl_Destination_Status.Location = new System.Drawing.Point(120, 12);
            this.lbl_Destination_Status.Name = "lbl_Destination_Status";
            this.lbl_Destination_Status.Size = new System.Drawing.Size(100, 13);
            this.lbl_Destination_Status.TabIndex = 1;
            // 
            // Panel_2
            // 
            this.Panel_2.Controls.Add(this.Current_status_grid_1);
            this.Panel_2.Location = new System.Drawing.Point(12, 36);
            this.Panel_2.Name = "Panel_2";
            this.Panel_2.Size = new System.Drawing.Size(660, 250);
            this.Panel_2.TabIndex = 2;
            // 
            // Current_status_grid_1
            // 
            this.Current_status_grid_1.AllowUserToAddRows = false;
            this.Current_status_grid_1.AllowUserToDeleteRows = false;
            this.Current_status_grid_1.BackgroundColor = System.Drawing.Color.White;
            this.Current_status_grid_1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Current_status_grid_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Current_status_grid_1.Name = "Current_status_grid_1";
            this.Current_status_grid_1.ReadOnly = true;
            this.Current_status_grid_1.RowHeadersVisible = false;
            this.Current_status_grid_1.TabIndex = 0;
            this.Current_status_grid_1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Current_status_grid_1_CellFormatting);
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.AutoSize = true;
            this.lblTotalProgress.Location = new System.Drawing.Point(12, 298);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(80, 13);
            this.lblTotalProgress.TabIndex = 3;
            this.lblTotalProgress.Text = "Total Progress :";
            // 
            // prgBarFinalStatus
            // 
            this.prgBarFinalStatus.Location = new System.Drawing.Point(110, 294);
            this.prgBarFinalStatus.Name = "prgBarFinalStatus";
            this.prgBarFinalStatus.Size = new System.Drawing.Size(500, 20);
            this.prgBarFinalStatus.TabIndex = 4;
            // 
            // percentage_progress
            // 
            this.percentage_progress.AutoSize = true;
            this.percentage_progress.Location = new System.Drawing.Point(620, 298);
            this.percentage_progress.Name = "percentage_progress";
            this.percentage_progress.Size = new System.Drawing.Size(30, 13);
            this.percentage_progress.TabIndex = 5;
            this.percentage_progress.Text = "0 %";
            // 
            // lblCurrectStatus
            // 
            this.lblCurrectStatus.AutoSize = true;
            this.lblCurrectStatus.Location = new System.Drawing.Point(12, 326);
            this.lblCurrectStatus.Name = "lblCurrectStatus";
            this.lblCurrectStatus.Size = new System.Drawing.Size(80, 13);
            this.lblCurrectStatus.TabIndex = 6;
            this.lblCurrectStatus.Text = "Status :";
            // 
            // Status_Label
            // 
            this.Status_Label.AutoSize = true;
            this.Status_Label.Location = new System.Drawing.Point(110, 326);
            this.Status_Label.Name = "Status_Label";
            this.Status_Label.Size = new System.Drawing.Size(100, 13);
            this.Status_Label.TabIndex = 7;
            this.Status_Label.Text = "Exporting...";
            // 
            // label_time
            // 
            this.label_time.AutoSize = true;
            this.label_time.Location = new System.Drawing.Point(560, 326);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(80, 13);
            this.label_time.TabIndex = 8;
            this.label_time.Text = "0h:0m:0s:0ms";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 350);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Connected";
            // 
            // pausebtn
            // 
            this.pausebtn.Location = new System.Drawing.Point(272, 376);
            this.pausebtn.Name = "pausebtn";
            this.pausebtn.Size = new System.Drawing.Size(90, 28);
            this.pausebtn.TabIndex = 10;
            this.pausebtn.Text = "Pause";
            this.pausebtn.UseVisualStyleBackColor = true;
            // 
            // resumebtn
            // 
            this.resumebtn.Location = new System.Drawing.Point(272, 376);
            this.resumebtn.Name = "resumebtn";
            this.resumebtn.Size = new System.Drawing.Size(90, 28);
            this.resumebtn.TabIndex = 11;
            this.resumebtn.Text = "Resume";
            this.resumebtn.UseVisualStyleBackColor = true;
            this.resumebtn.Click += new System.EventHandler(this.resumebtn_Click);
            // 
            // stopbtn
            // 
            this.stopbtn.Location = new System.Drawing.Point(372, 376);
            this.stopbtn.Name = "stopbtn";
            this.stopbtn.Size = new System.Drawing.Size(90, 28);
            this.stopbtn.TabIndex = 12;
            this.stopbtn.Text = "Stop";
            this.stopbtn.UseVisualStyleBackColor = true;
            this.stopbtn.Click += new System.EventHandler(this.stopbtn_Click_1);
            // 
            // savereportbtn
            // 
            this.savereportbtn.Location = new System.Drawing.Point(472, 376);
            this.savereportbtn.Name = "savereportbtn";
            this.savereportbtn.Size = new System.Drawing.Size(100, 28);
            this.savereportbtn.TabIndex = 13;
            this.savereportbtn.Text = "Save Report";
            this.savereportbtn.UseVisualStyleBackColor = true;
            this.savereportbtn.Click += new System.EventHandler(this.savereportbtn_Click);
            // 
            // okbtn
            // 
            this.okbtn.Location = new System.Drawing.Point(582, 376);
            this.okbtn.Name = "okbtn";
            this.okbtn.Size = new System.Drawing.Size(90, 28);
            this.okbtn.TabIndex = 14;
            this.okbtn.Text = "OK";
            this.okbtn.UseVisualStyleBackColor = true;
            this.okbtn.Click += new System.EventHandler(this.okbtn_Click);
            // 
            // ExportProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 416);
            this.Controls.Add(this.lbl_Destination_Path);
            this.Controls.Add(this.lbl_Destination_Status);
            this.Controls.Add(this.Panel_2);
            this.Controls.Add(this.lblTotalProgress);
            this.Controls.Add(this.prgBarFinalStatus);
            this.Controls.Add(this.percentage_progress);
            this.Controls.Add(this.lblCurrectStatus);
            this.Controls.Add(this.Status_Label);
            this.Controls.Add(this.label_time);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pausebtn);
            this.Controls.Add(this.resumebtn);
            this.Controls.Add(this.stopbtn);
            this.Controls.Add(this.savereportbtn);
            this.Controls.Add(this.okbtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportProgress";
            this.ShowInTaskbar = false;
            this.Text = "Export Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportProgress_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExportProgress_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.Current_status_grid_1)).EndInit();
            this.Panel_2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

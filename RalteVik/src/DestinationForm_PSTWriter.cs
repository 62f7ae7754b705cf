#region GLOBAL NAMESPACES
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using RalteVik.Models;
#endregion

namespace RalteVik
{
    /// <summary>
    /// Destination options for the PST writer: a target folder, or one .pst file when merging, plus
    /// folder layout and split size.
    /// </summary>
    public class DestinationForm_PSTWriter : UserControl
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
        {
            this.group_box = new System.Windows.Forms.GroupBox();
            this.allDoc_chckbox = new System.Windows.Forms.CheckBox();
            this.btn_AdvSettings = new System.Windows.Forms.Button();
            this.rbtnsinglefolder = new System.Windows.Forms.RadioButton();
            this.rbtnfolderhierarchy = new System.Windows.Forms.RadioButton();
            this.browse_btn = new System.Windows.Forms.Button();
            this.merge_chckbox = new System.Windows.Forms.CheckBox();
            this.destination_textbox = new System.Windows.Forms.TextBox();
            this.label_destinationPath = new System.Windows.Forms.Label();
            this.split_count_setting_panel = new System.Windows.Forms.GroupBox();
            this.Size_type_listbox = new System.Windows.Forms.ComboBox();
            this.default_pst_size_label = new System.Windows.Forms.Label();
            this.split_numeric_size = new System.Windows.Forms.NumericUpDown();
            this.split_pst_checkbox = new System.Windows.Forms.CheckBox();
            this.panel_PSTWriter = new System.Windows.Forms.Panel();
            this.group_box.SuspendLayout();
            this.split_count_setting_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_numeric_size)).BeginInit();
            this.panel_PSTWriter.SuspendLayout();
            this.SuspendLayout();
            // 
            // group_box
            // 
            this.group_box.Controls.Add(this.allDoc_chckbox);
            this.group_box.Controls.Add(this.btn_AdvSettings);
            this.group_box.Controls.Add(this.rbtnsinglefolder);
            this.group_box.Controls.Add(this.rbtnfolderhierarchy);
            this.group_box.Controls.Add(this.browse_btn);
            this.group_box.Controls.Add(this.merge_chckbox);
            this.group_box.Controls.Add(this.destination_textbox);
            this.group_box.Controls.Add(this.label_destinationPath);
            this.group_box.Location = new System.Drawing.Point(5, 8);
            this.group_box.Name = "group_box";
            this.group_box.Size = new System.Drawing.Size(540, 108);
            this.group_box.TabIndex = 6;
            this.group_box.TabStop = false;
            this.group_box.Text = "Settings";
            // 
            // allDoc_chckbox
            // 
            this.allDoc_chckbox.AutoSize = true;
            this.allDoc_chckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allDoc_chckbox.Location = new System.Drawing.Point(227, 63);
            this.allDoc_chckbox.Name = "allDoc_chckbox";
            this.allDoc_chckbox.Size = new System.Drawing.Size(192, 17);
            this.allDoc_chckbox.TabIndex = 9;
            this.allDoc_chckbox.Text = "Include All Documents Folder";
            this.allDoc_chckbox.UseVisualStyleBackColor = true;
            this.allDoc_chckbox.Visible = false;
            // 
            // btn_AdvSettings
            // 
            this.btn_AdvSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AdvSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_AdvSettings.Location = new System.Drawing.Point(438, 63);
            this.btn_AdvSettings.Name = "btn_AdvSettings";
            this.btn_AdvSettings.Size = new System.Drawing.Size(94, 24);
            this.btn_AdvSettings.TabIndex = 8;
            this.btn_AdvSettings.Text = "Adv Settings";
            this.btn_AdvSettings.UseVisualStyleBackColor = true;
            this.btn_AdvSettings.Click += new System.EventHandler(this.btn_AdvSettings_Click);
            // 
            // rbtnsinglefolder
            // 
            this.rbtnsinglefolder.AutoSize = true;
            this.rbtnsinglefolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.rbtnsinglefolder.Location = new System.Drawing.Point(9, 85);
            this.rbtnsinglefolder.Name = "rbtnsinglefolder";
            this.rbtnsinglefolder.Size = new System.Drawing.Size(230, 17);
            this.rbtnsinglefolder.TabIndex = 5;
            this.rbtnsinglefolder.Text = "Import All Messages in Single Folder";
            this.rbtnsinglefolder.UseVisualStyleBackColor = true;
            this.rbtnsinglefolder.Visible = false;
            this.rbtnsinglefolder.CheckedChanged += new System.EventHandler(this.rbtnsinglefolder_CheckedChanged_1);
            // 
            // rbtnfolderhierarchy
            // 
            this.rbtnfolderhierarchy.AutoSize = true;
            this.rbtnfolderhierarchy.Checked = true;
            this.rbtnfolderhierarchy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.rbtnfolderhierarchy.Location = new System.Drawing.Point(9, 62);
            this.rbtnfolderhierarchy.Name = "rbtnfolderhierarchy";
            this.rbtnfolderhierarchy.Size = new System.Drawing.Size(312, 17);
            this.rbtnfolderhierarchy.TabIndex = 4;
            this.rbtnfolderhierarchy.TabStop = true;
            this.rbtnfolderhierarchy.Text = "Import All Messages and Maintain Folder Hierarchy";
            this.rbtnfolderhierarchy.UseVisualStyleBackColor = true;
            this.rbtnfolderhierarchy.Visible = false;
            this.rbtnfolderhierarchy.CheckedChanged += new System.EventHandler(this.rbtnfolderhierarchy_CheckedChanged_1);
            // 
            // browse_btn
            // 
            this.browse_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.browse_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browse_btn.Location = new System.Drawing.Point(449, 22);
            this.browse_btn.Name = "browse_btn";
            this.browse_btn.Size = new System.Drawing.Size(83, 23);
            this.browse_btn.TabIndex = 3;
            this.browse_btn.Text = "Browse";
            this.browse_btn.UseVisualStyleBackColor = true;
            this.browse_btn.Click += new System.EventHandler(this.browse_btn_Click);
            // 
            // merge_chckbox
            // 
            this.merge_chckbox.AutoSize = true;
            this.merge_chckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.merge_chckbox.Location = new System.Drawing.Point(9, 63);
            this.merge_chckbox.Name = "merge_chckbox";
            this.merge_chckbox.Size = new System.Drawing.Size(154, 17);
            this.merge_chckbox.TabIndex = 2;
            this.merge_chckbox.Text = "Create single (.pst) file";
            this.merge_chckbox.UseVisualStyleBackColor = true;
            this.merge_chckbox.Visible = false;
            this.merge_chckbox.CheckedChanged += new System.EventHandler(this.merge_chckbox_CheckedChanged_1);
            this.merge_chckbox.CheckStateChanged += new System.EventHandler(this.merge_chckbox_CheckStateChanged_1);
            // 
            // destination_textbox
            // 
            this.destination_textbox.Location = new System.Drawing.Point(135, 23);
            this.destination_textbox.Name = "destination_textbox";
            this.destination_textbox.Size = new System.Drawing.Size(308, 20);
            this.destination_textbox.TabIndex = 0;
            // 
            // label_destinationPath
            // 
            this.label_destinationPath.AutoSize = true;
            this.label_destinationPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_destinationPath.Location = new System.Drawing.Point(6, 26);
            this.label_destinationPath.Name = "label_destinationPath";
            this.label_destinationPath.Size = new System.Drawing.Size(125, 15);
            this.label_destinationPath.TabIndex = 1;
            this.label_destinationPath.Text = "Destination Path : ";
            // 
            // split_count_setting_panel
            // 
            this.split_count_setting_panel.Controls.Add(this.Size_type_listbox);
            this.split_count_setting_panel.Controls.Add(this.default_pst_size_label);
            this.split_count_setting_panel.Controls.Add(this.split_numeric_size);
            this.split_count_setting_panel.Controls.Add(this.split_pst_checkbox);
            this.split_count_setting_panel.Location = new System.Drawing.Point(5, 135);
            this.split_count_setting_panel.Name = "split_count_setting_panel";
            this.split_count_setting_panel.Size = new System.Drawing.Size(540, 49);
            this.split_count_setting_panel.TabIndex = 8;
            this.split_count_setting_panel.TabStop = false;
            this.split_count_setting_panel.Text = "PST Split Option";
            // 
            // Size_type_listbox
            // 
            this.Size_type_listbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Size_type_listbox.Enabled = false;
            this.Size_type_listbox.FormattingEnabled = true;
            this.Size_type_listbox.Items.AddRange(new object[] {
            "GB",
            "MB"});
            this.Size_type_listbox.Location = new System.Drawing.Point(186, 19);
            this.Size_type_listbox.MaxDropDownItems = 2;
            this.Size_type_listbox.Name = "Size_type_listbox";
            this.Size_type_listbox.Size = new System.Drawing.Size(45, 21);
            this.Size_type_listbox.TabIndex = 4;
            this.Size_type_listbox.SelectedValueChanged += new System.EventHandler(this.Size_type_listbox_SelectedValueChanged_1);
            // 
            // default_pst_size_label
            // 
            this.default_pst_size_label.AutoSize = true;
            this.default_pst_size_label.Location = new System.Drawing.Point(237, 21);
            this.default_pst_size_label.Name = "default_pst_size_label";
            this.default_pst_size_label.Size = new System.Drawing.Size(254, 13);
            this.default_pst_size_label.TabIndex = 3;
            this.default_pst_size_label.Text = "* By default split size would be 50 GB if not selected.";
            // 
            // split_numeric_size
            // 
            this.split_numeric_size.Enabled = false;
            this.split_numeric_size.Location = new System.Drawing.Point(93, 20);
            this.split_numeric_size.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.split_numeric_size.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.split_numeric_size.Name = "split_numeric_size";
            this.split_numeric_size.Size = new System.Drawing.Size(90, 20);
            this.split_numeric_size.TabIndex = 1;
            this.split_numeric_size.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.split_numeric_size.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.split_numeric_size_KeyPress_1);
            this.split_numeric_size.Validated += new System.EventHandler(this.split_numeric_size_Validated_1);
            // 
            // split_pst_checkbox
            // 
            this.split_pst_checkbox.AutoSize = true;
            this.split_pst_checkbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.split_pst_checkbox.Location = new System.Drawing.Point(11, 21);
            this.split_pst_checkbox.Name = "split_pst_checkbox";
            this.split_pst_checkbox.Size = new System.Drawing.Size(83, 17);
            this.split_pst_checkbox.TabIndex = 0;
            this.split_pst_checkbox.Text = "Split PST ";
            this.split_pst_checkbox.UseVisualStyleBackColor = true;
            this.split_pst_checkbox.CheckedChanged += new System.EventHandler(this.split_pst_checkbox_CheckedChanged_1);
            // 
            // panel_PSTWriter
            // 
            this.panel_PSTWriter.Controls.Add(this.group_box);
            this.panel_PSTWriter.Controls.Add(this.split_count_setting_panel);
            this.panel_PSTWriter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_PSTWriter.Location = new System.Drawing.Point(0, 0);
            this.panel_PSTWriter.Name = "panel_PSTWriter";
            this.panel_PSTWriter.Size = new System.Drawing.Size(553, 198);
            this.panel_PSTWriter.TabIndex = 9;
            // 
            // DestinationForm_PSTWriter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel_PSTWriter);
            this.Name = "DestinationForm_PSTWriter";
            this.Size = new System.Drawing.Size(553, 198);
            this.group_box.ResumeLayout(false);
            this.group_box.PerformLayout();
            this.split_count_setting_panel.ResumeLayout(false);
            this.split_count_setting_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_numeric_size)).EndInit();
            this.panel_PSTWriter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        internal bool isMerge = false;
        internal string filter_name = string.Empty;
        internal string filters = string.Empty;
        internal string Destination_Path = string.Empty;

        Prompt_Messages prompt_message = null;
        internal bool PASS = false;

        Logger.ExceptionLogger m_LogObj = null;
        private Writers m_Writer = Writers.UNKNOWN;
        internal bool isSingleTon = false;

        private DestinationForm m_objDestinationForm = null;

        internal System.Windows.Forms.RadioButton rbtnsinglefolder;
        internal System.Windows.Forms.RadioButton rbtnfolderhierarchy;
        internal System.Windows.Forms.CheckBox merge_chckbox;
        public System.Windows.Forms.ComboBox Size_type_listbox;
        public System.Windows.Forms.TextBox destination_textbox;
        public System.Windows.Forms.NumericUpDown split_numeric_size;
        public System.Windows.Forms.CheckBox split_pst_checkbox;
        public System.Windows.Forms.GroupBox split_count_setting_panel;
        public System.Windows.Forms.Label default_pst_size_label;
        public System.Windows.Forms.GroupBox group_box;
        public System.Windows.Forms.Button btn_AdvSettings;
        public System.Windows.Forms.Button browse_btn;
        public System.Windows.Forms.Label label_destinationPath;
        public System.Windows.Forms.Panel panel_PSTWriter;
        internal System.Windows.Forms.CheckBox allDoc_chckbox;
        #region GLOBAL METHODS

        /// <summary>
        /// With no owner form, m_Writer stays UNKNOWN and no logger is assigned.
        /// </summary>
        public DestinationForm_PSTWriter(DestinationForm p_objDestinationForm = null)
        {
            this.InitializeComponent();
            this.m_objDestinationForm = p_objDestinationForm;
            if (p_objDestinationForm != null)
            {
                m_Writer = p_objDestinationForm.m_Writer;
                m_LogObj = p_objDestinationForm.m_LogObj;
            }
        }

        private void browse_btn_Click(object sender, EventArgs e)
        {
            string destination_directory = string.Empty;
            try
            {

                if (merge_chckbox.Checked)
                {
                    isMerge = true;
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    // When merging, the target is a file, so a save dialog is used. There is no
                    // overwrite prompt; an existing file is handled further down by
                    // ExportProgress.GetNewFilePathIfFileAlreadyExists.
                    if (Directory.Exists(@"C:\"))
                        saveFileDialog.InitialDirectory = @"C:\";
                    saveFileDialog.Filter = m_objDestinationForm.filters;
                    saveFileDialog.Title = m_objDestinationForm.filter_name;
                    saveFileDialog.OverwritePrompt = false;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        destination_directory = saveFileDialog.FileName;
                        if (!string.IsNullOrEmpty(destination_directory))
                        {
                            string extension = System.IO.Path.GetExtension(destination_directory);
                            string fileName = System.IO.Path.GetFileNameWithoutExtension(destination_directory);
                            string directory = System.IO.Path.GetDirectoryName(destination_directory);
                            if (extension.ToLower() == ".pst")
                            {
                                if (fileName.ToLower().Contains(".pst"))
                                {
                                    fileName = fileName.Replace(".pst", "");
                                }

                            }
                            // Network targets are checked only for an existing parent directory.
                            // Local targets go through IsValidPath instead.
                            if (this.IsNetworkPath(destination_directory))
                            {
                                try
                                {
                                    string dirname = System.IO.Path.GetDirectoryName(destination_directory);
                                    if (!System.IO.Directory.Exists(dirname))
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                        prompt_message = null;
                                        destination_directory = string.Empty;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_LogObj.LogError("DestinationForm_PSTWriter", "browse_btn_Click", ex);
                                    prompt_message = new Prompt_Messages(null);
                                    prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                    prompt_message = null;
                                    destination_directory = string.Empty;
                                }
                            }
                            else
                            {
                                if (!this.IsValidPath(destination_directory))
                                {
                                    prompt_message = new Prompt_Messages(null);
                                    prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                    prompt_message = null;
                                    destination_directory = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            prompt_message = new Prompt_Messages(null);
                            prompt_message.ShowPrompt("Please select destination path to export.", null);
                            prompt_message = null;
                            destination_directory = string.Empty;
                        }
                    }
                }
                else if (merge_chckbox.Checked == false)
                {
                    isMerge = false;
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        destination_directory = folderBrowserDialog.SelectedPath;
                        if (!string.IsNullOrEmpty(destination_directory))
                        {
                            // In folder mode, IsValidPath creates a missing local folder; a
                            // network folder must already exist.
                            if (IsNetworkPath(destination_directory))
                            {
                                try
                                {
                                    if (!Directory.Exists(destination_directory))
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                        prompt_message = null;
                                        destination_directory = string.Empty;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    m_LogObj.LogError("DestinationForm_PSTWriter", "browse_btn_Click", ex);
                                    prompt_message = new Prompt_Messages(null);
                                    prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                    prompt_message = null;
                                    destination_directory = string.Empty;
                                }
                            }
                            else
                            {
                                if (!this.IsValidPath(destination_directory))
                                {
                                    prompt_message = new Prompt_Messages(null);
                                    prompt_message.ShowPrompt("Destination directory does not exist.", null);
                                    prompt_message = null;
                                    destination_textbox.Text = string.Empty;
                                    destination_directory = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            prompt_message = new Prompt_Messages(null);
                            prompt_message.ShowPrompt("Please select destination path to export.", null);
                            prompt_message = null;
                            destination_textbox.Text = string.Empty;
                        }
                    }
                }
                // Empty here means the dialog was cancelled or the path was rejected. If renaming
                // an existing file throws, the path as chosen is still shown.
                try
                {
                    if (!string.IsNullOrEmpty(destination_directory))
                    {

                        if (isMerge)
                        {
                            if (File.Exists(destination_directory))
                            {
                                destination_directory = ExportProgress.GetNewFilePathIfFileAlreadyExists(destination_directory);
                                destination_textbox.Text = destination_directory;
                            }
                            else
                                destination_textbox.Text = destination_directory;
                        }
                        else
                            destination_textbox.Text = destination_directory;
                    }
                }
                catch (Exception) 
                {
                    destination_textbox.Text = destination_directory;
                }

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("DestinationForm_PSTWriter", "browse_btn_Click", ex);
            }
        }
     
        /// <summary>
        /// Returns null for an empty path, for a PST writer whose file name lacks ".pst", or on
        /// error. Otherwise it rebuilds the path as directory + "\" + file name, e.g.
        /// "\\host\share\a.pst" gives "\\host\share\a.pst".
        /// </summary>
        internal string ValidateNetworkFileName(string Destination)
        {
            string network_destination = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(Destination))
                    return null;
                DirectoryInfo dirInfo = new DirectoryInfo(Destination);
                string selectedFileName = Path.GetFileName(Destination);
                if (this.m_Writer == Writers.PST)
                {
                    if (!selectedFileName.ToLower().Contains(".pst"))
                    {
                        return null;
                    }
                }
                string fullpathWithFile = dirInfo.FullName;
                if (fullpathWithFile.Contains(selectedFileName))
                {
                    fullpathWithFile = System.IO.Path.GetDirectoryName(Destination);
                }
                network_destination = fullpathWithFile.TrimEnd('\\') + "\\" + selectedFileName;

            }
            catch (Exception ex)
            {
                this.m_LogObj.LogError("DestinationForm_PSTWriter", "ValidateNetworkFileName", ex);
                return null;
            }
            return network_destination;
        }

        /// <summary>
        /// Only drive-letter paths ("X:\...") pass this check, so UNC paths must be routed through
        /// IsNetworkPath first. A path shorter than 3 characters makes Substring throw, which
        /// returns false.
        /// </summary>
        internal bool IsValidPath(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                    return false;
                Regex driveCheck = new Regex(@"^[a-zA-Z]:\\$");
                if (!driveCheck.IsMatch(path.Substring(0, 3)))
                {

                    return false;
                }
                // The drive check is repeated after GetFullPath has normalised the path.
                DirectoryInfo info = new DirectoryInfo(Path.GetFullPath(path));
                path = info.FullName;
                driveCheck = new Regex(@"^[a-zA-Z]:\\$");
                if (!driveCheck.IsMatch(path.Substring(0, 3)))
                {

                    return false;
                }
                string strTheseAreInvalidFileNameChars = new string(Path.GetInvalidPathChars());
                // A colon is added to the bad characters, so any ':' after the drive prefix is
                // rejected.
                strTheseAreInvalidFileNameChars += @":/?*" + "\"";
                Regex containsABadCharacter = new Regex("[" + Regex.Escape(strTheseAreInvalidFileNameChars) + "]");
                if (containsABadCharacter.IsMatch(path.Substring(3, path.Length - 3))) return false;


                // This check creates the folder when it is missing, but only in folder mode, since
                // in merge mode the path names a file.
                if (!merge_chckbox.Checked)
                {
                    if (!System.IO.Directory.Exists(path))
                    {
                        DirectoryInfo info1 = System.IO.Directory.CreateDirectory(path);
                        if (!info1.Exists)
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("DestinationForm_PSTWriter", "IsValidPath", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A leading '/' or '\' counts as network without probing the drive. On any error the path
        /// is reported as local.
        /// </summary>
        internal bool IsNetworkPath(string path)
        {
            bool isNetwork = false;
            try
            {
                if (!path.StartsWith("/") && !path.StartsWith("\\"))
                {
                    string pathRoot = System.IO.Path.GetPathRoot(path);
                    DriveInfo driveInfo = new DriveInfo(pathRoot);
                    isNetwork = (driveInfo.DriveType == DriveType.Network);
                }
                else return true;
            }
            catch (Exception ex)
            { 
                m_LogObj.LogError("DestinationForm_PSTWriter", "IsNetworkPath", ex);
            }
            return isNetwork;
        }

        /// <summary>
        /// For the PST writer, "D:\out\mail.pst" gives extension ".pst", file_name "mail" and
        /// directory "D:\out". Contains is case-sensitive, so a name holding only ".PST" takes the
        /// default ".pst". Errors from the inner extension step are swallowed.
        /// </summary>
        internal void ValidateFileName(string dest_filename, out string extension, out string file_name, out string directory)
        {
            extension = string.Empty;
            file_name = string.Empty;
            directory = string.Empty;
            try
            {
                try
                {
                    if (this.m_Writer == Writers.PST)
                    {
                        if (dest_filename.Contains(".pst"))
                            extension = dest_filename.Substring(dest_filename.LastIndexOf(".pst", StringComparison.OrdinalIgnoreCase));
                        if (string.IsNullOrEmpty(extension))
                        {
                            extension = ".pst";
                        }
                    }

                }
                catch(Exception ex)
                { }
                file_name = System.IO.Path.GetFileNameWithoutExtension(dest_filename);
                directory = System.IO.Path.GetDirectoryName(dest_filename);
                file_name = this.extensionRemover(file_name, extension);
            }


            catch (Exception ex)
            {
                m_LogObj.LogError("DestinationForm_PSTWriter", "ValidateFileName", ex);
            }
        }

        /// <summary>
        /// Strips one extension per call and recurses while the rest still contains the extension:
        /// "mail.pst.pst" gives "mail". The match is case-sensitive.
        /// </summary>
        internal string extensionRemover(string file_name, string extension)
        {
            string modified_file_name = string.Empty;
            string temp = System.IO.Path.GetFileNameWithoutExtension(file_name);
            if (temp.Contains(extension))
            {
                modified_file_name = this.extensionRemover(System.IO.Path.GetFileNameWithoutExtension(file_name), extension);
            }
            else modified_file_name = temp;
            return modified_file_name;

        }

        /// <summary>
        /// The unit is read from the value alone. MB limits start at 100 and GB limits end at 50,
        /// so the ranges never overlap. For MB, 100 MB - 100 KB gives 104857600 - 102400 =
        /// 104755200 bytes. For GB, 50 GB - 100 MB gives 53687091200 - 104857600 = 53582233600
        /// bytes.
        /// </summary>
        internal void CalculateSplitSize()
        {
            long calc = 0;

            decimal val = decimal.Round(split_numeric_size.Value);
            if (val >= 100)
            {
                long alloc_offset = 1024 * 100;
                calc = ((long)val) * 1024 * 1024 - alloc_offset;
            }
            else
            {
                long alloc_offset = 1024 * 100 * 1024;
                calc = ((long)val) * 1024 * 1024 * 1024 - alloc_offset;
            }
            // A value that is not positive or lies outside the control's current range leaves
            // Common.PST_MAX_SIZE unchanged.
            if (val <= 0 || val > 50L * 1024 * 1024 * 1024 || val > split_numeric_size.Maximum || val < split_numeric_size.Minimum)
                return;
            Common.PST_MAX_SIZE = calc;
        }
        #endregion

        #region Events
        private void btn_AdvSettings_Click(object sender, EventArgs e)
        {
            // The dialog is modal over this control and is disposed once it closes.
            using (Advance_Settings objAdvanceSettings = new Advance_Settings())
                objAdvanceSettings.ShowDialog(this);
        }

        private void Size_type_listbox_SelectedValueChanged_1(object sender, EventArgs e)
        {
            // Limits are switched only while splitting is on. With no unit selected, Validated
            // applies the GB limits.
            if (split_pst_checkbox.Checked)
            {
                if (Size_type_listbox.SelectedItem.Equals("MB"))
                {
                    // Setting Minimum to 100 lifts Value and Maximum to at least 100 before
                    // Maximum is widened. So a value carried over from GB becomes 100 MB.
                    split_numeric_size.Minimum = 100;
                    split_numeric_size.Maximum = 51200;
                }
                else
                {
                    split_numeric_size.Minimum = 1;
                    // Reset to 1 so that a carried-over MB value, clamped to 50, does not silently
                    // become 50 GB.
                    split_numeric_size.Value = split_numeric_size.Minimum;
                    split_numeric_size.Maximum = 50;
                }
                CalculateSplitSize();
            }
        }
        private void merge_chckbox_CheckedChanged_1(object sender, EventArgs e)
        {
            // Both merge handlers clear the path, because a folder path and a .pst file path
            // cannot stand in for each other.
            destination_textbox.Text = "";
        }
        private void merge_chckbox_CheckStateChanged_1(object sender, EventArgs e)
        {
           
            destination_textbox.Text = string.Empty;
            if (merge_chckbox.Checked)
            {
                isMerge = true;
            }
            else
                isMerge = false;
        }
        private void rbtnfolderhierarchy_CheckedChanged_1(object sender, EventArgs e)
        {
            // Both radio handlers fire on each switch and set the same flag. Folder hierarchy
            // starts checked, so isSingleTon starts false.
            if (rbtnfolderhierarchy.Checked)
            {
                isSingleTon = false;
            }
            else
                isSingleTon = true;
        }

        private void rbtnsinglefolder_CheckedChanged_1(object sender, EventArgs e)
        {
            if (rbtnsinglefolder.Checked)
            {
                isSingleTon = true;
            }
            else
                isSingleTon = false;
        }
        private void split_numeric_size_Validated_1(object sender, EventArgs e)
        {
            // Clamps the typed value to the range of the current unit, then recomputes the split
            // size.
            if (Size_type_listbox.SelectedItem == "MB")
            {
                if (split_numeric_size.Value > 51200 )
                {
                    split_numeric_size.Value = 51200;
                }
                else if (split_numeric_size.Value < 100)
                {
                    split_numeric_size.Value = 100;
                }
            }
            else
            {
                if (split_numeric_size.Value > 50)
                {
                    split_numeric_size.Value = 50;
                }
                else if (split_numeric_size.Value < 1)
                {
                    split_numeric_size.Value = 1;
                }
            }
            CalculateSplitSize();
        }

        private void split_pst_checkbox_CheckedChanged_1(object sender, EventArgs e)
        {
            // Unchecking only disables the inputs; it does not recompute Common.PST_MAX_SIZE.
            if (split_pst_checkbox.Checked)
            {
                split_numeric_size.Enabled = true;
                Size_type_listbox.Enabled = true;
            }
            else
            {
                split_numeric_size.Enabled = false;
                Size_type_listbox.Enabled = false;
            }
        }

        private void split_numeric_size_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through. A decimal point or minus
            // sign is blocked, so sizes stay whole and positive.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || char.IsControl(e.KeyChar))
            {

            }
            else
            {
                e.Handled = true;
            }
        }

        #endregion
    }
}

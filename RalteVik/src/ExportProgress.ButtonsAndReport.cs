/*
 * Handles the user actions on the export progress window and the reporting around them: stopping,
 * resuming and closing an export, reacting to a full destination drive, and saving the status grid
 * as a CSV report. The stop, resume, close and drive-full handlers work together through the
 * shared PAUSED and STOPED_BUTTON_CLICKED flags, the aTimer timer and the pauseevent handle. That
 * handle is reset to hold the export while a prompt is open and set again to let it go on.
 * Stopping or closing releases reader and writer resources and deletes temporary files, and the
 * status image of the last grid row shows the current state. Smaller helpers shorten folder paths
 * for several source formats, prepare CSV fields and enforce the demo limit of 10 items.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProgressBar = System.Windows.Forms.ProgressBar;
using TextBox = System.Windows.Forms.TextBox;
using System.IO;
using RalteVik.Models;
using Logger;
using System.Reflection;
using RalteVik.Properties;
using TORTEZA.SysMessagingItems;
using TORTEZA.Reader.Reader2;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Timers;
using System.Runtime.CompilerServices;

namespace RalteVik
{
    public partial class ExportProgress : Form
    {
        #region STOP BUTTON
        /// <summary>
        /// Holds everything before asking for confirmation: the timer stops and pauseevent is reset
        /// unless the run is already paused. A No or Cancel answer undoes exactly those steps. Yes
        /// ends the export for good: it hides pause and resume, shows OK and Save Report, releases
        /// reader and writer resources, deletes temporary files and puts the stop image on the last
        /// grid row. Any exception is logged and swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void stopbtn_Click_1(object sender, EventArgs e)
        {
            // Counting starts at 1 so that rowCount equals Rows.Count exactly on the last row;
            // with 3 rows, only the third row gets the stop image.
            int rowCount = 1;
            try
            {
                aTimer.Stop();
                // Set before the prompt opens so the drive-full handler, which checks this flag,
                // neither holds nor resumes the export while the user decides.
                STOPED_BUTTON_CLICKED = true;

                // A paused run already has the event reset and it is left alone, so declining
                // below must not set it either.
                if (!PAUSED)
                    pauseevent.Reset();

                Confirm_prompt LocalMessage = new Confirm_prompt();
                LocalMessage.ShowPrompt("Are you sure you want to stop the export process ?", null);

                if (LocalMessage.DialogResult == System.Windows.Forms.DialogResult.No || LocalMessage.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Only a run that was going before the prompt is let go again; a run that was
                    // paused stays paused.
                    if (!PAUSED)
                        pauseevent.Set();

                    STOPED_BUTTON_CLICKED = false;
                    aTimer.Start();
                    return;
                }

                if (LocalMessage.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {

                    // PAUSED stays true after a stop, so the close and drive-full handlers, which
                    // set pauseevent only when PAUSED is false, never start the export again.
                    PAUSED = true;
                    okbtn.Visible = true;
                    savereportbtn.Visible = true;
                    resumebtn.Visible = false;
                    pausebtn.Visible = false;
                    Status_Label.Text = "Exporting Stopped...";
                    // Reset unconditionally so the export stays held whatever its state before the
                    // prompt, and only then are reader and writer resources released and temporary
                    // files deleted.
                    pauseevent.Reset();
                    ReleaseReaderResources();
                    ReleaseWriterResources();
                    ClearTempFiles(TempPath, ApplicationSettingInfo.RDll_Path);
                    // Only the last row has its cell changed, and the Status column is found by
                    // name on each pass rather than by a fixed position.
                    foreach (DataGridViewRow Row in Current_status_grid_1.Rows)
                    {
                        if (rowCount == Current_status_grid_1.Rows.Count)
                        {
                            for (int index = 0; index < Current_status_grid_1.Columns.Count; index++)
                            {
                                if (Current_status_grid_1.Columns[index].Name.Equals("Status"))
                                {
                                    Row.Cells[index].Value = Resources.Stop_process;
                                }
                            }
                        }
                        rowCount++;
                    }
                }
            }
            catch (Exception stt)
            {
                m_LogObj.LogError("Export_Progress", "stopbtn_Click_1", stt);
            }
        }
        #endregion

        #region SAVE REPORT BUTTON
        /// <summary>
        /// Writes the status grid to a CSV file the user picks; nothing happens when the grid is
        /// missing or empty or the dialog is cancelled. The chosen folder is first tested by
        /// creating a temporary file, and without write access a message is shown and the method
        /// returns. The columns written depend on the report type, and status images are turned
        /// into words by comparing their pixels with the known resource images. Failed source paths
        /// go to a second file. Exceptions are logged, and the finally block disposes any stream
        /// still open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void savereportbtn_Click(object sender, EventArgs e)
        {
            FileStream dest_filestream = null;
            StreamWriter dest_streamWtr = null;
            FileStream dest_filestreamFail = null;
            StreamWriter dest_streamWtrFail = null;
            StringBuilder sb = new StringBuilder();
            int status_index = 0;
            try
            {
                if (Current_status_grid_1 != null && Current_status_grid_1.RowCount != 0)
                {

                    SaveFileDialog save = new SaveFileDialog();
                    save.Filter = "CSV files (*.csv)|*.csv";
                    save.FileName = "Report";
                    // No overwrite prompt is needed because an existing file is never written
                    // over; a new path is chosen further down instead.
                    save.OverwritePrompt = false;
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        string dest_filename = save.FileName;

                        string extension = string.Empty;
                        string file_name = string.Empty;
                        string directory = string.Empty;
                        string export_folder_path = Path.GetDirectoryName(dest_filename);
                        if (FileCreateCheckPermission(export_folder_path))
                        {
                            // Splits the chosen name into folder, base name and .csv extension,
                            // with repeated .csv endings removed; for C:\R\Report.csv.csv the name
                            // is rebuilt below as C:\R\Report.csv.
                            ValidateCSVFileName(dest_filename, out extension, out file_name, out directory);
                            if (!string.IsNullOrEmpty(extension) && !string.IsNullOrEmpty(file_name) && !string.IsNullOrEmpty(directory))
                            {
                                // The name is rebuilt only when all three parts came back
                                // non-empty; otherwise the name from the dialog is used as it is.
                                dest_filename = directory.TrimEnd('\\') + "\\" + file_name + extension;
                            }
                            // When the file already exists, an alternative path is used, so the
                            // earlier report is kept.
                            if (File.Exists(dest_filename))
                                dest_filename = GetNewFilePathIfFileAlreadyExists(dest_filename);

                            // Append on a path that does not exist yet creates the file.
                            dest_filestream = new FileStream(dest_filename, FileMode.Append, FileAccess.Write);
                            dest_streamWtr = new StreamWriter(dest_filestream);

                            #region WRITING HEADERS ACCORDING TO REPORT SELECTED

                            string headers = string.Empty;
                            int index_count = 0;

                            // index_count is the last grid column written and status_index the
                            // column that holds the status image. Both are equal in each case, so
                            // the status is always the last field. A report type not listed here
                            // leaves the headers empty and index_count at 0, so only empty lines
                            // are written.
                            switch (ApplicationSettingInfo.ReportTypeInfo)
                            {
                                case ReportType.Complete:
                                    headers = "Source File Name, Mails, Contacts, Calendars, Tasks, Journals, Notes, Size (KB), Status";
                                    index_count = 9;
                                    status_index = 9;
                                    break;
                                case ReportType.DualTierInfo:
                                    headers = "Source File Name, Success Count, Fail Count, Size (KB), Status";
                                    index_count = 5;
                                    status_index = 5;
                                    break;
                                case ReportType.SingleTier:
                                    headers = "Success Count, Fail Count, Status";
                                    index_count = 3;
                                    status_index = 3;
                                    break;
                            }
                            dest_streamWtr.WriteLine(headers);
                            #endregion

                            #region WRITING ROWS INSIDE CSV

                            // One CSV line is written per grid row. The StringBuilder is dropped
                            // after each line and created again for the next row, so no text
                            // carries over between rows.
                            foreach (DataGridViewRow Row in Current_status_grid_1.Rows)
                            {
                                string main = string.Empty;
                                if (sb == null)
                                    sb = new StringBuilder();

                                // Column 0 is skipped, so cells 1 to index_count inclusive are
                                // written; for DualTierInfo these are cells 1 to 5, with cell 5
                                // read as a status image. Every field, even an empty one, is
                                // followed by a comma, so each line ends with one.
                                for (int j = 0; j <= index_count; j++)
                                {
                                    main = "";
                                    if (j == 0)
                                        continue;

                                    if (Row != null)
                                    {
                                        if (!string.IsNullOrEmpty(Row.Cells[j].Value.ToString()))
                                        {
                                            // The status cell holds an image rather than text. It
                                            // is matched against the failed, stopped and complete
                                            // resources in that order, and an image that matches
                                            // none of them leaves the field empty.
                                            if (j == status_index)
                                            {
                                                if (CompareImages((Bitmap)Row.Cells[j].Value, Resources.Failed))
                                                {
                                                    main = validate("Failed");
                                                }
                                                else if (CompareImages((Bitmap)Row.Cells[j].Value, Resources.Stop_process))
                                                {
                                                    main = validate("Stopped");
                                                }
                                                else if (CompareImages((Bitmap)Row.Cells[j].Value, Resources.Complete))
                                                {
                                                    main = validate("Completed");
                                                }
                                            }
                                            else
                                            {
                                                // Other cells are written as text after validate
                                                // collapses their whitespace and applies CSV
                                                // quoting.
                                                main = Row.Cells[j].Value.ToString();
                                                main = validate(main);
                                            }
                                        }
                                    }
                                    sb.Append(main + ",");
                                }

                                dest_streamWtr.WriteLine(sb);
                                sb = null;
                            }
                            #endregion
                        }
                        else
                        {
                            // message is a shared field that is created on demand and cleared
                            // after the prompt, so the next use builds a new one.
                            if (message == null)
                                message = new Prompt_Messages(null);
                            message.ShowPrompt("Directory not present/could not have access.", this);
                            message = null;
                            return;
                        }
                        // The report streams are closed here, before the failed list is written
                        // and the success message is shown. They are set to null so the finally
                        // block does not dispose them a second time.
                        if (dest_streamWtr != null)
                        {
                            dest_streamWtr.Dispose();
                            dest_streamWtr = null;
                        }
                        if (dest_filestream != null)
                        {
                            dest_filestream.Dispose();
                            dest_filestream = null;
                        }

                        // The failed list is written only when failures were recorded and
                        // Common.IsFail is false. It sits beside the report as <name>_Failed.csv,
                        // so C:\R\Report.csv gives C:\R\Report_Failed.csv, and it is appended to
                        // if it already exists.
                        if (fail_dtbl != null && fail_dtbl.Rows.Count > 0)
                        {
                            if (!Common.IsFail)
                            {
                                string directory_path = Path.GetDirectoryName(dest_filename);
                                string filenamme = Path.GetFileNameWithoutExtension(dest_filename);

                                string failedFilename = directory_path.TrimEnd('\\') + "\\" + filenamme + "_Failed.csv";

                                dest_filestreamFail = new FileStream(failedFilename, FileMode.Append, FileAccess.Write);
                                dest_streamWtrFail = new StreamWriter(dest_filestreamFail);

                                dest_streamWtrFail.WriteLine("Failed File Path,");

                            foreach (DataRow dr in fail_dtbl.Rows)
                            {
                                if (dr != null)
                                {
                                    if (dr.ItemArray != null && dr.ItemArray.Length > 0)
                                    {
                                        string temp = validate(dr.ItemArray[0].ToString());
                                        // Only the first column of each failure row is written,
                                        // escaped like the report fields and followed by a comma.
                                        dest_streamWtrFail.WriteLine(temp + ",");
                                    }
                                }
                            }
                        }
                            if (dest_streamWtrFail != null)
                            {
                                dest_streamWtrFail.Dispose();
                                dest_streamWtrFail = null;
                            }
                            if (dest_filestreamFail != null)
                            {
                                dest_filestreamFail.Dispose();
                                dest_filestreamFail = null;
                            }
                        }
                        if (message == null)
                            message = new Prompt_Messages(null);
                        message.ShowPrompt("Report saved successfully.", this);
                        message = null;
                    }
                }

            }
            catch (Exception dd)
            {
                m_LogObj.LogError("Export_Progress", "savereportbtn_Click", dd);
            }
            finally
            {
                // Closes what a failure above left open, so the files are not kept locked.
                if (dest_streamWtr != null) dest_streamWtr.Dispose();
                if (dest_filestream != null) dest_filestream.Dispose();
                if (dest_streamWtrFail != null) dest_streamWtrFail.Dispose();
                if (dest_filestreamFail != null) dest_filestreamFail.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Acts only for the NSF reader. It replaces the ObjectFilter of the caller's GetParams
        /// with a new FilterOption that asks for HTML and doc links. It asks for all documents as
        /// well when the destination form's bchkall is set. Other readers leave getParams
        /// untouched, and exceptions are logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGetParamAccoringToReader(ref GetParams getParams)
        {
            try
            {
                if (Reader == Models.Readers.NSF)
                {
                    getParams.ObjectFilter = new FilterOption();
                    CheckItemType objCheckItemType = new CheckItemType();
                    objCheckItemType.bCkhCalendar = true;
                    objCheckItemType.bCkhContact = true;
                    objCheckItemType.bCkhJournal = true;
                    objCheckItemType.bCkhMail = true;
                    objCheckItemType.bCkhTask = true;
                    objCheckItemType.bChkAll = true;
                    getParams.ObjectFilter.bIsHTML = true;
                    getParams.ObjectFilter.bIsDockLink = true;
                    if (m_objDestinationForm.bchkall)
                        getParams.ObjectFilter.bAllDocument = true;
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "SetGetParamAccoringToReader", e);
            }
        }

        /// <summary>
        /// Returns true only when a demo build has reached its limit and the reader object was told
        /// to stop; the OLM reader is never counted. The total adds the six item kinds, each as the
        /// sum of its success and fail counters. It uses the DEMO_ counters for the Complete report
        /// or the PFC reader, the regular counters when Common.IsFail is false, and success
        /// counters alone otherwise. For example, 4 mails, 3 contacts and 3 tasks make 10 and stop
        /// the reader. Without a reader object nothing is stopped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool StopExportIfDemo()
        {
            bool ContinueExport = false;
            try
            {
                if (Reader != Models.Readers.OLM)
                {
                    int _MailCount = 0, _CalendarCount = 0, _ContactCount = 0, _TasksCount = 0, _JournalCount = 0, _NoteCount = 0;
                    int _abc = 0;
                    // The Complete report and the PFC reader are checked first, so for them
                    // Common.IsFail makes no difference to the count.
                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete || Reader == Models.Readers.PFC)
                    {
                        _MailCount = DEMO_sm_counter + DEMO_fm_counter;
                        _CalendarCount = DEMO_scal_counter + DEMO_fcal_counter;
                        _ContactCount = DEMO_scontc_counter + DEMO_fcontc_counter;
                        _TasksCount = DEMO_stsk_counter + DEMO_ftsk_counter;
                        _JournalCount = DEMO_sjournl_counter + DEMO_fjournl_counter;
                        _NoteCount = DEMO_snotes_counter + DEMO_fnotes_counter;
                        _abc = _MailCount + _CalendarCount + _ContactCount + _TasksCount + _JournalCount + _NoteCount;
                        if (Common.IsDemoVersion)
                        {
                            // The limit is inclusive: a total of exactly 10 already stops the
                            // reader.
                            if (_abc >= 10)
                            {
                                if (m_IReaderObj != null)
                                {
                                    m_IReaderObj.StopProcess();

                                    ContinueExport = true;
                                }
                            }
                        }
                    }
                    else if (!Common.IsFail)
                    {
                        _MailCount = sm_counter + fm_counter;
                        _CalendarCount = scal_counter + fcal_counter;
                        _ContactCount = scontc_counter + fcontc_counter;
                        _TasksCount = stsk_counter + ftsk_counter;
                        _JournalCount = sjournl_counter + fjournl_counter;
                        _NoteCount = snotes_counter + fnotes_counter;
                        _abc = _MailCount + _CalendarCount + _ContactCount + _TasksCount + _JournalCount + _NoteCount;
                        if (Common.IsDemoVersion)
                        {
                            if (_abc >= 10)
                            {
                                if (m_IReaderObj != null)
                                {
                                    m_IReaderObj.StopProcess();

                                    ContinueExport = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        _MailCount = sm_counter;
                        _CalendarCount = scal_counter;
                        _ContactCount = scontc_counter;
                        _TasksCount = stsk_counter;
                        _JournalCount = sjournl_counter;
                        _NoteCount = snotes_counter;
                        _abc = _MailCount + _CalendarCount + _ContactCount + _TasksCount + _JournalCount + _NoteCount;
                        if (Common.IsDemoVersion)
                        {
                            if (_abc >= 10)
                            {
                                if (m_IReaderObj != null)
                                {
                                    m_IReaderObj.StopProcess();

                                    ContinueExport = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception anc)
            {
                m_LogObj.LogError("Export_Progress", "StopExportIfDemo", anc);
            }
            return ContinueExport;
        }

        /// <summary>
        /// Drops the last backslash-separated segment, so A\B\item gives A\B. With no backslash,
        /// LastIndexOf gives -1 and Substring throws; the catch then logs the error and returns the
        /// input unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ProcessFolderStructure_DXL(string p_data)
        {
            try
            {
                string processedPath = string.Empty;
                int processIndex = p_data.LastIndexOf('\\');
                processedPath = p_data.Substring(0, processIndex);
                return processedPath;
            }
            catch (Exception dxl)
            {
                m_LogObj.LogError("Export_Progress", "ProcessFolderStructure_DXL", dxl);
                return p_data;
            }
        }

        /// <summary>
        /// Replaces the mailbox name wrapped in double backslashes with a single backslash, so
        /// x\\Box\\Inbox with mailbox Box becomes x\Inbox. On any exception, including a null
        /// folder, the error is logged and an empty string is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ProcessFolderStructure_EML_MSG(Folder obj)
        {
            string processedPath = string.Empty;
            try
            {
                processedPath = obj.m_folderPath.Replace("\\\\" + obj.m_strMailboxName + "\\\\", "\\");
            }
            catch (Exception emlMsgDbx)
            {
                m_LogObj.LogError("Export_Progress", "ProcessFolderStructure_EML_MSG", emlMsgDbx);
            }
            return processedPath;
        }

        /// <summary>
        /// Reduces the folder path to its first non-empty segment with a leading backslash. For
        /// example, \\Inbox\Sub splits into "", "", Inbox and Sub and gives \Inbox. A null folder,
        /// an empty path or a path without a backslash gives an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ProcessFolderStructure_DBX(Folder obj)
        {
            string processedPath = string.Empty;
            try
            {
                if (obj != null)
                {
                    if (!string.IsNullOrEmpty(obj.m_folderPath))
                    {
                        string[] splitArray = null;
                        if (obj.m_folderPath.Contains("\\"))
                        {
                            splitArray = obj.m_folderPath.Split('\\');
                            if (splitArray.Length > 1)
                            {
                                foreach (string tempData in splitArray)
                                {
                                    if (!string.IsNullOrEmpty(tempData))
                                    {
                                        processedPath = "\\" + tempData;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "ProcessFolderStructure_DBX", e);
            }
            return processedPath;
        }

        /// <summary>
        /// Shows the demo notice on the UI thread, with the same steps in both branches. Report
        /// types other than SingleTier are told the limit is 10 items per folder, while SingleTier
        /// is told 10 items in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GiveDemoLimitationCountInfo()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker methodInvoker = delegate
                    {
                        if (message == null)
                            message = new Prompt_Messages(null);
                        message.StartPosition = FormStartPosition.CenterScreen;
                        message.BringToFront();
                        if (ApplicationSettingInfo.ReportTypeInfo != ReportType.SingleTier)
                        {
                            message.ShowPrompt("Demo version will export 10 items per folder.", this);
                        }
                        else
                            message.ShowPrompt("Demo version will export only 10 items.", this);
                        message = null;
                    };
                    // Invoke runs the delegate on the thread that owns the form and waits until it
                    // returns.
                    Invoke(methodInvoker);
                }
                else
                {
                    if (message == null)
                        message = new Prompt_Messages(null);
                    message.StartPosition = FormStartPosition.CenterScreen;
                    message.BringToFront();
                    if (ApplicationSettingInfo.ReportTypeInfo != ReportType.SingleTier)
                    {
                        message.ShowPrompt("Demo version will export 10 items per folder.", this);
                    }
                    else
                        message.ShowPrompt("Demo version will export only 10 items.", this);
                    message = null;
                }
            }
            catch (Exception gdl)
            {
                m_LogObj.LogError("Export_Progress", "GiveDemoLimitationCountInfo", gdl);
            }
        }

        /// <summary>
        /// The three out values start empty, so a failure leaves them empty and the caller keeps
        /// the name from the dialog. Errors are logged under the name ValidateFileName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateCSVFileName(string dest_filename, out string extension, out string file_name, out string directory)
        {
            extension = string.Empty;
            file_name = string.Empty;
            directory = string.Empty;
            try
            {
                // The extension runs from the last .csv in the name to its end, so Report.csv
                // gives .csv; a name without a lower-case .csv gets .csv as its extension.
                if (dest_filename.Contains(".csv"))
                    extension = dest_filename.Substring(dest_filename.LastIndexOf(".csv", StringComparison.OrdinalIgnoreCase));

                if (string.IsNullOrEmpty(extension))
                {
                    extension = ".csv";
                }
                file_name = Path.GetFileNameWithoutExtension(dest_filename);
                directory = Path.GetDirectoryName(dest_filename);

                //******** BECAUSE AS SOON AS SAVE FILE DIALOG IS OPENED IT AUTO APPENDS ME NAME WITH .CSV EXTENSION.... HENCE HAVE TO CHECK IT REPEATEDLY ********//
                file_name = extensionRemover(file_name, extension);
            }
            catch (Exception r)
            {
                m_LogObj.LogError("Export_Progress", "ValidateFileName", r);
            }
        }

        /// <summary>
        /// Strips one more extension from file_name and keeps stripping while the result still
        /// contains the extension. Report.csv gives Report. Report.csv.csv recurses once on itself
        /// and gives Report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string extensionRemover(string file_name, string extension)
        {
            string nfilename = string.Empty;
            string filename = Path.GetFileNameWithoutExtension(file_name);
            if (filename.Contains(extension))
            {
                nfilename = extensionRemover(Path.GetFileNameWithoutExtension(file_name), extension);
            }
            else
                nfilename = filename;
            return nfilename;
        }

        /*
         * This method used to validate particular string
         *  
        */

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string validate(string p_temp)
        {
            string value = p_temp;
            value = Regex.Replace(value, "\\s+", " ");
            value = Regex.Replace(value, "\\n+", " ");

            // When a value holds both a quote and a comma, the wrapping also puts a space inside
            // each quote and one after. So a "b", c becomes " a ""b"", c " followed by a space.
            if (value.Contains("\"") && value.Contains(","))
            {
                value = value.Replace("\"", "\"\"");
                value = "\" " + value + " \" ";
            }

            else
            {
                if (value.Contains("\""))
                    value = value.Replace("\"", "\"\"");

                if (value.Contains(","))
                    value = "\"" + value + "\"";
            }

            value = value.Replace("%2F", "/");
            value = value.Replace("%25", "%");
            value = value.Replace("%5C", "\\");
            return value;
        }

        /*
         * This method used to check the validity of images
         *  
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool CompareImages(Bitmap image1, Bitmap image2)
        {
            if (image1.Width == image2.Width && image1.Height == image2.Height)
            {
                for (int width = 0; width < image1.Width; width++)
                {
                    for (int height = 0; height < image1.Height; height++)
                    {
                        if (image1.GetPixel(width, height) != image2.GetPixel(width, height))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /*
         * This method used to check if particular directory has write permission or not 
         *  
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FileCreateCheckPermission(string p_destination_path)
        {
            bool expComplete = false;
            try
            {
                if (!string.IsNullOrEmpty(p_destination_path))
                {
                    string testPath = p_destination_path.TrimEnd('\\') + "\\" + Guid.NewGuid().ToString("N") + ".tmp";
                    FileStream fs = System.IO.File.Create(testPath);
                    if (fs != null)
                    {
                        fs.Dispose();
                        fs = null;
                    }
                    if (System.IO.File.Exists(testPath))
                    {
                        expComplete = true;
                        System.IO.File.Delete(testPath);
                    }
                    else
                        expComplete = false;
                }
            }
            catch (Exception)
            {
                expComplete = false;
            }
            return expComplete;
        }

        #region PAUSE/RESUME BUTTON
        /// <summary>
        /// Undoes a pause: it clears PAUSED, restarts the timer and sets pauseevent so the export
        /// goes on. The processing image then goes back on the last grid row, found the same way as
        /// in the stop handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void resumebtn_Click(object sender, EventArgs e)
        {
            int rowCount = 1;
            try
            {
                PAUSED = false;
                Status_Label.Text = "Exporting in Progress...";
                resumebtn.Visible = false;
                pausebtn.Visible = true;
                aTimer.Start();
                pauseevent.Set();
                foreach (DataGridViewRow Row in Current_status_grid_1.Rows)
                {
                    if (rowCount == Current_status_grid_1.Rows.Count)
                    {
                        for (int index = 0; index < Current_status_grid_1.Columns.Count; index++)
                        {
                            if (Current_status_grid_1.Columns[index].Name.Equals("Status"))
                            {
                                Row.Cells[index].Value = Resources.Processing_bar;
                            }
                        }
                    }
                    rowCount++;
                }
            }
            catch (Exception rsm)
            {
                m_LogObj.LogError("Export_Progress", "resumebtn_Click", rsm);
            }
        }
        #endregion

        #region OK BUTTON
        

        /// <summary>
        /// The pause handler is detached and the shared message cleared before closing. Close
        /// raises FormClosing, which asks for confirmation again, and then FormClosed, which
        /// releases resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void okbtn_Click(object sender, EventArgs e)
        {
            pausebtn.Click -= new System.EventHandler(this.pausebtn_Click);
            message = null;
            this.Close();
        }
        #endregion

        #region COMPLETE ACTION ON FORM CLOSING/CLOSED

        /// <summary>
        /// Runs once a close has gone ahead. It holds the export, releases reader and writer
        /// resources and deletes temporary files, the same steps as a confirmed stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                pauseevent.Reset();
                ReleaseReaderResources();
                ReleaseWriterResources();

                ClearTempFiles(TempPath, ApplicationSettingInfo.RDll_Path);
            }
            catch (Exception efl)
            {
                m_LogObj.LogError("Export_Progress", "ExportProgress_FormClosed", efl);
            }
        }

        /// <summary>
        /// Holds the export while asking whether to close the window. On Yes nothing is undone and
        /// the form closes, leaving the cleanup to FormClosed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                aTimer.Stop();
                if (!PAUSED)
                    pauseevent.Reset();
                Confirm_prompt LocalMessage = new Confirm_prompt();
                LocalMessage.ShowPrompt("Do you want to close export window ?", null);

                if (LocalMessage.DialogResult == System.Windows.Forms.DialogResult.No || LocalMessage.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancelling keeps the form open. The timer restarts only while the export has
                    // not completed, and pauseevent is set only if the run was not paused before.
                    e.Cancel = true;
                    if (!Common.ISCOMPLETED)
                        aTimer.Start();

                    if (!PAUSED)
                        pauseevent.Set();
                    return;
                }
            }
            catch (Exception aec)
            {
                m_LogObj.LogError("Export_Progress", "ExportProgress_FormClosing", aec);
            }
        }
        #endregion

        #region DELEGATE AREA

        /// <summary>
        /// Handles the writer's drive-full event; a prompt is shown only when the event arrives off
        /// the UI thread, through Invoke. No or Cancel ends the export the same way as a confirmed
        /// stop. Any other answer resumes a run that was neither paused nor stopped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_IWriterObj_OnExportDriveFull()
        {
            int rowCount = 1;
            try
            {
                // A stop in progress or an earlier pause already holds the event, so it is reset
                // here only for a running export.
                if (!STOPED_BUTTON_CLICKED)
                {
                    if (!PAUSED)
                        pauseevent.Reset();
                }

                if (message == null)
                    message = new Prompt_Messages(null);

                if (this.InvokeRequired)
                {
                    MethodInvoker methodInvoker = delegate
                    {
                        Confirm_prompt LocalMessage = new Confirm_prompt();

                        LocalMessage.ShowPrompt(Resources.str_drive_full, this);

                        // rowCount is captured by the delegate, so the count from 1 to the last
                        // row works the same as in the stop handler.
                        if (LocalMessage.DialogResult == DialogResult.No || LocalMessage.DialogResult == DialogResult.Cancel)
                        {
                            PAUSED = true;
                            okbtn.Visible = true;
                            savereportbtn.Visible = true;
                            resumebtn.Visible = false;
                            pausebtn.Visible = false;
                            Status_Label.Text = "Exporting Stopped...";
                            pauseevent.Reset();
                            ReleaseReaderResources();
                            ReleaseWriterResources();
                            ClearTempFiles(TempPath, ApplicationSettingInfo.RDll_Path);

                            foreach (DataGridViewRow Row in Current_status_grid_1.Rows)
                            {
                                if (rowCount == Current_status_grid_1.Rows.Count)
                                {
                                    for (int index = 0; index < Current_status_grid_1.Columns.Count; index++)
                                    {
                                        if (Current_status_grid_1.Columns[index].Name.Equals("Status"))
                                        {
                                            Row.Cells[index].Value = Resources.Stop_process;
                                        }
                                    }
                                }
                                rowCount++;
                            }
                        }
                        else if (!PAUSED && !STOPED_BUTTON_CLICKED)
                        {
                            // Accepting resumes the export and clears temporary files to free
                            // space first; a paused or stopped run stays as the user left it.
                            PAUSED = false;
                            resumebtn.Visible = false;
                            pausebtn.Visible = true;
                            okbtn.Visible = false;
                            savereportbtn.Visible = false;
                            Status_Label.Text = "Exporting in Progress...";
                            pauseevent.Set();
                            ClearTempFiles(TempPath, ApplicationSettingInfo.RDll_Path);
                        }
                    };
                    Invoke(methodInvoker);
                }
            }
            catch (Exception oeds)
            {
                m_LogObj.LogError("Export_Progress", "m_IWriterObj_OnExportDriveFull", oeds);
            }
        }


        #endregion

        #region Internet connection check

        /// <summary>
        /// Reports whether a host name can be resolved through DNS; only name resolution is tried
        /// and no connection is opened. Any failure is logged by its message and gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InternetConnectionCheck()
        {
            try
            {
                System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception exp)
            {
                m_LogObj.LogError("Export_Progress", "InternetConnectionCheck()", exp.Message);
                return false;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportProgress_Load(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// When disposing, aTimer is disposed as well, after the designer components and before the
        /// base form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && aTimer != null)
                aTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}

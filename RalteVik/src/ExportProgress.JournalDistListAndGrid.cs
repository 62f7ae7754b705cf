/*
 * Exports journal and distribution-list items to a PST or Office 365 destination, and keeps the
 * export form's per-source status grid, failed-path table and progress bar up to date.
 * ExportJournal and ExportDistList each wrap one item in a CreateParams and look up its pool
 * folder in m_poolFolders by folder ID. They apply the demo, date-filter and connection checks,
 * hand the item to the writer, then raise success or failure counters and report through
 * UpdateColumnStatus and UpdateProgressbar. AddColumnnDatatbl fixes the column order that
 * AddRowStatus, UpdateColumnStatus, Completion and Failed index into, so it must run before any
 * row is added. Rows are keyed by a Guid in hidden column 0, and grid changes from worker threads
 * are marshalled with Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;

//{Custom Header files}
using TORTEZA.Reader;
using TORTEZA.Writer;
using CreateParams = TORTEZA.Writer.CreateParams;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using Logger;

using RalteVik.Models;

namespace RalteVik
{
    public partial class ExportProgress : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportJournal(JournalItem journalObject)
        {
            CreateParams objCrtprs = null;
            Folder objPoolFolder = null;
            int f_rowCount = 1;
            bool bResult_AddItem = false;
            try
            {
                objCrtprs = new CreateParams();
                // The item itself rides inside the params object, so the writer receives both the
                // message and the destination settings in a single argument.
                objCrtprs.objGenericMsgItem = journalObject;

                // Destination paths and folder lookup are set only for these two writers; with any
                // other writer objPoolFolder stays null, so the item falls into the failure branch
                // below.
                if (Writer == Writers.PST || Writer == Writers.Office365EWSWriter)
                {
                    objCrtprs.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName);
                    objCrtprs.ShortFolderPath = DestinationFolderPath;
                    objCrtprs.TempStorageFolderPath = TempPath;

                    if (m_poolFolders != null)
                    {
                        // Each link in the folder-ID chain is checked, so an item without a folder
                        // ID skips the lookup and keeps objPoolFolder null rather than throwing.
                        if (journalObject.Journal_ID != null && journalObject.Journal_ID.m_objFolderID != null && !string.IsNullOrEmpty(journalObject.Journal_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(journalObject.Journal_ID.m_objFolderID.m_strFolderID, out objPoolFolder);
                        }

                        try
                        {
                            // Exceptions from creating the folder on the mailbox writer are logged
                            // and swallowed, so the item still goes on to the write attempt.
                            m_MailBoxWriterObj.AddFolder(objPoolFolder);
                        }
                        catch (Exception ex)
                        {
                            m_LogObj.LogError("Export_Progress", "ExportJournal", ex);
                        }

                        // Builds the on-disk target by nesting the pool folder path under a folder
                        // named after the destination file. Example: "D:\Out\", "export.pst" and
                        // "\Inbox" give "D:\Out\export.pst\Inbox".
                        if (DestinationFolderPath != null && objPoolFolder != null) { objCrtprs.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + objPoolFolder.m_folderPath.TrimStart('\\'); }

                        // Demo limit for OLM sources: m_DemoCounter counts successful items per
                        // folder name and is reset to 0 whenever the folder name changes. After 10
                        // successes in the current folder, later items from that folder return
                        // here without being written or counted, until an item from another folder
                        // arrives.
                        if (Reader == Readers.OLM)
                        {
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = objPoolFolder.m_strFolderName;
                                }

                                if (m_strTempFolderId != objPoolFolder.m_strFolderName)
                                {
                                    m_strTempFolderId = objPoolFolder.m_strFolderName;
                                    m_DemoCounter = 0;
                                }

                                if (m_DemoCounter >= 10)
                                {
                                    return;
                                }
                            }
                        }

                        // When the reader gave no path, one is built from the archive's directory,
                        // the item's folder path and its subject, and it is used as the
                        // failed-file entry. Example: CurrentFile "C:\data\a.olm", FolderPath
                        // "\Inbox\Sub\", Subject "Meet" give "C:\data\Inbox\Sub\Meet". With no
                        // CurrentFile the result starts at "Inbox\Sub\Meet".
                        if (string.IsNullOrEmpty(journalObject.AbsoluteFilePath))
                        {
                            if (!string.IsNullOrEmpty(CurrentFile))
                            {
                                string strArchiveFilePath = Path.GetDirectoryName(CurrentFile);
                                journalObject.AbsoluteFilePath = strArchiveFilePath.TrimEnd('\\') + "\\";
                            }
                            journalObject.AbsoluteFilePath = journalObject.AbsoluteFilePath + journalObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + journalObject.Subject;
                        }

                    }
                }

                // Nothing is written or counted while StopExportIfDemo returns true, but the
                // SingleTier progress bar below is still refreshed.
                if (!StopExportIfDemo())
                {
                    if (objPoolFolder != null)
                    {
                        if (Writer == Writers.PST)
                        {
                            // Only a true return from the PST writer's AddItem counts as
                            // success; a throw goes to the outer catch with no counter change.
                            if (m_IWriterObj.AddItem(objPoolFolder, objCrtprs))
                                bResult_AddItem = true;
                        }
                        else if (Writer == Writers.Office365EWSWriter)
                        {
                            // With the date filter on, only items whose SentOn date falls within
                            // m_FromDate..m_ToDate, both ends inclusive and compared by date only,
                            // are sent. An item outside the range leaves bResult_AddItem false and
                            // is therefore counted as a failure.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked == true)
                            {
                                if (m_FromDate.Date <= journalObject.SentOn.Date && journalObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    // With no connection the item is not sent and counts as
                                    // failed; if the Resume_Migration setting is on, the stop
                                    // status is shown on the UI thread.
                                    if (m_objDestinationForm.InternetConnectionCheck())
                                    {
                                        if (m_MailBoxWriterObj.AddItem(objPoolFolder, objCrtprs))
                                            bResult_AddItem = true;
                                    }
                                    else
                                    {
                                        if (InvokeRequired)
                                        {
                                            this.Invoke((MethodInvoker)(delegate()
                                            {
                                                if (RalteVik.Properties.Settings.Default.Resume_Migration == true)
                                                {
                                                    string strDestinationFileName = DestinationFileName;
                                                    DisplayStopStatus(strDestinationFileName, m_UniqueId);
                                                }
                                            }));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (m_objDestinationForm.InternetConnectionCheck())
                                {
                                    if (m_MailBoxWriterObj.AddItem(objPoolFolder, objCrtprs))
                                        bResult_AddItem = true;
                                }
                                else
                                {
                                    if (InvokeRequired)
                                    {
                                        this.Invoke((MethodInvoker)(delegate()
                                        {
                                            if (RalteVik.Properties.Settings.Default.Resume_Migration == true)
                                            {
                                                string strDestinationFileName = DestinationFileName;
                                                DisplayStopStatus(strDestinationFileName, m_UniqueId);
                                            }
                                        }));
                                    }
                                }
                            }
                        }

                        if (bResult_AddItem)
                        {
                            // The three success counters move together: the per-type total, its
                            // demo counterpart and the per-folder demo limit counter.
                            sjournl_counter++;
                            DEMO_sjournl_counter++;
                            m_DemoCounter++;

                            // The column written depends on the grid layout. SingleTier puts the
                            // sum of all six success counters in column 1 (Success Count),
                            // DualTierInfo puts the journal count in column 2 (Success Count), and
                            // Complete puts it in column 6 (Journals).
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                int counter = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                UpdateColumnStatus(counter, m_UniqueId, 1);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(sjournl_counter, m_UniqueId, 2);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                UpdateColumnStatus(sjournl_counter, m_UniqueId, 6);
                            }
                        }
                        else
                        {
                            // Failure calls pass the failed path, so UpdateColumnStatus appends
                            // that path to fail_dtbl when it is non-empty. The column numbers 2, 3
                            // and 0 are the ones that branch accepts.
                            fjournl_counter++;
                            DEMO_fjournl_counter++;

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                int counter = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(counter, m_UniqueId, 2, journalObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fjournl_counter, m_UniqueId, 3, journalObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fjournl_counter, m_UniqueId, 0, journalObject.AbsoluteFilePath);
                        }
                    }
                    else
                    {
                        // A missing pool folder is reported exactly like a rejected write.
                        fjournl_counter++;
                        DEMO_fjournl_counter++;

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            int counter = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(counter, m_UniqueId, 2, journalObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fjournl_counter, m_UniqueId, 3, journalObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fjournl_counter, m_UniqueId, 0, journalObject.AbsoluteFilePath);
                    }
                }

                // Progress is driven by the total of all six success counters, so journals and
                // every other item type advance the same bar.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    int counter = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float percentage = CalculatePercentage_Filewise(counter);
                    UpdateProgressbar(percentage);
                }


                if (StopExportIfDemo()) { return; }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "ExportJournal", ex);
            }

            return;
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportDistList(DistListItem distlistObject)
        {
            CreateParams objCrtprs = null;
            Folder objPoolFolder = null;
            int f_rowCount = 1;
            bool bResult_AddItem = false;
            try
            {
                objCrtprs = new CreateParams();
                objCrtprs.objGenericMsgItem = distlistObject;

                if (Writer == Writers.PST || Writer == Writers.Office365EWSWriter)
                {
                    objCrtprs.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName);
                    objCrtprs.ShortFolderPath = DestinationFolderPath;
                    objCrtprs.TempStorageFolderPath = TempPath;

                    if (m_poolFolders != null)
                    {
                        // Same null-safe folder-ID lookup as for journals, using DistList_ID.
                        if (distlistObject.DistList_ID != null && distlistObject.DistList_ID.m_objFolderID != null && !string.IsNullOrEmpty(distlistObject.DistList_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(distlistObject.DistList_ID.m_objFolderID.m_strFolderID, out objPoolFolder);
                        }

                        try
                        {
                            m_MailBoxWriterObj.AddFolder(objPoolFolder);
                        }
                        catch (Exception ex)
                        {
                            m_LogObj.LogError("Export_Progress", "ExportDistList", ex);
                        }

                        // Same path nesting as in ExportJournal: destination folder, then the
                        // destination file name, then the pool folder path with its leading
                        // backslash removed.
                        if (DestinationFolderPath != null && objPoolFolder != null) { objCrtprs.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + objPoolFolder.m_folderPath.TrimStart('\\'); }


                        // Shares m_strTempFolderId and m_DemoCounter with ExportJournal, so the
                        // 10-item demo cap is counted per folder across both item types.
                        if (Reader == Readers.OLM)
                        {
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = objPoolFolder.m_strFolderName;
                                }

                                if (m_strTempFolderId != objPoolFolder.m_strFolderName)
                                {
                                    m_strTempFolderId = objPoolFolder.m_strFolderName;
                                    m_DemoCounter = 0;
                                }

                                if (m_DemoCounter >= 10)
                                {
                                    return;
                                }
                            }
                        }

                        // Builds the fallback failed-file path from the archive directory, folder
                        // path and subject, in the same way as for journals.
                        if (string.IsNullOrEmpty(distlistObject.AbsoluteFilePath))
                        {
                            if (!string.IsNullOrEmpty(CurrentFile))
                            {
                                string strArchiveFilePath = Path.GetDirectoryName(CurrentFile);
                                distlistObject.AbsoluteFilePath = strArchiveFilePath.TrimEnd('\\') + "\\";
                            }
                            distlistObject.AbsoluteFilePath = distlistObject.AbsoluteFilePath + distlistObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + distlistObject.Subject;
                        }

                    }
                }

                if (!StopExportIfDemo())
                {
                    if (objPoolFolder != null)
                    {
                        if (Writer == Writers.PST)
                        {
                            if (m_IWriterObj.AddItem(objPoolFolder, objCrtprs))
                                bResult_AddItem = true;
                        }
                        else if (Writer == Writers.Office365EWSWriter)
                        {
                            // Date-filter and connection handling match ExportJournal; a
                            // filtered-out or unsent item counts as a failed contact.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked == true)
                            {
                                if (m_FromDate.Date <= distlistObject.SentOn.Date && distlistObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    if (m_objDestinationForm.InternetConnectionCheck())
                                    {
                                        if (m_MailBoxWriterObj.AddItem(objPoolFolder, objCrtprs))
                                            bResult_AddItem = true;
                                    }
                                    else
                                    {
                                        if (InvokeRequired)
                                        {
                                            this.Invoke((MethodInvoker)(delegate()
                                            {
                                                if (RalteVik.Properties.Settings.Default.Resume_Migration == true)
                                                {
                                                    string strDestinationFileName = DestinationFileName;
                                                    DisplayStopStatus(strDestinationFileName, m_UniqueId);
                                                }
                                            }));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (m_objDestinationForm.InternetConnectionCheck())
                                {
                                    if (m_MailBoxWriterObj.AddItem(objPoolFolder, objCrtprs))
                                        bResult_AddItem = true;
                                }
                                else
                                {
                                    if (InvokeRequired)
                                    {
                                        this.Invoke((MethodInvoker)(delegate()
                                        {
                                            if (RalteVik.Properties.Settings.Default.Resume_Migration == true)
                                            {
                                                string strDestinationFileName = DestinationFileName;
                                                DisplayStopStatus(strDestinationFileName, m_UniqueId);
                                            }
                                        }));
                                    }
                                }
                            }
                        }

                        if (bResult_AddItem)
                        {
                            // Success is booked under contacts, not under a separate
                            // distribution-list counter.
                            scontc_counter++;
                            DEMO_scontc_counter++;
                            m_DemoCounter++;

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                int counter = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                UpdateColumnStatus(counter, m_UniqueId, 1);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(scontc_counter, m_UniqueId, 2);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                // Column 3 is Contacts in the Complete layout built by
                                // AddColumnnDatatbl.
                                UpdateColumnStatus(scontc_counter, m_UniqueId, 3);
                            }
                        }
                        else
                        {
                            // The failed path goes into fail_dtbl through UpdateColumnStatus; the
                            // contact failure counter is what is passed as the count.
                            fcontc_counter++;
                            DEMO_fcontc_counter++;

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                int counter = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(counter, m_UniqueId, 2, distlistObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fcontc_counter, m_UniqueId, 3, distlistObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fcontc_counter, m_UniqueId, 0, distlistObject.AbsoluteFilePath);
                        }
                    }
                    else
                    {
                        fcontc_counter++;
                        DEMO_fcontc_counter++;

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            int counter = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(counter, m_UniqueId, 2, distlistObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fcontc_counter, m_UniqueId, 3, distlistObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fcontc_counter, m_UniqueId, 0, distlistObject.AbsoluteFilePath);
                    }
                }

                // Same SingleTier progress refresh as for journals, from the six success counters.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    int counter = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float percentage = CalculatePercentage_Filewise(counter);
                    UpdateProgressbar(percentage);
                }


                if (StopExportIfDemo()) { return; }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "ExportDistList", ex);
            }

            return;
        }


        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColumnnDatatbl()
        {
            try
            {
                if (dtbl == null) dtbl = new DataTable();

                // Guid comes first in every layout because rows are matched on Cells[0]; it is
                // hidden below.
                dtbl.Columns.Add("Guid", typeof(string));

                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    dtbl.Columns.Add("Success Count", typeof(int));
                    dtbl.Columns.Add("Fail Count", typeof(int));
                }
                else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                {
                    dtbl.Columns.Add("Source Name", typeof(string));
                    dtbl.Columns.Add("Success Count", typeof(int));
                    dtbl.Columns.Add("Fail Count", typeof(int));
                    dtbl.Columns.Add("Size (KB)", typeof(double));

                }
                else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                {
                    dtbl.Columns.Add("Source Name", typeof(string));
                    dtbl.Columns.Add("Mails", typeof(int));
                    dtbl.Columns.Add("Contacts", typeof(int));
                    dtbl.Columns.Add("Calendars", typeof(int));
                    dtbl.Columns.Add("Tasks", typeof(int));
                    dtbl.Columns.Add("Journals", typeof(int));
                    dtbl.Columns.Add("Notes", typeof(int));
                    dtbl.Columns.Add("Size (KB)", typeof(double));
                }
                // Status holds a Bitmap so that Completion, Failed and the pause handler can show
                // an image in it.
                dtbl.Columns.Add("Status", typeof(System.Drawing.Bitmap));

                bsrc = new BindingSource();
                bsrc.DataSource = dtbl;

                // Binding the BindingSource makes rows added to dtbl appear in the grid without
                // touching the grid directly.
                Current_status_grid_1.DataSource = bsrc;
                Current_status_grid_1.Refresh();
                Current_status_grid_1.Update();
                Current_status_grid_1.ScrollBars = ScrollBars.Both;

                // After binding, the key column is hidden and every visible column is set to Fill,
                // so together they share the grid width.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    Current_status_grid_1.Columns[0].Visible = false;
                    Current_status_grid_1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                {
                    Current_status_grid_1.Columns[0].Visible = false;
                    Current_status_grid_1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                {
                    Current_status_grid_1.Columns[0].Visible = false;
                    Current_status_grid_1.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[6].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[7].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[8].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Current_status_grid_1.Columns[9].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                // fail_dtbl has a single untyped column and collects one failed file path per row;
                // it is not bound to the grid.
                if (fail_dtbl == null) fail_dtbl = new DataTable();
                fail_dtbl.Columns.Add("Failed File Path");
            }

            catch (Exception ex)
            {

                m_LogObj.LogError("Export_Progress", "updateMailsStatus", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateColumnStatus(int counter, string p_guid, int p_Columnno, string p_Failed_file_path = null)
        {
            try
            {
                if (String.IsNullOrEmpty(p_Failed_file_path))
                {
                    // Each row is checked inside its own Invoke, so the cell read and the write
                    // happen on the UI thread.
                    foreach (DataGridViewRow objGridViewRw in Current_status_grid_1.Rows)
                    {
                        if (InvokeRequired)
                        {
                            this.Invoke((MethodInvoker)(delegate()
                            {
                                if (objGridViewRw.Cells[0].Value.ToString() == p_guid)
                                {
                                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier || ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                    {
                                        (objGridViewRw.Cells[p_Columnno] as DataGridViewTextBoxCell).Value = counter;
                                    }

                                    else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SmartTransfer)
                                    {
                                        if (p_Columnno == 1)
                                        {
                                            (objGridViewRw.Cells[p_Columnno + 3] as DataGridViewTextBoxCell).Value = counter;
                                        }
                                    }

                                }

                            }));
                        }
                    }
                }

                else
                if (!string.IsNullOrEmpty(p_Failed_file_path))
                {
                    // The accepted column numbers are the failure columns that the export methods
                    // pass for Complete (0), SingleTier (2) and DualTierInfo (3).
                    if (p_Columnno == 0 || p_Columnno == 3 || p_Columnno == 2)
                    {
                        if (fail_dtbl != null)
                        {
                            if (!string.IsNullOrEmpty(p_Failed_file_path))
                                fail_dtbl.Rows.Add(new object[] { p_Failed_file_path });
                            // Clearing the parameter only affects this local copy; the caller's
                            // string is unchanged.
                            p_Failed_file_path = null;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "UpdateColumnStatus", ex);
            }
        }
       
        //adding filename in a row
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRowStatus(string p_filename, string guid, int counter)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(delegate()
                    {
                        // Each new row starts with the Guid key, then zero placeholders for the
                        // two counts for SingleTier, which has no name column; otherwise the
                        // source name and three zeros for DualTierInfo, seven for Complete.
                        // For Complete that gives Guid, name, six counts and Size (8 values),
                        // leaving Status empty until Completion or Failed sets an image.
                        dtbl.Rows.Add(new object[] { guid }
                                       .Concat(ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier ? Enumerable.Repeat<object>(0, 2).ToArray() : ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo ? new object[] { p_filename }.Concat(Enumerable.Repeat<object>(0, 3)).ToArray() : new object[] { p_filename }.Concat(Enumerable.Repeat<object>(0, 7)).ToArray())
                                       .ToArray());

                    }));
                }
            }
            catch (Exception ex)
            {
                // On failure the file name, counter and guid are logged before the exception, so
                // the missing grid row can be traced to its source.
                m_LogObj.LogError("",  "", "FILE NOT ADDED TO GRID => " + p_filename);
                m_LogObj.LogError("",  "", "COUNTER IS  => " + counter);
                m_LogObj.LogError("",  "", "GUID  IS  => " + guid);
                m_LogObj.LogError("Export_Progress", "AddRowStatus", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableOrDisableGridView(bool p_Status)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(delegate()
                    {
                        Current_status_grid_1.Enabled = p_Status;
                        Current_status_grid_1.Refresh();
                    }));
                }
                else { Current_status_grid_1.Enabled = p_Status; Current_status_grid_1.Refresh(); }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "EnableOrDisableGridView", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void Completion(string guid)
        {
            try
            {
                // The global flag is set before the grid update, so it is set even if the grid
                // loop throws.
                RalteVik.Models.Common.ISCOMPLETED = true;
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(delegate()
                    {
                        foreach (DataGridViewRow objgridrow in Current_status_grid_1.Rows)
                        {
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[9].Value = RalteVik.Properties.Resources.Complete;
                                }


                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[5].Value = RalteVik.Properties.Resources.Complete;
                                }
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[3].Value = RalteVik.Properties.Resources.Complete;
                                }
                            }
                        }
                    }));
                }
                else
                {
                    foreach (DataGridViewRow objgridrow in Current_status_grid_1.Rows)
                    {
                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                        {
                            if (objgridrow.Cells[0].Value.ToString() == guid)
                            {
                                objgridrow.Cells[9].Value = RalteVik.Properties.Resources.Complete;
                            }
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                        {
                            if (objgridrow.Cells[0].Value.ToString() == guid)
                            {
                                objgridrow.Cells[5].Value = RalteVik.Properties.Resources.Complete;
                            }
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            if (objgridrow.Cells[0].Value.ToString() == guid)
                            {
                                objgridrow.Cells[3].Value = RalteVik.Properties.Resources.Complete;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "Completion", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void Failed(string guid)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(delegate()
                    {
                        foreach (DataGridViewRow objgridrow in Current_status_grid_1.Rows)
                        {
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[9].Value = RalteVik.Properties.Resources.Failed;
                                }
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[5].Value = RalteVik.Properties.Resources.Failed;
                                }
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                if (objgridrow.Cells[0].Value.ToString() == guid)
                                {
                                    objgridrow.Cells[3].Value = RalteVik.Properties.Resources.Failed;
                                }
                            }
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "Failed", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgressbar(float percentage)
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(delegate()
                    {
                        prgBarFinalStatus.Value = Convert.ToInt32(percentage);
                        percentage_progress.Text = Math.Round(percentage, 0) + " %";
                    }));
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "updateProgressbar", ex);
            }
        }  

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void pausebtn_Click(object sender, EventArgs e)
        {
            aTimer.Stop();
            PAUSED = true;
            Status_Label.Text = "Exporting Paused...";
            pausebtn.Visible = false;
            resumebtn.Visible = true;
            pauseevent.Reset();

            // i counts rows from 1, so only the row where i equals Rows.Count, the last one, is
            // changed. Example: with 3 rows the image goes on the third row.
            int i = 1;
            foreach (DataGridViewRow objgridrow in Current_status_grid_1.Rows)
            {
                if (i == Current_status_grid_1.Rows.Count)
                {
                    for (int j = 0; j < Current_status_grid_1.Columns.Count; j++)
                    {
                        // The Status column is found by name rather than by index, because its
                        // position is 3, 5 or 9 depending on the report layout.
                        if (Current_status_grid_1.Columns[j].Name.Equals("Status"))
                        {
                            objgridrow.Cells[j].Value = RalteVik.Properties.Resources.Stop_process;
                        }
                    }
                }
                i++;
            }
        }
    }
}

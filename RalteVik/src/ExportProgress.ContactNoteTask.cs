/*
 * Exports a single contact, note or task item to the chosen destination and records the outcome in
 * shared counters and the export status matrix. All three methods take the same path: build a
 * CreateParams for the item, look up its destination Folder in m_poolFolders by the item's folder
 * ID, and register that folder with m_MailBoxWriterObj. They then fill in destination and source
 * paths and, unless StopExportIfDemo reports a stop, hand the item to m_IWriterObj (PST) or
 * m_MailBoxWriterObj (Office365EWSWriter). The per-kind success and failure counters are form
 * fields shared by all item kinds, and in SingleTier reports their sums choose the matrix row and
 * drive the progress bar. In demo builds reading OLM sources, m_strTempFolderId and m_DemoCounter
 * carry an item limit from one call to the next.
 */
#region Packages
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORTEZA;
using TORTEZA.Writer;
using CreateParams = TORTEZA.Writer.CreateParams;
using TORTEZA.SysMessagingItems;
using RalteVik.Models;
using Logger;
using RalteVik;
#endregion
namespace RalteVik
{
    public partial class ExportProgress : Form
    {
        #region contact export method

        /// <summary>
        /// this method would update progress when export data and items from source to destination
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportContact(ContactItem contactObject)
        {
            // CreateParams here is the TORTEZA.Writer type, chosen by the alias in the using list,
            // so the destination fields set below belong to that writer's parameter object.
            CreateParams CreateParamObj;
            // Stays null unless the item's folder ID is found in m_poolFolders; a null folder
            // sends the item to the failure branch in step 3, so another writer type, a missing
            // pool or an unknown folder ID all end as a counted failure.
            Folder ItemFolder = null;
            bool IsItemAdded = false;
            // The initial value is never read, because every use below first assigns a sum of
            // counters.
            int f_rowCount = 1; // Initialising Details grid rowcount 

            try
            {
                #region 2.Add incoming item to correct destination folder in destination file/server.
                CreateParamObj = new CreateParams();

                CreateParamObj.objGenericMsgItem = contactObject;

                // Only these two writers get destination details and a folder lookup; for any
                // other writer the method goes straight to step 3 with no folder.
                if (Writer == Writers.PST || Writer == Writers.Office365EWSWriter)
                {
                    // 2.A. Update item destinaiton folder name
                    CreateParamObj.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName); //'DestinationFileName' is the name of destination file chosen by user.
                    CreateParamObj.ShortFolderPath = DestinationFolderPath;
                    CreateParamObj.TempStorageFolderPath = TempPath;

                    // 2.B. Update item desitnation sub-folder name
                    if (m_poolFolders != null)
                    {
                        // Each link of Contact_ID.m_objFolderID.m_strFolderID is checked, so a
                        // contact without folder identity leaves ItemFolder null instead of
                        // throwing; TryGetValue also leaves it null when the ID is not in the
                        // pool.
                        if (contactObject.Contact_ID != null && contactObject.Contact_ID.m_objFolderID != null && !string.IsNullOrEmpty(contactObject.Contact_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(contactObject.Contact_ID.m_objFolderID.m_strFolderID, out ItemFolder);
                        }
                        try
                        {
                            // The folder is registered with the mailbox writer before any item is
                            // added. This also runs when ItemFolder is null, and the catch below
                            // logs and swallows any exception so the item still goes on to export.
                            m_MailBoxWriterObj.AddFolder(ItemFolder);                           
                        }
                        catch (Exception ex)
                        {

                            m_LogObj.LogError("Export_Progress", "ExportContact", ex);
                        }
                        if (DestinationFolderPath != null && ItemFolder != null)
                        {
                            // Example: DestinationFolderPath "D:\Out\" and DestinationFileName
                            // "Backup", with an m_folderPath of "\Contacts", give
                            // "D:\Out\Backup\Contacts", because the trims leave exactly one
                            // separator at each join.
                            CreateParamObj.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + ItemFolder.m_folderPath.TrimStart('\\');
                        }
                        // The demo limit applies only to OLM sources in a demo build:
                        // m_strTempFolderId holds the previous contact's folder ID, and
                        // m_DemoCounter counts successful adds since that ID last changed.
                        if (Reader == Readers.OLM)
                        {
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = contactObject.Contact_ID.m_objFolderID.m_strFolderID;
                                }
                                if (m_strTempFolderId != contactObject.Contact_ID.m_objFolderID.m_strFolderID)
                                {
                                    m_strTempFolderId = contactObject.Contact_ID.m_objFolderID.m_strFolderID;
                                    m_DemoCounter = 0;
                                }
                                // Example: after ten contacts from the same folder have been
                                // added, m_DemoCounter is 10, so the next contact from that folder
                                // returns here before it is written or counted and before the
                                // progress bar is updated.
                                if (m_DemoCounter >= 10)
                                {
                                    return;
                                }
                            }
                         }
                        //For EML exporting need to take existing folder path and append with root folder path as many cases where folder properties folder path is empty
                           if (string.IsNullOrEmpty(contactObject.AbsoluteFilePath))
                           {
                               // When CurrentFile is set, its directory with a single trailing
                               // backslash becomes the prefix; when it is empty, AbsoluteFilePath
                               // stays null or empty, which string concatenation treats as empty,
                               // so the path is relative.
                               if (!string.IsNullOrEmpty(CurrentFile))
                               {
                                   string path = Path.GetDirectoryName(CurrentFile);
                                   contactObject.AbsoluteFilePath = path.TrimEnd('\\') + "\\";
                               }                               
                               // Example: CurrentFile "C:\Data\box.olm" with FoldePath
                               // "\Inbox\Sub\" and Subject "Team" gives "C:\Data\Inbox\Sub\Team".
                               // This path is what failure rows record below.
                               contactObject.AbsoluteFilePath = contactObject.AbsoluteFilePath + contactObject.FoldePath.TrimStart('\\').TrimEnd('\\') + "\\" + contactObject.Subject;
                           }
                    }
                }
                #endregion
                // A true result skips the add and both counters for this item, but the SingleTier
                // progress update after this block still runs.
                if (!StopExportIfDemo())
                {
                    #region 3.Adding item in destination, and updating the export matrix accordingly.
                    if (ItemFolder != null)
                    {
                        // The local file writer has no date filter and no connection check.
                        // Only a true return from AddItem counts as success.
                        if (Writer == Writers.PST)
                        {
                            if (m_IWriterObj.AddItem(ItemFolder, CreateParamObj))
                                IsItemAdded = true;
                        }
                        else if (Writer == Writers.Office365EWSWriter)
                        {
                            // The contact date filter is active only when both bounds have dates
                            // other than DateTime.MinValue. The range is inclusive on the whole
                            // day of SentOn, and a contact outside it is not added, so it lands in
                            // the failure count below.
                            if (m_FromDate.Date != DateTime.MinValue.Date && m_ToDate.Date != DateTime.MinValue.Date)
                            {
                                if (m_FromDate.Date <= contactObject.SentOn.Date && contactObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    // Connectivity is checked for each item, right before the add.
                                    if (m_objDestinationForm.InternetConnectionCheck() == true)
                                    {

                                        if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                            IsItemAdded = true;
                                    }
                                    else
                                    {
                                        // With no connection the item is not added and label4 is
                                        // hidden. The change is marshalled through Invoke only
                                        // when the call comes from another thread; if
                                        // InvokeRequired is false, the label is left as it is.
                                        if (this.InvokeRequired)
                                        {
                                            Action action = () =>
                                            {
                                                label4.Visible = false;
                                                label4.Refresh();
                                                // DoEvents pumps pending window messages so the
                                                // hidden label repaints before the export continues.
                                                Application.DoEvents();
                                            };
                                            this.Invoke(action);
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // With no date bounds set, every contact is sent as soon as the
                                // connection check passes.
                                if (m_objDestinationForm.InternetConnectionCheck() == true)
                                {
                                    if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                        IsItemAdded = true;
                                }
                                else
                                {
                                    if (this.InvokeRequired)
                                    {
                                        Action action = () =>
                                        {
                                            label4.Visible = false;
                                            label4.Refresh();
                                            Application.DoEvents();
                                        };
                                        this.Invoke(action);
                                    }
                                }
                            }
                        }
                        if (IsItemAdded)
                        {
                            scontc_counter++; // Success Contact item count
                            // The DEMO_ counters are kept apart from the report counters, and
                            // m_DemoCounter feeds the per-folder limit tested above.
                            DEMO_scontc_counter++;
                            m_DemoCounter++;

                            #region -- 3.A.Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                // Success rows pass status 1 and no path, while failure rows below
                                // pass the item's AbsoluteFilePath so the source location of the
                                // failure is kept.
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 1, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                // DualTierInfo and Complete reports number rows by the per-kind
                                // count instead of the sum. In Complete, successes pass 3 for
                                // contacts, 5 for tasks and 7 for notes, and every failure passes
                                // 0.
                                UpdateColumnStatus(scontc_counter, m_UniqueId, 2, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                UpdateColumnStatus(scontc_counter, m_UniqueId, 3, null);
                            }
                            #endregion 
                        }
                        else
                        {
                            // Reached when a folder was found but the contact was not added,
                            // because AddItem returned false, the date filter excluded it or the
                            // connection check failed.
                            fcontc_counter++;
                            DEMO_fcontc_counter++;

                            #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                // Failure rows are numbered by the sum of the six failure
                                // counters, so successes and failures each keep their own sequence
                                // of row numbers.
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 2, contactObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fcontc_counter, m_UniqueId, 3, contactObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fcontc_counter, m_UniqueId, 0, contactObject.AbsoluteFilePath);
                            #endregion 

                        }
                    }
                    else
                    {
                        // Reached when no destination folder was resolved, which includes every
                        // writer other than PST and Office365EWSWriter.
                        fcontc_counter++; // Failed Contact item count

                        #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            // For matrix calculation
                            f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(f_rowCount, m_UniqueId, 2, contactObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fcontc_counter, m_UniqueId, 3, contactObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fcontc_counter, m_UniqueId, 0, contactObject.AbsoluteFilePath);
                        #endregion 
                    }
                    #endregion  
                }
                // Progress counts only successful items, so failed or demo-skipped items do not
                // advance the bar; other report types do not update the bar here.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    // Update progress bar
                    f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float f_percentage_completed = CalculatePercentage_Filewise(f_rowCount);
                    UpdateProgressbar(f_percentage_completed);
                }
                // The result is ignored here, so only the call itself matters; the next item is
                // still checked by the guard before its add.
                StopExportIfDemo();
            }
            catch (Exception ex)
            {
                // Any exception ends work on this contact without rethrowing, and counters already
                // incremented stay as they are.
                m_LogObj.LogError("Export_Progress", "ExportContact", ex);
            }


        }

        #endregion

        #region NOTE EXPORT METHOD

        /// <summary>
        /// this method would update progress bar and call individual methods to export selected infromation from source to destination
        /// also this method would export notes items
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportNote(NoteItem noteObject)
        {
            CreateParams CreateParamObj;
            Folder ItemFolder = null;
            bool IsItemAdded = false;
            int f_rowCount = 1;
            try
            {
                #region 2.Add incoming item to correct destination folder in destination file/server.
                CreateParamObj = new CreateParams();

                CreateParamObj.objGenericMsgItem = noteObject;

                // Notes follow the same destination setup as contacts; the comments below cover
                // only where the note path differs or has its own effects.
                if (Writer == Writers.PST || Writer == Writers.Office365EWSWriter)
                {
                    // 2.A. Update item destinaiton folder name
                    CreateParamObj.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName); //'DestinationFileName' is the name of destination file chosen by user.
                    CreateParamObj.ShortFolderPath = DestinationFolderPath;
                    CreateParamObj.TempStorageFolderPath = TempPath;

                    // 2.B. Update item desitnation sub-folder name
                    if (m_poolFolders != null)
                    {
                        // Note_ID is checked link by link, so a note without folder identity
                        // leaves ItemFolder null and is counted as a failure in step 3.
                        if (noteObject.Note_ID != null && noteObject.Note_ID.m_objFolderID != null && !string.IsNullOrEmpty(noteObject.Note_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(noteObject.Note_ID.m_objFolderID.m_strFolderID, out ItemFolder);
                        }
                        try
                        {
                            // Exceptions from registering the folder are logged under ExportNote
                            // and swallowed, and the note continues.
                            m_MailBoxWriterObj.AddFolder(ItemFolder);
                        }
                        catch (Exception ex)
                        {

                            m_LogObj.LogError("Export_Progress", "ExportNote", ex);
                        }
                        if (DestinationFolderPath != null && ItemFolder != null)
                        {
                            CreateParamObj.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + ItemFolder.m_folderPath.TrimStart('\\');
                        }
                        // For notes, demo tracking compares the destination folder's
                        // m_strFolderName instead of the item's folder ID.
                        if (Reader == Readers.OLM)
                        {
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = ItemFolder.m_strFolderName;
                                }
                                if (m_strTempFolderId != ItemFolder.m_strFolderName)
                                {
                                    m_strTempFolderId = ItemFolder.m_strFolderName;
                                    m_DemoCounter++;
                                }
                                // Once m_DemoCounter reaches 10, the note returns here with no
                                // add, no counter change and no progress update.
                                if (m_DemoCounter >= 10)
                                {
                                    return;
                                }
                            }
                        }
                        // The fallback source path joins CurrentFile's directory, the note's
                        // FolderPath stripped of outer backslashes and its Subject, as in the
                        // contact method.
                        if (string.IsNullOrEmpty(noteObject.AbsoluteFilePath))
                           {
                               if (!string.IsNullOrEmpty(CurrentFile))
                               {
                                   string path = Path.GetDirectoryName(CurrentFile);
                                   noteObject.AbsoluteFilePath = path.TrimEnd('\\') + "\\";
                               }
                               noteObject.AbsoluteFilePath = noteObject.AbsoluteFilePath + noteObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + noteObject.Subject;
                           }
                    }
                }
                #endregion
                // A stop reported here skips this note entirely but still lets the progress update
                // below run.
                if (!StopExportIfDemo())
                {
                    #region 3.Adding item in destination, and updating the export matrix accordingly.
                    if (ItemFolder != null)
                    {
                        if (Writer == Writers.PST)
                        {
                            if (m_IWriterObj.AddItem(ItemFolder, CreateParamObj))
                                IsItemAdded = true;
                        }
                        else if (Writer == Writers.Office365EWSWriter)
                        {

                            // Notes use the destination form's date-filter checkbox to decide
                            // whether the m_FromDate to m_ToDate range applies, where the contact
                            // method tests the dates themselves.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked == true)
                            {
                                // The range is inclusive on whole days of SentOn; a note outside
                                // it is not added and is counted as failed.
                                if (m_FromDate.Date <= noteObject.SentOn.Date && noteObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    if (m_objDestinationForm.InternetConnectionCheck() == true)
                                    {

                                        if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                            IsItemAdded = true;
                                    }
                                    else
                                    {
                                        if (this.InvokeRequired)
                                        {
                                            Action action = () =>
                                            {
                                                label4.Visible = false;
                                                label4.Refresh();
                                                Application.DoEvents();
                                            };
                                            this.Invoke(action);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With the checkbox cleared, every note is sent as soon as the
                                // connection check passes.
                                if (m_objDestinationForm.InternetConnectionCheck() == true)
                                {
                                    if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                        IsItemAdded = true;
                                }
                                else
                                {
                                    if (this.InvokeRequired)
                                    {
                                        Action action = () =>
                                        {
                                            label4.Visible = false;
                                            label4.Refresh();
                                            Application.DoEvents();
                                        };
                                        this.Invoke(action);
                                    }
                                }
                            }
                        }
                        if (IsItemAdded)
                        {
                            snotes_counter++; // Success Note item count

                            DEMO_snotes_counter++;

                            // Each successful note raises m_DemoCounter toward the limit of 10
                            // tested above.
                            m_DemoCounter++;
                            #region -- 3.A.Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                // Example: with 4 mails and this second note exported and nothing
                                // else, the success row is 6.
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 1, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(snotes_counter, m_UniqueId, 2, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                UpdateColumnStatus(snotes_counter, m_UniqueId, 7, null);
                            }

                            #endregion 
                        }
                        else
                        {
                            // A note whose folder was found but which was not added for any reason
                            // above lands here.
                            fnotes_counter++;

                            DEMO_fnotes_counter++;

                            #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 2, noteObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fnotes_counter, m_UniqueId, 3, noteObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fnotes_counter, m_UniqueId, 0, noteObject.AbsoluteFilePath);

                            #endregion 

                        }
                    }
                    else
                    {
                        // No folder was resolved for this note, so it is counted as failed without
                        // any add attempt.
                        fnotes_counter++; // Failed Note item count
                        DEMO_fnotes_counter++;

                        #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            // For matrix calculation
                            f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(f_rowCount, m_UniqueId, 2, noteObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fnotes_counter, m_UniqueId, 3, noteObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fnotes_counter, m_UniqueId, 0, noteObject.AbsoluteFilePath);

                        #endregion 

                    }
                    #endregion  
                }
                // As with contacts, only successes move the bar, and only in SingleTier reports.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    // Update progress bar
                    f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float f_percentage_completed = CalculatePercentage_Filewise(f_rowCount);
                    UpdateProgressbar(f_percentage_completed);
                }
                // The result is unused here, as in the other item methods.
                StopExportIfDemo();
            }
            catch (Exception ex)
            {
                // The note is abandoned and logged, and the exception does not reach the caller.
                m_LogObj.LogError("Export_Progress", "ExportNote", ex);
            }
        }
        #endregion
        #region TASK EXPORT METHOD

        /// <summary>
        /// this method would update progress bar and call individual methods to export selected information from source to destination.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportTask(TaskItem taskObject)
        {

            CreateParams CreateParamObj;
            Folder ItemFolder = null;
            bool IsItemAdded = false;
            int f_rowCount = 1;
            try
            {
                #region 2.Add incoming item to correct destination folder in destination file/server.
                CreateParamObj = new CreateParams();

                CreateParamObj.objGenericMsgItem = taskObject;

                if (Writer == Writers.PST || Writer == Writers.Office365EWSWriter)
                {
                    // 2.A. Update item destinaiton folder name
                    CreateParamObj.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName); //'DestinationFileName' is the name of destination file chosen by user.
                    CreateParamObj.ShortFolderPath = DestinationFolderPath;
                    CreateParamObj.TempStorageFolderPath = TempPath;

                    // 2.B. Update item desitnation sub-folder name
                    if (m_poolFolders != null)
                    {
                        // Task_ID is checked link by link; a task with no usable folder ID or an
                        // ID missing from the pool keeps ItemFolder null.
                        if (taskObject.Task_ID != null && taskObject.Task_ID.m_objFolderID != null && !string.IsNullOrEmpty(taskObject.Task_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(taskObject.Task_ID.m_objFolderID.m_strFolderID, out ItemFolder);
                        }
                        try
                        {
                            // Exceptions from registering the folder are logged under ExportTask
                            // and swallowed.
                            m_MailBoxWriterObj.AddFolder(ItemFolder);

                        }
                        catch (Exception ex)
                        {

                            m_LogObj.LogError("Export_Progress", "ExportTask", ex);
                        }

                        if (DestinationFolderPath != null && ItemFolder != null)
                        {
                            CreateParamObj.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + ItemFolder.m_folderPath.TrimStart('\\');
                        }
                        // Like notes, task demo tracking keys on the destination folder's
                        // m_strFolderName; like contacts, it resets m_DemoCounter to 0 when that
                        // name changes, so the limit of 10 applies per folder.
                        if (Reader == Readers.OLM)
                        {
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = ItemFolder.m_strFolderName;
                                }
                                if (m_strTempFolderId != ItemFolder.m_strFolderName)
                                {
                                    m_strTempFolderId = ItemFolder.m_strFolderName;
                                    m_DemoCounter = 0;
                                }
                                // An eleventh task from the same folder returns here unexported
                                // and uncounted.
                                if (m_DemoCounter >= 10)
                                {
                                    return;
                                }
                            }
                        }
                        // Example: CurrentFile "C:\Data\box.olm" with FolderPath "\Tasks\" and
                        // Subject "Call" gives "C:\Data\Tasks\Call".
                        if (string.IsNullOrEmpty(taskObject.AbsoluteFilePath))
                           {
                               if (!string.IsNullOrEmpty(CurrentFile))
                               {
                                   string path = Path.GetDirectoryName(CurrentFile);
                                   taskObject.AbsoluteFilePath = path.TrimEnd('\\') + "\\";
                               }
                               taskObject.AbsoluteFilePath = taskObject.AbsoluteFilePath + taskObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + taskObject.Subject;
                           }
                    }
                }
                #endregion
                if (!StopExportIfDemo())
                {
                    #region 3.Adding item in destination, and updating the export matrix accordingly.
                    if (ItemFolder != null)
                    {
                        if (Writer == Writers.PST)
                        {
                            if (m_IWriterObj.AddItem(ItemFolder, CreateParamObj))
                                IsItemAdded = true;
                        }
                        else if (Writer == Writers.Office365EWSWriter)
                        {

                            // Tasks, like notes, let the date-filter checkbox decide whether the
                            // inclusive date range on SentOn applies.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked == true)
                            {
                                if (m_FromDate.Date <= taskObject.SentOn.Date && taskObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    if (m_objDestinationForm.InternetConnectionCheck() == true)
                                    {

                                        if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                            IsItemAdded = true;
                                    }
                                    else
                                    {
                                        // With no connection the task is not added and is counted
                                        // as failed, and label4 is hidden through Invoke when
                                        // called from another thread.
                                        if (this.InvokeRequired)
                                        {
                                            Action action = () =>
                                            {
                                                label4.Visible = false;
                                                label4.Refresh();
                                                Application.DoEvents();
                                            };
                                            this.Invoke(action);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With the checkbox cleared, every task is sent as soon as the
                                // connection check passes.
                                if (m_objDestinationForm.InternetConnectionCheck() == true)
                                {
                                    if (m_MailBoxWriterObj.AddItem(ItemFolder, CreateParamObj))
                                        IsItemAdded = true;
                                }
                                else
                                {
                                    if (this.InvokeRequired)
                                    {
                                        Action action = () =>
                                        {
                                            label4.Visible = false;
                                            label4.Refresh();
                                            Application.DoEvents();
                                        };
                                        this.Invoke(action);
                                    }
                                }
                            }

                        }
                        if (IsItemAdded)
                        {
                            stsk_counter++; // Success Task item count
                            DEMO_stsk_counter++;
                            // Each successful task counts toward the per-folder demo limit.
                            m_DemoCounter++;
                            #region -- 3.A.Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                // The success row is the running total of successes of every kind,
                                // including the task just counted.
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 1, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(stsk_counter, m_UniqueId, 2, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                // Complete reports tag task successes with 5.
                                UpdateColumnStatus(stsk_counter, m_UniqueId, 5, null);
                            }

                            #endregion 
                        }
                        else
                        {
                            // Reached when the task had a folder but AddItem returned false, the
                            // date filter excluded it or the connection check failed.
                            ftsk_counter++;
                            DEMO_ftsk_counter++;


                            #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For matrix calculation
                                f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 2, taskObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(ftsk_counter, m_UniqueId, 3, taskObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(ftsk_counter, m_UniqueId, 0, taskObject.AbsoluteFilePath);

                            #endregion 

                        }
                    }
                    else
                    {
                        // No destination folder was resolved for this task, so it is counted as
                        // failed without any add attempt.
                        ftsk_counter++;
                        DEMO_ftsk_counter++;


                        #region -- 3.B. Storing export status to records for debug (Insert ROW in Detail Matrix) --

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            // For matrix calculation
                            f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(f_rowCount, m_UniqueId, 2, taskObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(ftsk_counter, m_UniqueId, 3, taskObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(ftsk_counter, m_UniqueId, 0, taskObject.AbsoluteFilePath);

                        #endregion 

                    }
                    #endregion  
                }

                // Only the success sum drives the percentage passed to UpdateProgressbar.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    // Update progress bar
                    f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float f_percentage_completed = CalculatePercentage_Filewise(f_rowCount);
                    UpdateProgressbar(f_percentage_completed);
                }
                StopExportIfDemo();
            }
            catch (Exception ex)
            {
                // The task is abandoned and logged under ExportTask, and counters already changed
                // stay as they are.
                m_LogObj.LogError("Export_Progress", "ExportTask", ex);
            }
        }
        #endregion
    }
}

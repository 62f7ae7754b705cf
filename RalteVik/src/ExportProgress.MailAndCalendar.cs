/*
 * Takes the items a reader raises through its found-events, sends each one to a per-type exporter
 * chosen by its IPM class type, and writes mail and calendar items to the chosen destination. The
 * destination is m_IWriterObj for the PST writer or m_MailBoxWriterObj for the Office 365 EWS
 * writer. Each event handler exports one item and then waits on pauseevent, so the reader's next
 * item is held back until that handle is signalled. ExportItem runs every export under
 * lock_object, so the shared success and failure counters, the demo counter and the pooled Folder
 * objects change for one item at a time. ExportMail and ExportCalender follow the same path: fill
 * CreateParams, find the target Folder in m_poolFolders by the item's folder id, apply the demo
 * per-folder cap, write the item, then raise a success or failure counter and report it through
 * UpdateColumnStatus and the progress bar.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Logger;
using TORTEZA.SysMessagingItems;
using TORTEZA.Reader;
using TORTEZA.MessagingHelper;
using RalteVik.Models;
using TORTEZA.Writer;
using CreateParams = TORTEZA.Writer.CreateParams;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RalteVik
{
    public partial class ExportProgress : Form
    {
        #region "Reader's Event Implementation"
        /// <summary>
        /// Handles a distribution list from the reader: export first, then block on pauseevent
        /// until it is signalled. Any exception is logged and kept here, so it never reaches the
        /// reader that raised the event. The handlers below for journals, notes, tasks, contacts
        /// and calendar items follow this same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventDistListFound(object p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                // The wait comes after the export, so an item that is already being exported
                // always finishes before a pause takes effect.
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventDistListFound", ex);
            }
        }
        /// <summary>
        /// Journal handler; the same export-then-wait pattern as the distribution list handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventJournalFound(TORTEZA.SysMessagingItems.JournalItem p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventJournalFound", ex);
            }
        }
        /// <summary>
        /// Sticky-note handler; it is routed to ExportNote through the IPM_STICKYNOTE case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventNoteFound(TORTEZA.SysMessagingItems.NoteItem p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventNoteFound", ex);
            }
        }
        /// <summary>
        /// Task handler; it is routed to ExportTask through the IPM_TASK case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventTaskFound(TORTEZA.SysMessagingItems.TaskItem p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventTaskFound", ex);
            }
        }
        /// <summary>
        /// Contact handler; it is routed to ExportContact through the IPM_CONTACT case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventContactFound(TORTEZA.SysMessagingItems.ContactItem p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventContactFound", ex);
            }
        }
        /// <summary>
        /// Calendar handler; it is routed to ExportCalender through the IPM_APPOINTMENT case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void p_IReaderObj_eventCalendarFound(TORTEZA.SysMessagingItems.AppointmentItem p_obj)
        {
            try
            {
                this.ExportItem(p_obj);
                pauseevent.WaitOne();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eventCalendarFound", ex);
            }

        }
        #endregion


        #region "Events Handler and functions"

        /// <summary>
        /// Central dispatcher for every found-event. It reads the item's m_objIPMClassType and
        /// calls the matching Export* method. It returns false only for a null item. Every other
        /// path returns true, including unhandled class types and exceptions that were caught and
        /// logged, so the return value tells nothing about whether the write succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ExportItem(object p_ObjectItem)
        {
            try
            {
                if (p_ObjectItem == null)
                    return false;

                // This cast assumes every reader item derives from GenericMessageItem. If an
                // object does not, the cast throws InvalidCastException, which the outer catch
                // logs, and the method still returns true.
                GenericMessageItem obj = (GenericMessageItem)p_ObjectItem;

                TORTEZA.SysMessagingItems.IPMClassType ipmType = obj.m_objIPMClassType;

                // Every exporter reads and changes shared instance state: the counters,
                // m_DemoCounter, m_strTempFolderId and the m_folderPath of pooled folders. Holding
                // the lock for the whole switch keeps two events from interleaving those updates.
                lock (lock_object)
                {
                    // The class type, not the runtime type, picks the branch, so the cast in each
                    // case throws if an item's type tag does not match its class.
                    switch (ipmType)
                    {
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_NOTE:
                            {
                                Mail mailObject = (Mail)obj;
                                ExportMail(mailObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_APPOINTMENT:
                            {
                                // Appointment and contact items are cast from the original
                                // parameter, and the other types from obj. Both refer to the same
                                // object, so the result is the same.
                                AppointmentItem calendarObject = (AppointmentItem)p_ObjectItem;
                                ExportCalender(calendarObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_CONTACT:
                            {
                                ContactItem contactObject = (ContactItem)p_ObjectItem;
                                ExportContact(contactObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_TASK:
                            {
                                TaskItem taskObject = (TaskItem)obj;
                                ExportTask(taskObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_JOURNAL:
                            {
                                JournalItem journalObject = (JournalItem)obj;
                                ExportJournal(journalObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_STICKYNOTE:
                            {
                                NoteItem noteObject = (NoteItem)obj;
                                ExportNote(noteObject);
                            }
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_DISTLIST:
                            {
                                DistListItem dlistObject = (DistListItem)obj;
                                ExportDistList(dlistObject);
                            }
                            break;
                        // Activity, post and plain IPM items are accepted but nothing is written
                        // for them, and no counter changes.
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_ACTIVITY:
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM_POST:
                            break;
                        case TORTEZA.SysMessagingItems.IPMClassType.IPM:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "ExportItem", ex);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportMail(Mail mailObject)
        {
            // The starting value of 1 is only a placeholder. Each branch that uses f_rowCount sets
            // it first.
            int f_rowCount = 1;

            try
            {
                // CreateParams carries the item and its destination paths to the writer's AddItem
                // call. Its fields are filled only for the PST and EWS writers.
                CreateParams f_objCreateInstance = new CreateParams();
                f_objCreateInstance.objGenericMsgItem = mailObject;

                Folder folderObj = null;
                bool contextStatus = false;

                if (Writer == RalteVik.Models.Writers.PST || Writer == RalteVik.Models.Writers.Office365EWSWriter)
                {   
                    f_objCreateInstance.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName);
                    f_objCreateInstance.ShortFolderPath = DestinationFolderPath;
                    f_objCreateInstance.TempStorageFolderPath = TempPath;

                    // If the folder pool is missing or has no entry for the folder id, folderObj
                    // stays null. That skips all path building, and the item is counted as failed
                    // below.
                    if (m_poolFolders != null)
                    {
                        string folderId = string.Empty;

                        // Each link of the id chain is checked for null before the lookup, and an
                        // empty folder id also leaves folderObj null.
                        if (mailObject.m_objMailID != null && mailObject.m_objMailID.m_objFolderID != null && !string.IsNullOrEmpty(mailObject.m_objMailID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(mailObject.m_objMailID.m_objFolderID.m_strFolderID, out folderObj);

                        }

                        if (folderObj != null)
                        {
                            try
                            {
                                // AddFolder is called on the mailbox writer for every mail item
                                // whose folder was found, whatever writer is selected. An
                                // exception here is only logged, and the export still goes on to
                                // write the item.
                                m_MailBoxWriterObj.AddFolder(folderObj);
                            }
                            catch (Exception ex)
                            {
                                m_LogObj.LogError("Export_Progress", "ExportMail", ex);
                            }

                            if (DestinationFolderPath != null)
                            {
                                // For every reader except PFC, the pooled folder's m_folderPath is
                                // overwritten with its display name. Because folderObj comes from
                                // the shared pool, this change is kept for later items in the same
                                // folder.
                                if (Reader != RalteVik.Models.Readers.PFC)
                                {
                                    folderObj.m_folderPath = folderObj.m_strFolderName;
                                }
                                else
                                {
                                    // For PFC, m_folderPath is replaced only in singleton mode,
                                    // and then by the mailbox file name without its extension.
                                    // Otherwise the reader's own path is kept.
                                    if (isSingleTon)
                                    {
                                        folderObj.m_folderPath = Path.GetFileNameWithoutExtension(m_MailboxName);
                                    }
                                }

                                // Example: DestinationFolderPath "C:\Out\", DestinationFileName
                                // "Box" and m_folderPath "\Inbox" give "C:\Out\Box\Inbox". TrimEnd
                                // and TrimStart keep the backslashes at the joins from doubling.
                                f_objCreateInstance.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + folderObj.m_folderPath.TrimStart('\\');
                            }

                            // Demo cap for OLM input: at most 10 exported items per source folder.
                            if (RalteVik.Models.Common.IsDemoVersion)
                            {
                                // Messages
                                if (Reader == RalteVik.Models.Readers.OLM)
                                {
                                    if (m_strTempFolderId == null)
                                    {
                                        m_strTempFolderId = mailObject.m_objMailID.m_objFolderID.m_strFolderID;
                                    }

                                    // A change of folder id resets the counter. For example, after
                                    // 10 items from folder A, an 11th item from A is dropped, but
                                    // the first item from folder B starts again at 0 and is
                                    // exported.
                                    if (m_strTempFolderId != mailObject.m_objMailID.m_objFolderID.m_strFolderID)
                                    {
                                        m_strTempFolderId = mailObject.m_objMailID.m_objFolderID.m_strFolderID;
                                        m_DemoCounter = 0;
                                    }

                                    // Returning here skips the write, the counters and the
                                    // progress update, so a capped item is counted neither as a
                                    // success nor as a failure. The finally block still runs and
                                    // removes any EML file.
                                    if (m_DemoCounter >= 10)
                                        return;
                                }
                            }

                            // EML, MSG, DBX and NSF readers skip the EML conversion. Every other
                            // reader converts the mail object to an EML file in TempPath before it
                            // is written.
                            if (Reader != RalteVik.Models.Readers.EML
                                && Reader != RalteVik.Models.Readers.MSG
                                && Reader != RalteVik.Models.Readers.DBX
                                && Reader != RalteVik.Models.Readers.NSF
                                )
                            {
                                try
                                {
                                    // convertEmailItemToEml takes mailObject by ref, so the call
                                    // may replace the object that is written later. A conversion
                                    // failure is logged and the item is still handed to the
                                    // writer.
                                    MailManipulator objMailManipulator = new MailManipulator();

                                    //convert email object to EML
                                    objMailManipulator.convertEmailItemToEml(ref mailObject, mailObject.m_strEMLFilePath, TempPath);

                                    // Attachment data is released as soon as the conversion is
                                    // done.
                                    objMailManipulator.release_attachment_Data();
                                    objMailManipulator = null;
                                }
                                catch (Exception ex)
                                {
                                    m_LogObj.LogError("Export_Progress", "ExportMail", ex);
                                }
                            }

                            // AbsoluteFilePath is only built when the reader left it empty. It
                            // identifies the item in failure reports. Example: CurrentFile
                            // "D:\in\box.olm", folder "\Inbox\" and subject "Hi" give
                            // "D:\in\Inbox\Hi".
                            if (string.IsNullOrEmpty(mailObject.AbsoluteFilePath))
                            {
                                if (!string.IsNullOrEmpty(CurrentFile))
                                {
                                    // If CurrentFile is empty, AbsoluteFilePath is still null
                                    // here. String concatenation treats null as empty, so the path
                                    // then starts at the folder segment.
                                    string f_temp = Path.GetDirectoryName(CurrentFile);
                                    mailObject.AbsoluteFilePath = f_temp.TrimEnd('\\') + "\\";
                                }

                                // PFC builds the path from the pooled folder's m_folderPath, which
                                // may have been replaced above. Other readers use the item's own
                                // FolderPath.
                                if (Reader == RalteVik.Models.Readers.PFC)
                                {
                                    mailObject.AbsoluteFilePath = mailObject.AbsoluteFilePath + folderObj.m_folderPath.TrimStart('\\').TrimEnd('\\') + "\\" + mailObject.Subject;
                                }
                                else
                                {
                                    mailObject.AbsoluteFilePath = mailObject.AbsoluteFilePath + mailObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + mailObject.Subject;
                                }
                            }
                        }
                    }
                }

                // StopExportIfDemo is checked before the write. When it returns true, the item is
                // neither written nor counted, and the progress bar is not updated.
                if (!StopExportIfDemo())
                {
                    // A null folderObj means no destination was resolved, so the item goes
                    // straight to the failure counters in the else branch.
                    if (folderObj != null)
                    {
                        // The PST writer uses m_IWriterObj, and the EWS writer uses
                        // m_MailBoxWriterObj. Only a true return from AddItem marks the item as
                        // exported.
                        if (Writer == RalteVik.Models.Writers.PST)
                        {
                            if (m_IWriterObj.AddItem(folderObj, f_objCreateInstance))
                                contextStatus = true;
                        }
                        else if (Writer == RalteVik.Models.Writers.Office365EWSWriter)
                        {
                            // With the date filter on, a mail is sent only if its received date
                            // falls in m_FromDate..m_ToDate, with both ends included and times
                            // ignored. An item outside the range leaves contextStatus false, so it
                            // is counted as a failure rather than skipped.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked)
                            {
                                if (m_FromDate.Date <= mailObject.ReceivedDateTime.Date && mailObject.ReceivedDateTime.Date <= m_ToDate.Date)
                                {
                                    if (m_objDestinationForm.InternetConnectionCheck())
                                    {
                                        if (m_MailBoxWriterObj.AddItem(folderObj, f_objCreateInstance))
                                            contextStatus = true;
                                    }
                                    else
                                    {
                                        // With no connection, the item is not sent and counts as a
                                        // failure. The static isInternetMessageFlagFailed flag is
                                        // set through Invoke on the form's thread, and only when
                                        // this code runs on another thread.
                                        if (this.InvokeRequired)
                                        {
                                            MethodInvoker g = delegate
                                            {
                                                RalteVik.ExportProgress.isInternetMessageFlagFailed = true;
                                            };
                                            this.Invoke(g);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                // Without the date filter, every mail is sent as long as the
                                // connection check passes. With no connection, it follows the same
                                // failure-flag path as above.
                                if (m_objDestinationForm.InternetConnectionCheck())
                                {
                                    if (m_MailBoxWriterObj.AddItem(folderObj, f_objCreateInstance))
                                        contextStatus = true;
                                }
                                else
                                {

                                    if (this.InvokeRequired)
                                    {
                                        MethodInvoker g = delegate
                                        {
                                            RalteVik.ExportProgress.isInternetMessageFlagFailed = true;
                                        };
                                        this.Invoke(g);
                                    }
                                }
                            }
                        }

                        // sm_counter feeds the report totals. DEMO_sm_counter and m_DemoCounter
                        // are raised alongside it, and only m_DemoCounter drives the per-folder
                        // demo cap above.
                        if (contextStatus)
                        {
                            sm_counter++;
                            DEMO_sm_counter++;
                            m_DemoCounter++;

                            // In SingleTier mode, the report row is the total success count across
                            // all item types. For example, sm 3, scal 2 and nothing else gives row
                            // 5. The other modes pass the mail-only count.
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 1, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(sm_counter, m_UniqueId, 2, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                UpdateColumnStatus(sm_counter, m_UniqueId, 2, null);
                            }
                        }
                        else
                        {
                            // Failures pass AbsoluteFilePath to UpdateColumnStatus so the report
                            // can name the item; successes pass null.
                            fm_counter++;
                            DEMO_fm_counter++;

                            // In SingleTier mode, the failure row is the total of the six failure
                            // counters.
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 2, mailObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fm_counter, m_UniqueId, 3, mailObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fm_counter, m_UniqueId, 0, mailObject.AbsoluteFilePath);
                        }
                    }
                    else
                    {
                        // This branch has the same booking as the failure branch above, for mail
                        // whose destination folder was never resolved.
                        fm_counter++;
                        DEMO_fm_counter++;

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(f_rowCount, m_UniqueId, 2, mailObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fm_counter, m_UniqueId, 3, mailObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fm_counter, m_UniqueId, 0, mailObject.AbsoluteFilePath);
                    }

                    // Progress is only recalculated in SingleTier mode. It is based on the total
                    // success count, so failures do not move the bar.
                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                    {
                        f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                        float percetage = CalculatePercentage_Filewise(f_rowCount);
                        UpdateProgressbar(percetage);
                    }

                    // StopExportIfDemo is called again after the item is booked, so the counters
                    // just raised can be checked. Its return value is not used here.
                    StopExportIfDemo();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "ExportMail", ex);
            }
            finally
            {
                //delete eml 
                try
                {
                    // The finally block removes the temporary EML file even after an early return
                    // or an exception. A failure to delete is ignored, so cleanup can never hide
                    // the export's own outcome.
                    if (mailObject != null)
                    {
                        if (!string.IsNullOrEmpty(mailObject.m_strEMLFilePath))
                        {
                            if (File.Exists(mailObject.m_strEMLFilePath))
                                File.Delete(mailObject.m_strEMLFilePath);
                        }
                    }
                }
                catch (Exception ex2)
                {

                }
            }
        }

        /// <summary>
        /// Calendar counterpart of ExportMail. The date filter uses SentOn, and the PST path counts
        /// success only when AddItem returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCalender(AppointmentItem calendarObject)
        {
            // f_rowCount works as in ExportMail: every branch that reads it sets it first.
            int f_rowCount = 1;
            try
            {
                CreateParams f_objCreateInstance = new CreateParams();
                f_objCreateInstance.objGenericMsgItem = calendarObject;

                Folder folderObj = null;
                bool contextStatus = false;

                if (Writer == RalteVik.Models.Writers.PST || Writer == RalteVik.Models.Writers.Office365EWSWriter)
                {
                    f_objCreateInstance.DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(DestinationFileName);
                    f_objCreateInstance.ShortFolderPath = DestinationFolderPath;
                    f_objCreateInstance.TempStorageFolderPath = TempPath;


                    // The calendar export has no EML conversion step. Apart from that, the folder
                    // lookup and CreateParams setup match the mail path.
                    if (m_poolFolders != null)
                    {
                        if (calendarObject.Appointment_ID != null && calendarObject.Appointment_ID.m_objFolderID != null && !string.IsNullOrEmpty(calendarObject.Appointment_ID.m_objFolderID.m_strFolderID))
                        {
                            m_poolFolders.TryGetValue(calendarObject.Appointment_ID.m_objFolderID.m_strFolderID, out folderObj);
                        }

                        // AddFolder is called whenever the pool exists, including when the lookup
                        // left folderObj null. Any exception from it is logged, and the export
                        // goes on.
                        try
                        {
                            m_MailBoxWriterObj.AddFolder(folderObj);
                        }
                        catch (Exception ex)
                        {
                            m_LogObj.LogError("Export_Progress", "ExportCalender", ex);
                        }

                        // The destination folder path is built only when a folder was resolved.
                        // Unlike the mail path, calendar items keep the pooled folder's
                        // m_folderPath as it is.
                        if (DestinationFolderPath != null && folderObj != null)
                        {
                            f_objCreateInstance.DestinationFolderPath = DestinationFolderPath.TrimEnd('\\') + "\\" + DestinationFileName + "\\" + folderObj.m_folderPath.TrimStart('\\');
                        }

                        // This is the same OLM demo cap as for mail: 10 items per source folder,
                        // with the counter reset whenever the folder id changes.
                        if (RalteVik.Models.Common.IsDemoVersion)
                        {
                            // Messages
                            if (Reader == RalteVik.Models.Readers.OLM)
                            {
                                if (m_strTempFolderId == null)
                                {
                                    m_strTempFolderId = calendarObject.Appointment_ID.m_objFolderID.m_strFolderID;
                                }

                                if (m_strTempFolderId != calendarObject.Appointment_ID.m_objFolderID.m_strFolderID)
                                {
                                    m_strTempFolderId = calendarObject.Appointment_ID.m_objFolderID.m_strFolderID;
                                    m_DemoCounter = 0;
                                }

                                // An early return skips counting, progress and the trailing
                                // StopExportIfDemo call.
                                if (m_DemoCounter >= 10)
                                    return;
                            }
                        }

                        // This builds the identifying path for failure reports in the same way as
                        // for mail, but it always uses the item's FolderPath, whatever the reader.
                        if (string.IsNullOrEmpty(calendarObject.AbsoluteFilePath))
                        {
                            if (!string.IsNullOrEmpty(CurrentFile))
                            {
                                string f_temp = Path.GetDirectoryName(CurrentFile);
                                calendarObject.AbsoluteFilePath = f_temp.TrimEnd('\\') + "\\";
                            }
                            calendarObject.AbsoluteFilePath = calendarObject.AbsoluteFilePath + calendarObject.FolderPath.TrimStart('\\').TrimEnd('\\') + "\\" + calendarObject.Subject;
                        }
                    }
                }

                // Only the write and the success or failure booking depend on this check. The
                // progress update and the second StopExportIfDemo call below run even when it
                // returns true.
                if (!StopExportIfDemo())
                {
                    if (folderObj != null)
                    {
                        if (Writer == RalteVik.Models.Writers.PST)
                        {
                            //Append message into output file
                            // As for mail, only a true return from AddItem counts as success.
                            if (m_IWriterObj.AddItem(folderObj, f_objCreateInstance))
                                contextStatus = true;
                        }
                        else if (Writer == RalteVik.Models.Writers.Office365EWSWriter)
                        {
                            // With the date filter on, an appointment outside the range leaves
                            // contextStatus false, so it is counted as a failure rather than
                            // skipped.
                            if (m_objDestinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked)
                            {
                                if (m_FromDate.Date <= calendarObject.SentOn.Date && calendarObject.SentOn.Date <= m_ToDate.Date)
                                {
                                    if (m_objDestinationForm.InternetConnectionCheck())
                                    {
                                        if (m_MailBoxWriterObj.AddItem(folderObj, f_objCreateInstance))
                                            contextStatus = true;
                                    }
                                    else
                                    {

                                        // A lost connection sets the calendar-specific static flag
                                        // isInternetCalendarFlagFailed, again through Invoke and
                                        // only from another thread.
                                        if (this.InvokeRequired)
                                        {
                                            MethodInvoker g = delegate
                                            {
                                                RalteVik.ExportProgress.isInternetCalendarFlagFailed = true;
                                            };
                                            this.Invoke(g);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without the date filter, every appointment is sent as long as
                                // the connection check passes.
                                if (m_objDestinationForm.InternetConnectionCheck())
                                {
                                    if (m_MailBoxWriterObj.AddItem(folderObj, f_objCreateInstance))
                                        contextStatus = true;
                                }
                                else
                                {
                                    if (this.InvokeRequired)
                                    {

                                        MethodInvoker g = delegate
                                        {
                                            RalteVik.ExportProgress.isInternetCalendarFlagFailed = true;
                                        };
                                        this.Invoke(g);
                                    }
                                }
                            }
                        }

                        // Successes raise scal_counter, DEMO_scal_counter and the per-folder
                        // m_DemoCounter, which the demo cap reads.
                        if (contextStatus)
                        {
                            scal_counter++;
                            DEMO_scal_counter++;
                            m_DemoCounter++;

                            // SingleTier reports the total success count across all item types.
                            // DualTierInfo and Complete report the calendar-only count, with 2 and
                            // 4 respectively as the third argument.
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 1, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            {
                                UpdateColumnStatus(scal_counter, m_UniqueId, 2, null);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            {
                                UpdateColumnStatus(scal_counter, m_UniqueId, 4, null);
                            }
                        }
                        else
                        {
                            // Failures are booked in fcal_counter, and the item's AbsoluteFilePath
                            // goes with the report entry.
                            fcal_counter++;
                            DEMO_fcal_counter++;

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                                UpdateColumnStatus(f_rowCount, m_UniqueId, 2, calendarObject.AbsoluteFilePath);
                            }
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                                UpdateColumnStatus(fcal_counter, m_UniqueId, 3, calendarObject.AbsoluteFilePath);
                            else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                UpdateColumnStatus(fcal_counter, m_UniqueId, 0, calendarObject.AbsoluteFilePath);
                        }
                    }
                    else
                    {
                        // An appointment whose folder could not be resolved is booked as a
                        // calendar failure in the same way.
                        fcal_counter++;
                        DEMO_fcal_counter++;

                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            f_rowCount = fm_counter + fcal_counter + fcontc_counter + ftsk_counter + fjournl_counter + fnotes_counter;
                            UpdateColumnStatus(f_rowCount, m_UniqueId, 2, calendarObject.AbsoluteFilePath);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                            UpdateColumnStatus(fcal_counter, m_UniqueId, 3, calendarObject.AbsoluteFilePath);
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                            UpdateColumnStatus(fcal_counter, m_UniqueId, 0, calendarObject.AbsoluteFilePath);
                    }
                }

                // The SingleTier progress update runs whenever the code reaches it, even when
                // StopExportIfDemo returned true above. Its percentage comes from the combined
                // success total.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                {
                    f_rowCount = sm_counter + scal_counter + scontc_counter + stsk_counter + sjournl_counter + snotes_counter;
                    float percetage = CalculatePercentage_Filewise(f_rowCount);
                    UpdateProgressbar(percetage);
                }

                // The demo stop check runs once more after each calendar item, and its return
                // value is ignored.
                StopExportIfDemo();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Export_Progress", "ExportCalender", ex);
            }
        }


        #endregion

    }

}

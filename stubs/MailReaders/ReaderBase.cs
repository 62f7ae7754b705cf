// Replacements for the maker's reader plug-ins, which can't be had here. Each reader opens one
// source (a file, or for EML/MSG a folder of files), reports the mailbox and its folders through
// eGetMailbox/eGetFolder and each item through eGetMail, as ExportProgress expects of an IReader2:
// a source, or an item of it, that can't be read makes Scan and GetFolderItems return false.
// The real reading is done by served packages (MimeKit, MsgReader).
using System;
using System.Collections.Generic;
using TORTEZA.MailExaminerCommon;
using TORTEZA.Reader.Reader2;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MailReaders
{
    /// <summary>
    /// What every reader shares: the events, the folder list and the scan, item and stop logic.
    /// A reader only says which folders its source holds and how to read one item.
    /// </summary>
    public abstract class ReaderBase : IReader2
    {
        public event MailFound eGetMail;
        public event CalendarFound eventCalendarFound;
        public event ContactFound eventContactFound;
        public event JournalFound eventJournalFound;
        public event TaskFound eventTaskFound;
        public event NoteFound eventNoteFound;
        public event DistributionListFound eventDistListFound;
        public event FolderFound eGetFolder;
        public event UpdatePercentage eGetPercentage;
        public event MailboxFound eGetMailbox;

        /// <summary>
        /// A folder of the source and the items (whatever the reader needs to read each) in it.
        /// </summary>
        protected class SourceFolder
        {
            public Folder Folder;
            public List<object> Items = new List<object>();
        }

        protected readonly CreateParam m_objCreateParam;
        protected readonly List<SourceFolder> m_folders = new List<SourceFolder>();
        private volatile bool m_bStop;
        private int m_iDone;
        private int m_iTotal;

        protected ReaderBase(CreateParam p_objCreateParam, string p_strId)
        {
            m_objCreateParam = p_objCreateParam;
        }

        protected string SourcePath
        {
            get { return m_objCreateParam.m_strSourcePath; }
        }

        /// <summary>
        /// Fills m_folders (parents before their children) and returns the mailbox name; throws
        /// when the source can't be read.
        /// </summary>
        protected abstract string Open();

        /// <summary>
        /// Reads one item of the folder into a messaging item.
        /// </summary>
        protected abstract GenericMessageItem ReadItem(SourceFolder p_folder, object p_item);

        protected SourceFolder AddFolder(string p_strId, string p_strParentId, string p_strName, string p_strPath, string p_strMailbox)
        {
            SourceFolder folder = new SourceFolder();
            folder.Folder = new Folder();
            folder.Folder.m_objFolderID = new FolderID { m_strFolderID = p_strId };
            folder.Folder.m_parentFolderID = p_strParentId ?? string.Empty;
            folder.Folder.m_strFolderName = p_strName;
            folder.Folder.m_folderPath = p_strPath;
            folder.Folder.m_strMailboxName = p_strMailbox;
            m_folders.Add(folder);
            return folder;
        }

        public bool Scan(ScanParams p_objScanParams)
        {
            string mailbox;
            m_folders.Clear();
            m_bStop = false;
            try
            {
                mailbox = Open();
            }
            catch (Exception)
            {
                return false;
            }
            m_iDone = 0;
            m_iTotal = 0;
            foreach (SourceFolder folder in m_folders)
                m_iTotal += folder.Items.Count;
            eGetMailbox?.Invoke(new Mailbox { m_strMailboxName = mailbox });
            bool read = true;
            foreach (SourceFolder folder in m_folders)
            {
                eGetFolder?.Invoke(CopyOf(folder.Folder));
                if (p_objScanParams.m_ScanType == ScanType.WHOLE_SCAN)
                    read = Emit(folder) && read;
            }
            return read;
        }

        public bool GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderID)
        {
            SourceFolder folder = m_folders.Find(f => p_objFolderID != null && f.Folder.m_objFolderID.m_strFolderID == p_objFolderID.m_strFolderID);
            if (folder == null)
                return false;
            return Emit(folder);
        }

        public void Reset()
        {
            m_bStop = false;
        }

        public void StopProcess()
        {
            m_bStop = true;
        }

        private static Folder CopyOf(Folder p_objFolder)
        {
            Folder copy = new Folder();
            copy.Clone(p_objFolder);
            return copy;
        }

        /// <summary>
        /// Raises each item of the folder; false when one of them can't be read (the items after
        /// it are still read).
        /// </summary>
        private bool Emit(SourceFolder p_folder)
        {
            bool read = true;
            int index = 0;
            foreach (object source in p_folder.Items)
            {
                if (m_bStop)
                    return read;
                GenericMessageItem item;
                try
                {
                    item = ReadItem(p_folder, source);
                }
                catch (Exception)
                {
                    read = false;
                    continue;
                }
                item.FolderPath = item.FolderPath ?? p_folder.Folder.m_folderPath;
                ItemID id = new ItemID { m_objFolderID = p_folder.Folder.m_objFolderID, m_strItemID = p_folder.Folder.m_objFolderID.m_strFolderID + "#" + index++ };
                Raise(item, id);
                m_iDone++;
                eGetPercentage?.Invoke(m_iTotal == 0 ? 100 : m_iDone * 100 / m_iTotal);
            }
            return read;
        }

        private void Raise(GenericMessageItem p_item, ItemID p_id)
        {
            if (p_item is Mail) { ((Mail)p_item).m_objMailID = p_id; eGetMail?.Invoke(p_item); }
            else if (p_item is AppointmentItem) { ((AppointmentItem)p_item).Appointment_ID = p_id; eventCalendarFound?.Invoke((AppointmentItem)p_item); }
            else if (p_item is ContactItem) { ((ContactItem)p_item).Contact_ID = p_id; eventContactFound?.Invoke((ContactItem)p_item); }
            else if (p_item is TaskItem) { ((TaskItem)p_item).Task_ID = p_id; eventTaskFound?.Invoke((TaskItem)p_item); }
            else if (p_item is JournalItem) { ((JournalItem)p_item).Journal_ID = p_id; eventJournalFound?.Invoke((JournalItem)p_item); }
            else if (p_item is NoteItem) { ((NoteItem)p_item).Note_ID = p_id; eventNoteFound?.Invoke((NoteItem)p_item); }
            else if (p_item is DistListItem) { ((DistListItem)p_item).DistList_ID = p_id; eventDistListFound?.Invoke(p_item); }
        }
    }
}

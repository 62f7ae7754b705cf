using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MailExaminerCommon
{
    public class AttachFilterOptions
    {
    }

    public class FilterOption
    {
        public bool bIsHTML;
        public bool bIsDockLink;
        public bool bAllDocument;
    }

    public class GetParams
    {
        public AttachFilterOptions AttachFilter;
        public FilterOption ObjectFilter;
    }

    public class CheckItemType
    {
        public bool bChkAll;
        public bool bCkhCalendar;
        public bool bCkhContact;
        public bool bCkhJournal;
        public bool bCkhMail;
        public bool bCkhTask;
    }

    /// <summary>
    /// WHOLE_SCAN hands on every item during Scan; FOLDER_WISE_SCAN reports only the folders,
    /// whose items the caller then asks for with GetFolderItems.
    /// </summary>
    public enum ScanType { WHOLE_SCAN, FOLDER_WISE_SCAN }

    public enum Mode { UI_Mode, ANSI, UNICODE }

    public class ScanParams
    {
        public ScanType m_ScanType;
        public int m_iLevel;
        public Mode m_Mode;
        public CheckItemType m_CheckItemType;
        public GetParams m_GetParams;

        public ScanParams(ScanType p_ScanType, int p_iLevel, Mode p_Mode, CheckItemType p_CheckItemType, GetParams p_GetParams)
        {
            m_ScanType = p_ScanType;
            m_iLevel = p_iLevel;
            m_Mode = p_Mode;
            m_CheckItemType = p_CheckItemType;
            m_GetParams = p_GetParams;
        }
    }

    public class ReaderScanParam
    {
        public string FILE_PATH;
        public string EXTRA_FILE_PATH;
        public string DESERIALIZE_FILE_PATH;
        public string READER_TYPE;
    }

    /// <summary>
    /// What a reader is created with: the source file and the folder it may use for its own files.
    /// </summary>
    public class CreateParam
    {
        public string m_strSourcePath;
        public string m_strDeSerialiseFilePath;
        public string m_ExtraFilesPath;
        public string m_strFileType;
        public string m_strDestinationPath;
    }

    public class NSFCreateParam : CreateParam
    {
    }
}

namespace TORTEZA.Reader.Reader2
{
    public delegate void MailFound(object p_objMail);
    public delegate void FolderFound(object p_objFolder);
    public delegate void MailboxFound(object p_objMailbox);
    public delegate void DistributionListFound(object p_objDistList);
    public delegate void CalendarFound(AppointmentItem p_objAppointment);
    public delegate void ContactFound(ContactItem p_objContact);
    public delegate void JournalFound(JournalItem p_objJournal);
    public delegate void TaskFound(TaskItem p_objTask);
    public delegate void NoteFound(NoteItem p_objNote);
    public delegate void UpdatePercentage(int p_iPercentage);

    /// <summary>
    /// A reader plug-in: it walks one source file and raises an event for the mailbox, each folder
    /// and each item it finds.
    /// </summary>
    public interface IReader2
    {
        event MailFound eGetMail;
        event CalendarFound eventCalendarFound;
        event ContactFound eventContactFound;
        event JournalFound eventJournalFound;
        event TaskFound eventTaskFound;
        event NoteFound eventNoteFound;
        event DistributionListFound eventDistListFound;
        event FolderFound eGetFolder;
        event UpdatePercentage eGetPercentage;
        event MailboxFound eGetMailbox;

        bool Scan(ScanParams p_objScanParams);
        bool GetFolderItems(GetParams p_objGetParams, FolderID p_objFolderID);
        void Reset();
        void StopProcess();
    }
}

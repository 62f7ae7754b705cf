/*
 * Defines the plain data objects that readers fill and writers take in: folder and item
 * identifiers, folders, and one class per item kind built on GenericMessageItem. The classes hold
 * only public fields. Each item constructor stamps m_objIPMClassType, so a consumer holding the
 * base type can tell the kind. Recurrence carries the repeat pattern that appointments and tasks
 * point to.
 */
using System;
using System.Collections.Generic;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Identifier of a folder as the readers number them.
    /// </summary>
    public class FolderID
    {
        public string m_strFolderID;
    }

    /// <summary>
    /// Identifier of an item: the folder that holds it and its own id.
    /// </summary>
    public class ItemID
    {
        /// <summary>
        /// A null folder reference is allowed; nothing here checks it.
        /// </summary>
        public FolderID m_objFolderID;
        public string m_strItemID;
    }

    public enum FolderType { MAIL, APPOINTMENT, CONTACT, CONTACTALL, JOURNAL, STICKYNOTE, NOTE, TASK, OTHER }

    /// <summary>
    /// A folder of a mailbox, as a reader reports it.
    /// </summary>
    public class Folder
    {
        public FolderID m_objFolderID;
        public string m_parentFolderID;
        public string m_folderPath;
        public string m_strFolderName;
        public string m_strMailboxName;
        /// <summary>
        /// Unless a reader sets it, every folder counts as a mail folder.
        /// </summary>
        public FolderType m_FolderType = FolderType.MAIL;

        /// <summary>
        /// Copies field by field from a folder that must not be null. m_objFolderID is a class, so
        /// both folders then share one FolderID object, and a change to its string shows through
        /// both.
        /// </summary>
        public void Clone(Folder p_objFolder)
        {
            m_objFolderID = p_objFolder.m_objFolderID;
            m_parentFolderID = p_objFolder.m_parentFolderID;
            m_folderPath = p_objFolder.m_folderPath;
            m_strFolderName = p_objFolder.m_strFolderName;
            m_strMailboxName = p_objFolder.m_strMailboxName;
            m_FolderType = p_objFolder.m_FolderType;
        }
    }

    public class Mailbox
    {
        public string m_strMailboxName;
    }

    public enum IPMClassType { IPM, IPM_NOTE, IPM_APPOINTMENT, IPM_CONTACT, IPM_TASK, IPM_JOURNAL, IPM_STICKYNOTE, IPM_DISTLIST, IPM_ACTIVITY, IPM_POST }

    /// <summary>
    /// MailManipulator skips an attachment whose AsArray is null and names one with a null FileName
    /// "attachment".
    /// </summary>
    public class Attachment
    {
        public string FileName;
        public bool IsEmbeded;
        public byte[] AsArray;
        public bool AttachmentContactPhoto;
        public string ContentID;
        public object EmbeddedMessage;
    }

    /// <summary>
    /// Base of every item kind a reader hands on.
    /// </summary>
    public class GenericMessageItem
    {
        /// <summary>
        /// Each subclass constructor overwrites this, since a constructor body runs after the field
        /// initializers; only a bare GenericMessageItem keeps IPM.
        /// </summary>
        public IPMClassType m_objIPMClassType = IPMClassType.IPM;
        public string AbsoluteFilePath;
        public string FolderPath;
        public string Subject;
        public string Body;
        public string HTMLBody;
        public string RTFBody;
        public string Categories;
        /// <summary>
        /// DateTime.MinValue, the default, is read by MailManipulator as "no date", and no Date
        /// header is set then.
        /// </summary>
        public DateTime SentOn;
        /// <summary>
        /// Starts as an empty list, so loops over it need no null check.
        /// </summary>
        public List<Attachment> Attachments = new List<Attachment>();
    }

    public class Mail : GenericMessageItem
    {
        public ItemID m_objMailID;
        /// <summary>
        /// Filled by MailManipulator.convertEmailItemToEml with the path it wrote.
        /// </summary>
        public string m_strEMLFilePath;
        public string SenderEmailAddress;
        public string SenderName;
        public string To;
        public string CC;
        public string BCC;
        public string FlagRequest;
        /// <summary>
        /// The raw internet header block; MailManipulator copies its fields into the EML before
        /// setting From, To, Subject and the rest.
        /// </summary>
        public string TransportMessageHeader;
        public byte[] ByteArrHtmlBody;
        public int InternetCodepage;
        /// <summary>
        /// Starts at 1, not the int default of 0, as it also does in AppointmentItem, ContactItem
        /// and TaskItem; NoteItem's Importance keeps 0.
        /// </summary>
        public int Importance = 1;
        public int Sensitivity;
        public int FlagStatus;
        public int FlagIcon;
        public bool UnRead;
        public DateTime ReceivedDateTime;
        public DateTime FlagDueBy;

        public Mail() { m_objIPMClassType = IPMClassType.IPM_NOTE; }
    }

    public enum RecType { DAILY, WEEKLY, MONTHLY, YEARLY }
    public enum RecSubType { ABSOLUTE, RELATIVE }
    public enum Weeks { First, Second, Third, Fourth, Last }
    public enum Months { JANUARY, FEBRUARY, MARCH, APRIL, MAY, JUNE, JULY, AUGUST, SEPTEMBER, OCTOBER, NOVEMBER, DECEMBER }
    public enum Status { NOTSTARTED, INPROGRESS, COMPLETED, WAITINGONSOMEONEELSE, DEFERRED }

    /// <summary>
    /// One object holds all four pattern variants, each created up front so none is null;
    /// m_RecurrencePattern picks which one applies.
    /// </summary>
    public class Recurrence
    {
        public class RecurrenceEnd
        {
            /// <summary>
            /// Each variant starts at an interval of 1 with no end date; EndAfter goes with
            /// Occurrence.
            /// </summary>
            public int Interval = 1;
            public bool NoEndDate = true;
            public bool EndAfter;
            public int Occurrence;
        }
        public class Daily : RecurrenceEnd { }
        public class Weekly : RecurrenceEnd { public string WeekDays; }
        public class Monthly : RecurrenceEnd
        {
            public RecSubType RecSubType;
            public string DayOfMonth;
            public string Week_Day;
            public int WeekDaysInNumber;
            public int Week;
        }
        public class Yearly : RecurrenceEnd
        {
            public RecSubType RecSubType;
            public string DayOfMonth;
            public string WeekDaysEnum;
            public Weeks WeekEnum;
            public Months MonthOfYearEnum;
            /// <summary>
            /// Only the yearly variant has this flag.
            /// </summary>
            public bool EndBy;
        }

        public RecType m_RecurrencePattern;
        public Daily DailyRecurrence = new Daily();
        public Weekly WeeklyRecurrence = new Weekly();
        public Monthly MonthlyRecurrence = new Monthly();
        public Yearly YearlyRecurrence = new Yearly();
        public DateTime RecurrenceStartDate;
        public DateTime RecurrenceEndDate;
    }

    public class AppointmentItem : GenericMessageItem
    {
        public ItemID Appointment_ID;
        public string Location;
        public string ReminderSoundFile;
        public string StartTimeZone;
        public string EndTimeZone;
        /// <summary>
        /// RecurrenceString and RecurrenceObject are set apart from each other; RecurrenceObject
        /// starts as null.
        /// </summary>
        public string RecurrenceString;
        public string OptionalAttendees;
        public string RequiredAttendees;
        public bool AllDayEvent;
        public bool ReminderSet;
        public bool ReminderOverrideDefault;
        public bool ReminderPlaySound;
        public bool ResponseRequested;
        public bool IsRecurring;
        public int ReminderMinutesBeforeStart;
        public int BusyStatus;
        public int Importance = 1;
        public int Sensitivity;
        public int FlagStatus;
        public DateTime ReminderTime;
        public DateTime Start;
        public DateTime End;
        public Recurrence RecurrenceObject;

        public AppointmentItem() { m_objIPMClassType = IPMClassType.IPM_APPOINTMENT; }
    }

    public class ContactItem : GenericMessageItem
    {
        public ItemID Contact_ID;
        /// <summary>
        /// A field of its own, apart from the inherited FolderPath; setting one leaves the other
        /// unchanged.
        /// </summary>
        public string FoldePath;
        public string BusinessAddress, BusinessAddressCity, BusinessAddressCountry, BusinessAddressPostalCode, BusinessAddressState, BusinessAddressStreet;
        public string BusinessFaxNumber, BusinessHomePage, BusinessTelephoneNumber, Business2TelephoneNumber, CarTelephoneNumber, CallbackTelephoneNumber;
        public string Companies, CompanyName, Department;
        public string HomeAddress, HomeAddressCity, HomeAddressCountry, HomeAddressPostalCode, HomeAddressState, HomeAddressStreet;
        public string HomeFaxNumber, HomeTelephoneNumber, Home2TelephoneNumber, IMAddress, JobTitle, ManagerName;
        public string OtherAddress, OtherAddressCity, OtherAddressCountry, OtherAddressPostalCode, OtherAddressState, OtherAddressStreet;
        public string OtherFaxNumber, OtherTelephoneNumber, PagerNumber, FirstName, LastName, MiddleName, NickName, FileAs;
        public string OfficeLocation, Profession, RadioTelephoneNumber;
        public string Email1Address, Email2Address, Email3Address, Email1DisplayName, Email2DisplayName, Email3DisplayName;
        public string Email1AddressType, Email2AddressType, Email3AddressType;
        public string AssistantName, AssistantTelephoneNumber, Children, MobileTelephoneNumber, PrimaryTelephoneNumber, Title, Spouse, WebPage;
        public int Importance = 1;
        public int Gender;
        public int Sensitivity;
        public int FlagStatus;
        public DateTime Birthday;
        public DateTime Anniversary;
        public DateTime FlagDueBy;

        public ContactItem() { m_objIPMClassType = IPMClassType.IPM_CONTACT; }
    }

    public class TaskItem : GenericMessageItem
    {
        /// <summary>
        /// These values follow the order of RecType, so a RecurrenceType of 2 equals
        /// (int)RecType.MONTHLY.
        /// </summary>
        public const int DAILY = 0;
        public const int WEEKLY = 1;
        public const int MONTHLY = 2;
        public const int YEARLY = 3;

        public ItemID Task_ID;
        public string Companies;
        public string ReminderSoundFile;
        public DateTime CommonEnd, CommonStart, ReminderTime, DueDate, StartDate;
        public bool TeamTask, ReminderPlaySound, ReminderSet, IsRecurring;
        public int Priority = 1;
        public int Importance = 1;
        public int ReminderMinutesBeforeStart;
        public int RecurrenceType;
        public double PercentComplete;
        /// <summary>
        /// Defaults to NOTSTARTED, the first member of Status.
        /// </summary>
        public Status Status;
        /// <summary>
        /// Starts as null, unlike the recurrence variants inside Recurrence.
        /// </summary>
        public Recurrence ObjectRecurrence;

        public TaskItem() { m_objIPMClassType = IPMClassType.IPM_TASK; }
    }

    public class JournalItem : GenericMessageItem
    {
        public ItemID Journal_ID;
        public string Type;
        public string Companies;
        public string TypeDescription;
        public string Contacts;
        public int Duration;
        public int ReminderMinutesBeforeStart;
        public int FlagStatus;
        public DateTime Start, End, FlagDueBy;
        public bool Private, ReminderSet;

        public JournalItem() { m_objIPMClassType = IPMClassType.IPM_JOURNAL; }
    }

    public class NoteItem : GenericMessageItem
    {
        public ItemID Note_ID;
        public int Importance;
        public int Color;
        public int FlagStatus;
        public DateTime FlagDueBy;

        public NoteItem() { m_objIPMClassType = IPMClassType.IPM_STICKYNOTE; }
    }

    public class DistListEntry
    {
        public string Name;
        public string EmailID;
    }

    public class DistListItem : GenericMessageItem
    {
        public ItemID DistList_ID;
        public string DLName;
        /// <summary>
        /// Starts empty; each entry pairs a display name with an address.
        /// </summary>
        public List<DistListEntry> Members = new List<DistListEntry>();

        public DistListItem() { m_objIPMClassType = IPMClassType.IPM_DISTLIST; }
    }
}

/*
 * Declares what a writer plug-in must offer and the data handed to it: each item arrives in a
 * CreateParams with its destination names and folders, and is added through AddItem together with
 * the Folder it belongs to. Writers can report a full export drive through the ExportDriveFull
 * event. The setup classes carry a path, mode and size limit for a file writer, or admin and
 * Exchange user credentials for a mailbox writer.
 */
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace TORTEZA.Writer
{
    public delegate void ExportDriveFull();

    /// <summary>
    /// One item handed to a writer, with where it comes from and where it goes.
    /// </summary>
    public class CreateParams
    {
        public GenericMessageItem objGenericMsgItem;
        public string DestinationFileNameWithoutExtension;
        public string ShortFolderPath;
        public string TempStorageFolderPath;
        public string DestinationFolderPath;
    }

    /// <summary>
    /// A file writer plug-in (PST).
    /// </summary>
    public interface IWriter
    {
        /// <summary>
        /// Set-only: a writer cannot be asked for this value, so callers must keep their own copy
        /// if they need it.
        /// </summary>
        bool DiskFullContinue { set; }
        event ExportDriveFull OnExportDriveFull;
        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        void Release();
    }
}

namespace TORTEZA.Writer.IMailboxWriter
{
    /// <summary>
    /// A mailbox writer plug-in (Office 365): it signs in when it is created.
    /// </summary>
    public interface IMailboxWriter
    {
        /// <summary>
        /// Declares the same members as IWriter without inheriting from it, so an instance of one
        /// interface cannot be passed where the other is expected.
        /// </summary>
        bool DiskFullContinue { set; }
        event ExportDriveFull OnExportDriveFull;
        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        void Release();
    }
}

namespace TORTEZA.Writer.SysWriterCommon
{
    /// <summary>
    /// None is the only value, so every writer gets the same subtype.
    /// </summary>
    public enum WriterSubTypes { None }

    public class CreateWriterParams
    {
        public Mode objMode;
        public string p_strPath;
        public WriterSubTypes objWriterSubTypes;
        public long SizeLimit;
    }

    public class Credentials
    {
        public string UserName;
        public string Password;

        public Credentials(string p_strUserName, string p_strPassword)
        {
            UserName = p_strUserName;
            Password = p_strPassword;
        }
    }

    public enum ExchangeVersion { Exchange2007, Exchange2010, Exchange2013 }

    public class ExchangeUserCredentials
    {
        public ExchangeVersion ExchangeVersion;
        public Credentials UserAdmin;
        public bool UseImpersonation;
        public string SamAccountName;
        public string UserSMTPAdd;
        public string ExchangeServerIP;
        public string ExchangeActDirIP;
    }

    public class CreateMailboxWriterParams
    {
        public bool ISOffice365UserImpersonation;
        public Credentials UserAdmin;
        public ExchangeUserCredentials userInfo;
        public string tempPath;
    }

    public enum ItemType { EMAIL, CONTACT, CALENDAR, TASK, JOURNAL, NOTE }

    public class ItemInfo
    {
        public ItemType Type;
        public string FolderPath;
        public string Subject;
    }
}

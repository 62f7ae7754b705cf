// Part of the Independentsoft Exchange stand-in (see MailboxStore.cs): the EWS service, working on
// the local mailbox folder of the signed-in account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public enum StandardFolder { MailboxRoot, MsgFolderRoot, Inbox, Calendar, Contacts, Journal, Tasks, Notes }

    public enum FolderQueryTraversal { Shallow, Deep }

    public class FolderId
    {
        internal readonly string Path;

        internal FolderId(string p_path) { Path = p_path; }

        public override string ToString() { return Path; }
    }

    public class Folder
    {
        public Folder(string p_displayName) : this(p_displayName, FolderClass.MailFolder) { }

        public Folder(string p_displayName, FolderClass p_class)
        {
            DisplayName = p_displayName;
            Class = p_class;
        }

        public string DisplayName { get; internal set; }

        public FolderId FolderId { get; internal set; }

        internal FolderClass Class { get; set; }
    }

    public class CalendarFolder : Folder
    {
        public CalendarFolder(string p_displayName) : base(p_displayName, FolderClass.CalendarFolder) { }
    }

    public class ContactsFolder : Folder
    {
        public ContactsFolder(string p_displayName) : base(p_displayName, FolderClass.ContactFolder) { }
    }

    public class TasksFolder : Folder
    {
        public TasksFolder(string p_displayName) : base(p_displayName, FolderClass.TaskFolder) { }
    }

    public class FindFolderResponse
    {
        public IList<Folder> Folders { get; } = new List<Folder>();
    }

    public class Service
    {
        private readonly NetworkCredential m_credential;
        private readonly string m_mailbox;

        /// <summary>
        /// Signs in to the stand-in service; a wrong address or password is refused at once.
        /// </summary>
        public Service(string p_url, NetworkCredential p_credential)
        {
            m_credential = p_credential;
            // p_url is not used, because the mailbox is a local folder. The library sends every
            // request to that EWS URL.
            m_mailbox = MailboxStore.Mailbox(p_credential);
        }

        /// <summary>
        /// Stored but never read, so impersonation changes nothing here. The library sends it with
        /// each request to act as that user.
        /// </summary>
        public Identity ExchangeImpersonation { set; private get; }

        /// <summary>
        /// Stored but never read, so the chosen server version has no effect on what this stub
        /// stores.
        /// </summary>
        public RequestServerVersion RequestServerVersion { set; private get; }

        /// <summary>
        /// Every call is made with the credentials, which the service checks again.
        /// </summary>
        private string Mailbox()
        {
            MailboxStore.Mailbox(m_credential);
            return m_mailbox;
        }

        private string PathOf(StandardFolder p_folder)
        {
            string path = Mailbox();
            if (p_folder != StandardFolder.MailboxRoot)
                path = System.IO.Path.Combine(path, "Top of Information Store");
            if (p_folder != StandardFolder.MailboxRoot && p_folder != StandardFolder.MsgFolderRoot)
                path = System.IO.Path.Combine(path, p_folder.ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        private string PathOf(FolderId p_folder)
        {
            Mailbox();
            if (p_folder == null || !Directory.Exists(p_folder.Path))
                throw new ServiceRequestException("The specified folder could not be found in the store.");
            return p_folder.Path;
        }

        public FindFolderResponse FindFolder(StandardFolder p_parent, FolderQueryTraversal p_traversal)
        {
            return FindFolder(new FolderId(PathOf(p_parent)), p_traversal);
        }

        public FindFolderResponse FindFolder(FolderId p_parent, FolderQueryTraversal p_traversal)
        {
            FindFolderResponse response = new FindFolderResponse();
            SearchOption option = p_traversal == FolderQueryTraversal.Deep ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string dir in Directory.GetDirectories(PathOf(p_parent), "*", option))
            {
                if (!dir.EndsWith(".attachments"))
                    response.Folders.Add(FolderAt(dir));
            }
            return response;
        }

        public FolderId CreateFolder(Folder p_folder, StandardFolder p_parent)
        {
            return CreateFolder(p_folder, new FolderId(PathOf(p_parent)));
        }

        public FolderId CreateFolder(string p_displayName, StandardFolder p_parent)
        {
            return CreateFolder(new Folder(p_displayName), p_parent);
        }

        public FolderId CreateFolder(Folder p_folder, FolderId p_parent)
        {
            if (p_folder == null || string.IsNullOrEmpty(p_folder.DisplayName) || p_folder.DisplayName.IndexOfAny(new[] { '/', '\\' }) >= 0)
                throw new ServiceRequestException("The folder name is not valid.");
            string path = System.IO.Path.Combine(PathOf(p_parent), p_folder.DisplayName);
            if (Directory.Exists(path))
                throw new ServiceRequestException("A folder with the specified name already exists.");
            Directory.CreateDirectory(path);
            File.WriteAllText(System.IO.Path.Combine(path, ".folderclass"), p_folder.Class.ToString());
            return new FolderId(path);
        }

        public Folder GetFolder(StandardFolder p_folder)
        {
            return GetFolder(new FolderId(PathOf(p_folder)));
        }

        /// <summary>
        /// The requested properties are ignored, and the same folder that GetFolder(FolderId)
        /// builds is returned.
        /// </summary>
        public Folder GetFolder(FolderId p_folder, IList<PropertyPath> p_properties)
        {
            return GetFolder(p_folder);
        }

        public Folder GetFolder(FolderId p_folder)
        {
            return FolderAt(PathOf(p_folder));
        }

        private static Folder FolderAt(string path)
        {
            string classFile = System.IO.Path.Combine(path, ".folderclass");
            FolderClass folderClass = File.Exists(classFile) ? (FolderClass)Enum.Parse(typeof(FolderClass), File.ReadAllText(classFile)) : FolderClass.MailFolder;
            return new Folder(System.IO.Path.GetFileName(path), folderClass) { FolderId = new FolderId(path) };
        }

        /// <summary>
        /// Stores the item as one readable file in the folder.
        /// </summary>
        public ItemId CreateItem(Item p_item, FolderId p_folder)
        {
            string path = System.IO.Path.Combine(PathOf(p_folder), Guid.NewGuid().ToString("N") + ".item.txt");
            File.WriteAllText(path, Describe.Item(p_item));
            return new ItemId(path);
        }

        public AttachmentId CreateAttachment(Attachment p_attachment, ItemId p_parent)
        {
            return CreateAttachment(p_attachment, p_parent == null ? null : p_parent.Id);
        }

        /// <summary>
        /// Stores the attachment beside its parent item (or parent attachment): a file as it is,
        /// an item as a readable file.
        /// </summary>
        public AttachmentId CreateAttachment(Attachment p_attachment, string p_parentId)
        {
            Mailbox();
            if (p_attachment == null || string.IsNullOrEmpty(p_parentId) || !File.Exists(p_parentId))
                throw new ServiceRequestException("The specified object was not found in the store.");
            string dir = p_parentId + ".attachments";
            Directory.CreateDirectory(dir);
            string name = string.Join("_", (p_attachment.Name ?? "attachment").Split(System.IO.Path.GetInvalidFileNameChars()));
            string path = System.IO.Path.Combine(dir, Guid.NewGuid().ToString("N").Substring(0, 8) + "-" + name);
            FileAttachment file = p_attachment as FileAttachment;
            if (file != null)
                File.WriteAllBytes(path, file.Content ?? new byte[0]);
            else
                File.WriteAllText(path += ".item.txt", Describe.Item(((ItemAttachment)p_attachment).Item));
            return new AttachmentId(path);
        }

        /// <summary>
        /// The time zones of this system.
        /// </summary>
        public GetServerTimeZonesResponse GetServerTimeZones()
        {
            Mailbox();
            GetServerTimeZonesResponse response = new GetServerTimeZonesResponse();
            // Lists this machine's time zones by their Id, rather than those the Exchange server
            // reports as the library does.
            foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
                response.TimeZoneDefinitions.Add(new TimeZoneDefinition(zone.Id));
            return response;
        }
    }
}

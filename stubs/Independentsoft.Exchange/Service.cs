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
        public Folder(string p_displayName)
        {
            DisplayName = p_displayName;
        }

        public string DisplayName { get; internal set; }

        public FolderId FolderId { get; internal set; }
    }

    public class FindFolderResponse
    {
        public IList<Folder> Folders { get; } = new List<Folder>();
    }

    public class Service
    {
        private readonly string m_mailbox;

        /// <summary>
        /// Signs in to the stand-in service; a wrong address or password is refused at once.
        /// </summary>
        public Service(string p_url, NetworkCredential p_credential)
        {
            m_mailbox = MailboxStore.Mailbox(p_credential);
        }

        private string PathOf(StandardFolder p_folder)
        {
            string path = m_mailbox;
            if (p_folder != StandardFolder.MailboxRoot)
                path = System.IO.Path.Combine(path, "Top of Information Store");
            if (p_folder != StandardFolder.MailboxRoot && p_folder != StandardFolder.MsgFolderRoot)
                path = System.IO.Path.Combine(path, p_folder.ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        public FindFolderResponse FindFolder(StandardFolder p_parent, FolderQueryTraversal p_traversal)
        {
            return FindFolder(new FolderId(PathOf(p_parent)), p_traversal);
        }

        public FindFolderResponse FindFolder(FolderId p_parent, FolderQueryTraversal p_traversal)
        {
            FindFolderResponse response = new FindFolderResponse();
            SearchOption option = p_traversal == FolderQueryTraversal.Deep ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string dir in Directory.GetDirectories(p_parent.Path, "*", option))
            {
                if (!dir.EndsWith(".attachments"))
                    response.Folders.Add(new Folder(System.IO.Path.GetFileName(dir)) { FolderId = new FolderId(dir) });
            }
            return response;
        }
    }
}

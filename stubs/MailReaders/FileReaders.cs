// Part of the reader replacements (see ReaderBase.cs): EML and MSG files through MimeKit and
// MsgReader, MBOX files through MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using Attachment = TORTEZA.SysMessagingItems.Attachment;

namespace TORTEZA.MailReaders
{
    /// <summary>
    /// Reads one mail file, or every such file in a folder and the folders below it, one folder
    /// of the mailbox per folder on disk.
    /// </summary>
    public abstract class MailFileReader : ReaderBase
    {
        private readonly string m_strPattern;

        protected MailFileReader(CreateParam p_objCreateParam, string p_strId, string p_strPattern) : base(p_objCreateParam, p_strId)
        {
            m_strPattern = p_strPattern;
        }

        protected override string Open()
        {
            if (Directory.Exists(SourcePath))
            {
                string mailbox = new DirectoryInfo(SourcePath).Name;
                AddDirectory(SourcePath, string.Empty, mailbox);
                return mailbox;
            }
            if (!File.Exists(SourcePath))
                throw new FileNotFoundException(SourcePath);
            string dir = Path.GetDirectoryName(Path.GetFullPath(SourcePath));
            string name = new DirectoryInfo(dir).Name;
            AddFolder(dir, string.Empty, name, "\\" + name, name).Items.Add(SourcePath);
            return name;
        }

        private void AddDirectory(string p_strDir, string p_strParentId, string p_strMailbox)
        {
            SourceFolder folder = AddFolder(p_strDir, p_strParentId, new DirectoryInfo(p_strDir).Name, p_strDir, p_strMailbox);
            folder.Items.AddRange(Directory.GetFiles(p_strDir, m_strPattern).OrderBy(f => f, StringComparer.Ordinal));
            foreach (string sub in Directory.GetDirectories(p_strDir).OrderBy(d => d, StringComparer.Ordinal))
                AddDirectory(sub, p_strDir, p_strMailbox);
        }
    }

    /// <summary>
    /// EML files (RFC 822), read with MimeKit.
    /// </summary>
    public class EmlReader : MailFileReader
    {
        public EmlReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId, "*.eml") { }

        protected override GenericMessageItem ReadItem(SourceFolder p_folder, object p_item)
        {
            Mail mail = MimeMail.ToMail(MimeMessage.Load((string)p_item));
            mail.AbsoluteFilePath = (string)p_item;
            return mail;
        }
    }

    /// <summary>
    /// Outlook MSG files, read with MsgReader.
    /// </summary>
    public class MsgFileReader : MailFileReader
    {
        public MsgFileReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId, "*.msg") { }

        protected override GenericMessageItem ReadItem(SourceFolder p_folder, object p_item)
        {
            using (MsgReader.Outlook.Storage.Message msg = new MsgReader.Outlook.Storage.Message((string)p_item))
            {
                Mail mail = new Mail();
                mail.AbsoluteFilePath = (string)p_item;
                mail.Subject = msg.Subject ?? string.Empty;
                if (msg.Sender != null)
                {
                    mail.SenderEmailAddress = msg.Sender.Email;
                    mail.SenderName = msg.Sender.DisplayName;
                }
                mail.To = Recipients(msg, MsgReader.Outlook.RecipientType.To);
                mail.CC = Recipients(msg, MsgReader.Outlook.RecipientType.Cc);
                mail.BCC = Recipients(msg, MsgReader.Outlook.RecipientType.Bcc);
                mail.Body = msg.BodyText;
                mail.HTMLBody = msg.BodyHtml;
                mail.SentOn = msg.SentOn.HasValue ? msg.SentOn.Value.LocalDateTime : DateTime.MinValue;
                mail.ReceivedDateTime = msg.ReceivedOn.HasValue ? msg.ReceivedOn.Value.LocalDateTime : mail.SentOn;
                mail.TransportMessageHeader = msg.TransportMessageHeaders;
                foreach (object attachment in msg.Attachments)
                {
                    MsgReader.Outlook.Storage.Attachment file = attachment as MsgReader.Outlook.Storage.Attachment;
                    if (file != null)
                        mail.Attachments.Add(new Attachment { FileName = file.FileName, AsArray = file.Data, ContentID = file.ContentId });
                    else if (attachment is MsgReader.Outlook.Storage.Message)
                        mail.Attachments.Add(new Attachment { FileName = ((MsgReader.Outlook.Storage.Message)attachment).FileName, IsEmbeded = true });
                }
                return mail;
            }
        }

        private static string Recipients(MsgReader.Outlook.Storage.Message p_msg, MsgReader.Outlook.RecipientType p_type)
        {
            return string.Join(";", p_msg.Recipients.Where(r => r.Type == p_type).Select(r => string.IsNullOrEmpty(r.Email) ? r.DisplayName : r.Email));
        }
    }

    /// <summary>
    /// MBOX files: one folder named after the file, holding each message of it, read with MimeKit.
    /// </summary>
    public class MboxReader : ReaderBase
    {
        public MboxReader(CreateParam p_objCreateParam, string p_strId) : base(p_objCreateParam, p_strId) { }

        protected override string Open()
        {
            string name = Path.GetFileNameWithoutExtension(SourcePath);
            SourceFolder folder = AddFolder(SourcePath, string.Empty, name, SourcePath, name);
            using (FileStream stream = File.OpenRead(SourcePath))
            {
                MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                while (!parser.IsEndOfStream)
                    folder.Items.Add(parser.ParseMessage());
            }
            return name;
        }

        protected override GenericMessageItem ReadItem(SourceFolder p_folder, object p_item)
        {
            Mail mail = MimeMail.ToMail((MimeMessage)p_item);
            // The mail goes through MailManipulator into an EML file of its own under the
            // reader's working folder.
            mail.m_strEMLFilePath = Path.Combine(m_objCreateParam.m_strDestinationPath, Guid.NewGuid().ToString("N") + ".eml");
            return mail;
        }
    }

    /// <summary>
    /// Fills a Mail from a MIME message.
    /// </summary>
    internal static class MimeMail
    {
        internal static Mail ToMail(MimeMessage p_message)
        {
            Mail mail = new Mail();
            mail.Subject = p_message.Subject ?? string.Empty;
            MailboxAddress sender = p_message.From.Mailboxes.FirstOrDefault();
            if (sender != null)
            {
                mail.SenderEmailAddress = sender.Address;
                mail.SenderName = sender.Name;
            }
            mail.To = Addresses(p_message.To);
            mail.CC = Addresses(p_message.Cc);
            mail.BCC = Addresses(p_message.Bcc);
            mail.Body = p_message.TextBody;
            mail.HTMLBody = p_message.HtmlBody;
            mail.SentOn = p_message.Date == DateTimeOffset.MinValue ? DateTime.MinValue : p_message.Date.LocalDateTime;
            mail.ReceivedDateTime = Received(p_message) ?? mail.SentOn;
            using (StringWriter headers = new StringWriter())
            {
                foreach (Header header in p_message.Headers)
                    headers.Write(header.ToString() + "\r\n");
                mail.TransportMessageHeader = headers.ToString();
            }
            foreach (MimeEntity entity in p_message.Attachments)
            {
                Attachment attachment = new Attachment { ContentID = entity.ContentId };
                using (MemoryStream data = new MemoryStream())
                {
                    if (entity is MessagePart)
                    {
                        ((MessagePart)entity).Message.WriteTo(data);
                        attachment.IsEmbeded = true;
                        attachment.FileName = (((MessagePart)entity).Message.Subject ?? "message") + ".eml";
                    }
                    else
                    {
                        ((MimePart)entity).Content.DecodeTo(data);
                        attachment.FileName = ((MimePart)entity).FileName;
                    }
                    attachment.AsArray = data.ToArray();
                }
                mail.Attachments.Add(attachment);
            }
            return mail;
        }

        private static string Addresses(InternetAddressList p_list)
        {
            return string.Join(";", p_list.Mailboxes.Select(m => m.Address));
        }

        /// <summary>
        /// The date of the newest Received header, when there is one.
        /// </summary>
        private static DateTime? Received(MimeMessage p_message)
        {
            string received = p_message.Headers[HeaderId.Received];
            DateTimeOffset date;
            int semicolon = received == null ? -1 : received.LastIndexOf(';');
            if (semicolon >= 0 && MimeKit.Utils.DateUtils.TryParse(received.Substring(semicolon + 1).Trim(), out date))
                return date.LocalDateTime;
            return null;
        }
    }
}

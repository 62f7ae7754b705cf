using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.MessagingHelper
{
    /// <summary>
    /// Turns a Mail item back into an RFC 822 (EML) file, and reads internet headers.
    /// </summary>
    public class MailManipulator
    {
        private List<MimePart> m_attachmentParts = new List<MimePart>();

        /// <summary>
        /// Writes the mail as an EML file at p_strEmlPath (a new file in p_strTempDir when no path
        /// is given) and records the path in the mail.
        /// </summary>
        public bool convertEmailItemToEml(ref Mail p_objMail, string p_strEmlPath, string p_strTempDir)
        {
            if (string.IsNullOrEmpty(p_strEmlPath))
                p_strEmlPath = Path.Combine(p_strTempDir, Guid.NewGuid().ToString() + ".eml");
            MimeMessage message = new MimeMessage();
            if (!string.IsNullOrEmpty(p_objMail.TransportMessageHeader))
            {
                foreach (Header header in ParseHeaders(p_objMail.TransportMessageHeader))
                    message.Headers.Add(header);
            }
            message.From.Clear();
            message.From.Add(new MailboxAddress(p_objMail.SenderName ?? string.Empty, p_objMail.SenderEmailAddress ?? string.Empty));
            SetAddresses(message.To, p_objMail.To);
            SetAddresses(message.Cc, p_objMail.CC);
            SetAddresses(message.Bcc, p_objMail.BCC);
            message.Subject = p_objMail.Subject ?? string.Empty;
            if (p_objMail.SentOn != DateTime.MinValue)
                message.Date = p_objMail.SentOn;
            BodyBuilder body = new BodyBuilder();
            body.TextBody = p_objMail.Body;
            body.HtmlBody = p_objMail.HTMLBody;
            foreach (Attachment attachment in p_objMail.Attachments)
            {
                if (attachment.AsArray != null)
                    m_attachmentParts.Add((MimePart)body.Attachments.Add(attachment.FileName ?? "attachment", attachment.AsArray));
            }
            message.Body = body.ToMessageBody();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(p_strEmlPath)));
            message.WriteTo(p_strEmlPath);
            p_objMail.m_strEMLFilePath = p_strEmlPath;
            return true;
        }

        private static void SetAddresses(InternetAddressList p_list, string p_strAddresses)
        {
            p_list.Clear();
            InternetAddressList parsed;
            if (!string.IsNullOrEmpty(p_strAddresses) && InternetAddressList.TryParse(p_strAddresses.Replace(';', ','), out parsed))
                p_list.AddRange(parsed);
        }

        /// <summary>
        /// Lets go of the attachment data taken in by the last conversion.
        /// </summary>
        public void release_attachment_Data()
        {
            foreach (MimePart part in m_attachmentParts)
                part.Content?.Stream?.Dispose();
            m_attachmentParts.Clear();
        }

        /// <summary>
        /// Splits an internet header block into its fields: each name with its values in order.
        /// </summary>
        public bool getInternetHeaderProps(string p_strHeaders, out Dictionary<string, ArrayList> p_props, bool p_bUnfold)
        {
            p_props = new Dictionary<string, ArrayList>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(p_strHeaders))
                return false;
            foreach (Header header in ParseHeaders(p_strHeaders))
            {
                if (!p_props.ContainsKey(header.Field))
                    p_props[header.Field] = new ArrayList();
                p_props[header.Field].Add(p_bUnfold ? header.Value.Replace("\r\n", "").Trim() : header.Value);
            }
            return true;
        }

        private static HeaderList ParseHeaders(string p_strHeaders)
        {
            return HeaderList.Load(new MemoryStream(Encoding.UTF8.GetBytes(p_strHeaders.TrimEnd() + "\r\n\r\n")));
        }
    }
}

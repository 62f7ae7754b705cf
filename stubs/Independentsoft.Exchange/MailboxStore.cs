// Stand-in for the Independentsoft Exchange client library and for the Office 365 service
// behind it, neither of which can be had here. It opens no network connection: the "service" is
// a folder on this machine, named by the environment variable EWS_STANDIN_DIR. That folder holds
// accounts.txt (one account a line: address|password|display name) and one mailbox folder per
// account, named after its address. Folders of the mailbox are folders on disk; each item is
// one readable file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    internal static class MailboxStore
    {
        internal const string RootVariable = "EWS_STANDIN_DIR";

        internal static string Root
        {
            get { return Environment.GetEnvironmentVariable(RootVariable) ?? string.Empty; }
        }

        /// <summary>
        /// The display name of the account, or null when the address is not listed or the
        /// password does not match.
        /// </summary>
        internal static string DisplayName(NetworkCredential p_credential)
        {
            string accounts = Path.Combine(Root, "accounts.txt");
            if (p_credential == null || string.IsNullOrEmpty(Root) || !File.Exists(accounts))
                return null;
            foreach (string line in File.ReadAllLines(accounts))
            {
                string[] parts = line.Split('|');
                if (parts.Length >= 3 && string.Equals(parts[0].Trim(), p_credential.UserName, StringComparison.OrdinalIgnoreCase)
                    && parts[1] == p_credential.Password)
                    return parts[2].Trim();
            }
            return null;
        }

        /// <summary>
        /// The mailbox folder of a signed-in account; throws as the service does on a refused
        /// sign-in.
        /// </summary>
        internal static string Mailbox(NetworkCredential p_credential)
        {
            if (DisplayName(p_credential) == null)
                throw new ServiceRequestException("The request failed with HTTP status 401: Unauthorized.");
            string mailbox = Path.Combine(Root, p_credential.UserName.ToLowerInvariant());
            Directory.CreateDirectory(mailbox);
            return mailbox;
        }
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string p_message) : base(p_message) { }

        public string FaultString { get { return Message; } }

        public string RequestBody { get; internal set; }
    }
}

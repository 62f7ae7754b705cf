/*
 * Converts the application's own mail, contact, appointment, task, journal, note and
 * distribution-list items into EWS library items and writes them into an on-premises Exchange or
 * Office 365 mailbox. A caller first logs in with LogOnToExchMailBox or one of the
 * LoginO365MailBox overloads, which build the static Service held in m_services. Next, AddFolder
 * resolves or creates the item's folder path through getFolder and caches the resulting FolderId
 * by path. Then addItem picks a converter by the item's runtime type name, and saveItem creates
 * the item and passes its attachments to addAttachments, which walks embedded items through
 * addEmbededAttachment and addAttachment. Text fields pass through regEx, built in the
 * constructor, and server-busy faults are retried after sixty-second sleeps, with m_RetryCount
 * limiting a few methods to one recursive retry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Exchange;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;

using TORTEZA.Writer;
using TORTEZA.SysMessagingItems;
using TORTEZA.MessagingHelper;
using Microsoft.Win32;
using System.Security;
using Logger;
using System.Diagnostics;

using Independentsoft.Exchange.Autodiscover;
using AppTask = TORTEZA.SysMessagingItems.TaskItem;
using AppRecType = TORTEZA.SysMessagingItems.RecType;
using AppMonthOfYear = TORTEZA.SysMessagingItems.Months;
using AppWeekOfMonth = TORTEZA.SysMessagingItems.Weeks;
using TORTEZA.Writer.SysWriterCommon;
using System.Runtime.CompilerServices;
using System.DirectoryServices;
using PropertyPath = Independentsoft.Exchange.PropertyPath;


namespace TORTEZA.ExchangeEwsWriter
{
    class EwsEngine
    {
        /// <summary>
        /// Tag passed as the first argument of most log calls so entries can be traced to this
        /// class; a few log calls pass a method name or a message in that position instead.
        /// </summary>
        private const string CLASS_NAME = "EwsEngine";
        private string m_tempPath;

        /// <summary>
        /// Static, so every instance shares it: the folder that items are currently written into.
        /// getFolder(Folder) sets it to the resolved leaf folder, the parameterless getFolder
        /// refreshes it from m_tempFolderID, addItem overwrites it with the id its caller passes,
        /// and GetCurrentFolderID sets it to whichever folder it settles on.
        /// </summary>
        private static Independentsoft.Exchange.FolderId m_DestinationFolderID = null;

        private static Independentsoft.Exchange.FolderId m_currentFolderId = null;

        /// <summary>
        /// Static id of the leaf folder found or created by the last getFolder(Folder) run that
        /// reached its final GetFolder step; the parameterless getFolder re-reads this id and
        /// copies it into m_DestinationFolderID.
        /// </summary>
        private static Independentsoft.Exchange.FolderId m_tempFolderID = null;

        private static int m_Index = 0;

        /// <summary>
        /// Static flag raised by setRecurrenceForAppointment whenever a relative monthly pattern
        /// yields at least one weekday; nothing in this class lowers it again, so once set it stays
        /// set for the rest of the process.
        /// </summary>
        private static Boolean m_repeatAppintment = false;

        private string pattern = "";
        /// <summary>
        /// Text that regEx puts in place of each matched character in most fields. Calls that pass
        /// an empty string instead delete the characters, so a value such as "a|b" becomes "a b"
        /// with this replacement and "ab" with an empty one.
        /// </summary>
        private string replacement = " ";

        /// <summary>
        /// One-shot recursion guard. Callers set it to 1 right before getFolder, addAttachments and
        /// addEmbededAttachment; on a server-busy fault those methods recurse only while it is
        /// still 1 and raise it to 2 first, so each reset allows exactly one extra attempt.
        /// </summary>
        internal int m_RetryCount = 1;

        /// <summary>
        /// Starts as the platform's invalid path characters; the constructors remove a few of them
        /// and wrap the rest in square brackets so the string becomes a regular-expression
        /// character class.
        /// </summary>
        private string m_strInvalidCharacters = new string(Path.GetInvalidPathChars());

        /// <summary>
        /// Static logger shared by all instances; every catch block in this class writes the
        /// exception message and usually the stack trace here, and LogError is also used for plain
        /// progress messages.
        /// </summary>
        public static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        /// <summary>
        /// Compiled in the constructor from m_strInvalidCharacters and applied to subjects, bodies,
        /// names, addresses and categories before they are sent to the server.
        /// </summary>
        private System.Text.RegularExpressions.Regex regEx = null;

        // Exchange 2007 Admin Support:
        internal Independentsoft.Exchange.FolderId m_saveMailInFolder;



        /// <summary>
        /// Static EWS client used by every server call in this class. It stays null until a login
        /// method constructs it, and because it is static, a login on any instance replaces the
        /// service, credentials and impersonated mailbox used by all instances.
        /// </summary>
        private static Independentsoft.Exchange.Service m_services = null;

        /// <summary>
        /// Admin credentials from the most recent login call; both the autodiscover request and the
        /// EWS service authenticate with this object.
        /// </summary>
        private NetworkCredential m_networkCredentials = null;

        /// <summary>
        /// Holds the weekdays worked out for the latest relative monthly appointment pattern;
        /// setRecurrenceForAppointment overwrites it on each such call and then copies its contents
        /// into a local list.
        /// </summary>
        private IList<Independentsoft.Exchange.DayOfWeek> m_days = null;

        /// <summary>
        /// EWS endpoint built by LogOnToExchMailBox from the configured server address; the Office
        /// 365 logins use a fixed endpoint instead and leave this unchanged.
        /// </summary>
        private string m_exchangeLink = "";

        // Exchange 2010/2007 Admin Support:
        private bool m_bExchLogon = false;

        private string searchFilter = "";

        /// <summary>
        /// Cache from a source folder path string to the FolderId that AddFolder resolved for it.
        /// Keys use the default ordinal, case-sensitive comparer, and the first id stored for a
        /// path is kept even if later AddFolder calls resolve a different one.
        /// </summary>
        private Dictionary<string, Independentsoft.Exchange.FolderId> m_objFolderColl = new Dictionary<string, Independentsoft.Exchange.FolderId>();

        #region Initializer

        /// <summary>
        /// Stores the temp path and builds regEx. The invalid-path character set keeps only the
        /// characters not removed below, so regEx matches any single one of those, for example the
        /// pipe sign or a NUL, and leaves quotes, angle brackets, tabs and line breaks in text
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EwsEngine(string p_tempPath)
        {
            m_tempPath = p_tempPath;

            // EnableVisualStyles is process-wide for WinForms controls created afterwards, which
            // includes the RichTextBox instances this class creates to turn RTF bodies into bytes
            // or plain text.
            Application.EnableVisualStyles();

            //Initializing with all Invalid Path characters replcaed with ""
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\"", "");
            // Each Replace drops one character from the set, so after these steps the quote, '<',
            // '>', tab, CR and LF are no longer matched; HTML bodies therefore keep their tags and
            // plain bodies keep their line breaks.
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("<", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace(">", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\t", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\r", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\n", "");

            // The brackets make the remaining characters one character class, so "a|b" run through
            // regEx with a space replacement becomes "a b". None of the remaining characters are
            // special inside a class, so no escaping is needed.
            m_strInvalidCharacters = "[" + m_strInvalidCharacters + "]" ;
            regEx = new Regex(m_strInvalidCharacters);
        }

        /// <summary>
        /// Same setup as the single-argument constructor: stores the temp path, enables visual
        /// styles and compiles regEx from the reduced invalid-path character set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal EwsEngine(string p_tempPath, bool p_IsOffice365)
        {
            m_tempPath = p_tempPath;

            Application.EnableVisualStyles();

            //Initializing with all Invalid Path characters replcaed with ""
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\"", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("<", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace(">", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\t", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\r", "");
            m_strInvalidCharacters = m_strInvalidCharacters.Replace("\n", "");

            // Both branches of the flag build the same bracketed class, so the resulting regEx is
            // identical whether or not the Office 365 flag is set.
            if(!p_IsOffice365)
            m_strInvalidCharacters = "[" + m_strInvalidCharacters + "]" ;
            else
                m_strInvalidCharacters = "[" + m_strInvalidCharacters + "]" ;

            regEx = new Regex(m_strInvalidCharacters);
        }

        #endregion

        #region  Exchange 2010/2007 Admin Support

        /// <summary>
        /// Prepares an impersonating EWS session against an on-premises server. The mailbox address
        /// comes from the credentials or from a directory lookup, admin credentials authenticate,
        /// and impersonation selects the mailbox. No mailbox request is sent here, so a true result
        /// only means the service object was built without an exception; bad credentials surface on
        /// the first real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LogOnToExchMailBox(ExchangeUserCredentials p_ExchangeUserCredentials)
        {
            string f_userSMTPaddress = null;
            // Cleared first so that a failed attempt never leaves an earlier success visible to
            // callers.
            m_bExchLogon = false;
            string f_SamAccountName = p_ExchangeUserCredentials.SamAccountName;

            // A supplied SMTP address skips the directory search; otherwise getUserSMTPAddress
            // searches the directory and returns null when no account matches, in which case the
            // impersonation identity is built from null.
            if (p_ExchangeUserCredentials.UserSMTPAdd != null)
            {
                f_userSMTPaddress = p_ExchangeUserCredentials.UserSMTPAdd;

            }
            else
                f_userSMTPaddress = getUserSMTPAddress(p_ExchangeUserCredentials);


            // Logged through LogError, which this class also uses for ordinary trace messages.
            m_objLogFile.LogError("f_userSMTPaddress : " + f_userSMTPaddress, "", "");
            string f_username = p_ExchangeUserCredentials.UserAdmin.UserName;
            string f_password = p_ExchangeUserCredentials.UserAdmin.Password;
            string f_serverIP = p_ExchangeUserCredentials.ExchangeServerIP;
            string f_exchangeVersion = p_ExchangeUserCredentials.ExchangeVersion.ToString();
            // These are the admin's credentials, not the mailbox owner's; the
            // ExchangeImpersonation identity set below decides whose mailbox the requests act on.
            m_networkCredentials = new NetworkCredential(f_username, f_password);

            // Endpoint is https plus the configured server address plus the standard EWS path, so
            // the address must be a host name or IP reachable over TLS.
            m_exchangeLink = "https://" ;
            m_exchangeLink += f_serverIP + "/ews/Exchange.asmx";

            try
            {
                // Assigning the static field replaces the service for every EwsEngine instance,
                // including any that logged on to another mailbox earlier.
                m_services = new Independentsoft.Exchange.Service(m_exchangeLink, m_networkCredentials);
                m_services.ExchangeImpersonation = new Independentsoft.Exchange.Identity(f_userSMTPaddress);

                // The version enum's ToString text selects the requested schema; any value other
                // than the three listed leaves RequestServerVersion at whatever the library sets
                // by default.
                switch (f_exchangeVersion)
                {
                    case "Exchange_Server_2013":
                        m_services.RequestServerVersion = Independentsoft.Exchange.RequestServerVersion.Exchange2013;
                        break;
                    case "Exchange_Server_2010":
                        m_services.RequestServerVersion = Independentsoft.Exchange.RequestServerVersion.Exchange2010;
                        break;
                    case "Exchange_Server_2007":
                        m_services.RequestServerVersion = Independentsoft.Exchange.RequestServerVersion.Exchange2007;
                        break;
                }
                // Success is logged before the flag is raised; only an exception in the block
                // above prevents both.
                m_objLogFile.LogError("Login successfull", "LogOnToExchMailBox", "");
                m_bExchLogon = true;

            }
            catch (Exception expt)
            {
                // On failure only the message and stack are logged and the method returns the
                // false set at the start.
                m_objLogFile.LogError("LogOnToExchMailBox", "LogOnToExchMailBox", expt.Message);
                m_objLogFile.LogError("LogOnToExchMailBox", "LogOnToExchMailBox", expt.StackTrace);
            }

            return m_bExchLogon;
        }


        /// <summary>
        /// Office 365 login that impersonates a mailbox. An autodiscover lookup for the admin user
        /// must return an external EWS URL, but only its presence is checked; the fixed Office 365
        /// EWS endpoint is used instead. A shallow folder listing then proves that authentication
        /// and impersonation work before true is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LoginO365MailBox(ExchangeUserCredentials p_ExchangeUserCredentials)
        {

            m_bExchLogon = false;
            try
            {
                string f_SamAccountName = p_ExchangeUserCredentials.SamAccountName;
                string f_username = p_ExchangeUserCredentials.UserAdmin.UserName;
                string f_password = p_ExchangeUserCredentials.UserAdmin.Password;
                string f_serverIP = p_ExchangeUserCredentials.ExchangeServerIP;
                string f_exchangeVersion = p_ExchangeUserCredentials.ExchangeVersion.ToString();
                m_networkCredentials = new NetworkCredential(f_username, f_password);

                // Autodiscover runs with the admin credentials and asks only for ExternalEwsUrl
                // for the admin user name, not for the mailbox being impersonated.
                AutodiscoverService service = new AutodiscoverService("https://autodiscover-s.outlook.com/Autodiscover/Autodiscover.xml", m_networkCredentials);
                IList<UserSettingName> userSettingNames = new List<UserSettingName>();
                userSettingNames.Add(UserSettingName.ExternalEwsUrl);
                GetUserSettingsResponse getUserSettingsResponse = service.GetUserSettings(f_username, userSettingNames);
                // If autodiscover returns no user response or no ExternalEwsUrl setting, no
                // service is built and the method returns false without logging anything.
                if (getUserSettingsResponse.UserResponses.Count > 0)
                {
                    UserResponse userResponse = getUserSettingsResponse.UserResponses[0];
                    UserSetting userSetting = userResponse.UserSettings[UserSettingName.ExternalEwsUrl];
                    if (userSetting != null)
                    {
                        // The returned URL is not read; the service always points at the fixed
                        // Office 365 EWS endpoint and requests the Exchange 2013 schema.
                        m_services = new Independentsoft.Exchange.Service("https://outlook.office365.com/EWS/Exchange.asmx", m_networkCredentials);
                        m_services.RequestServerVersion = Independentsoft.Exchange.RequestServerVersion.Exchange2013;
                        // The SamAccountName value is passed as the impersonated identity, so it
                        // must be a form the server accepts for impersonation.
                        m_services.ExchangeImpersonation = new Independentsoft.Exchange.Identity(f_SamAccountName);
                        try
                        {

                            // First real request of the session: listing the direct children of
                            // the message root. Any failure here, such as rejected credentials or
                            // missing impersonation rights, gives false without a log entry.
                            m_services.FindFolder(Independentsoft.Exchange.StandardFolder.MsgFolderRoot, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                            m_bExchLogon = true;
                        }
                        catch (Exception)
                        {
                            m_bExchLogon = false;
                        }
                    }
                }

            }
            catch (Exception expt)
            {
                // Autodiscover or service construction failures land here; they are logged and
                // false is returned directly.
                m_objLogFile.LogError(CLASS_NAME, "LoginO365MailBox", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "LoginO365MailBox", expt.StackTrace);
                return false;
            }

            return m_bExchLogon;
        }

        /// <summary>
        /// Office 365 login without impersonation. When p_ISOffice365UserImpersonation is true, the
        /// body is skipped entirely and false is returned; when it is false, the admin account's
        /// own mailbox is opened after the same autodiscover gate and root folder probe as the
        /// other overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool LoginO365MailBox(ExchangeUserCredentials p_ExchangeUserCredentials, bool p_ISOffice365UserImpersonation)
        {
            m_bExchLogon = false;
            try
            {
                // Only the non-impersonation case is handled; a true flag falls straight through
                // to returning the false set above.
                if (!p_ISOffice365UserImpersonation)
                {
                    string f_username = p_ExchangeUserCredentials.UserAdmin.UserName;
                    string f_password = p_ExchangeUserCredentials.UserAdmin.Password;
                    string f_serverIP = p_ExchangeUserCredentials.ExchangeServerIP;
                    string f_exchangeVersion = p_ExchangeUserCredentials.ExchangeVersion.ToString();

                    m_networkCredentials = new NetworkCredential(f_username, f_password);

                    AutodiscoverService service = new AutodiscoverService("https://autodiscover-s.outlook.com/Autodiscover/Autodiscover.xml", m_networkCredentials);
                    IList<UserSettingName> userSettingNames = new List<UserSettingName>();
                    userSettingNames.Add(UserSettingName.ExternalEwsUrl);
                    GetUserSettingsResponse getUserSettingsResponse = service.GetUserSettings(f_username, userSettingNames);
                    if (getUserSettingsResponse.UserResponses.Count > 0)
                    {
                        UserResponse userResponse = getUserSettingsResponse.UserResponses[0];
                        UserSetting userSetting = userResponse.UserSettings[UserSettingName.ExternalEwsUrl];
                        if (userSetting != null)
                        {
                            // No ExchangeImpersonation is assigned on this new service, so
                            // subsequent requests act on the admin account's own mailbox.
                            m_services = new Independentsoft.Exchange.Service("https://outlook.office365.com/EWS/Exchange.asmx", m_networkCredentials);
                            m_services.RequestServerVersion = Independentsoft.Exchange.RequestServerVersion.Exchange2013;
                            try
                            {

                                // Same shallow root listing as the impersonating overload, used
                                // purely as a credential check.
                                m_services.FindFolder(Independentsoft.Exchange.StandardFolder.MsgFolderRoot, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                                m_bExchLogon = true;
                            }
                            catch (Exception)
                            {
                                m_bExchLogon = false;
                            }
                        }
                    }
                }
            }
            catch (Exception expt)
            {
                // Autodiscover failures are logged here and reported as false.
                m_objLogFile.LogError(CLASS_NAME, "LoginO365MailBox", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "LoginO365MailBox", expt.StackTrace);
                return false;
            }
            return m_bExchLogon;
        }

        /// <summary>
        /// Looks up a user's primary SMTP address in the directory. It binds over LDAP with the
        /// admin credentials, loads every person object that has a mail nickname, finds the one
        /// whose samaccountname equals the given one ignoring case, and returns the proxy address
        /// that carries the uppercase SMTP prefix. It returns null when nothing matches or the
        /// search fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String getUserSMTPAddress(ExchangeUserCredentials p_ExchangeUserCredentials)
        {
            string f_userSMTPAddress = null;

            string f_SamAccountName = p_ExchangeUserCredentials.SamAccountName;

            string f_username = p_ExchangeUserCredentials.UserAdmin.UserName;
            string f_password = p_ExchangeUserCredentials.UserAdmin.Password;
            string f_serverIP = p_ExchangeUserCredentials.ExchangeActDirIP;
            // The connection string is the LDAP protocol constant followed by the directory server
            // address from the credentials, so that address is where the search starts.
            string f_ConnectionString = Constants.LDAP.LDAP_PROTOCOL;
            f_ConnectionString += f_serverIP;

            DirectoryEntry de = null;
            DirectorySearcher ds = null;
            SearchResultCollection src = null;
            try
            {
                de = new DirectoryEntry(f_ConnectionString, f_username, f_password);
                // The filter keeps only person objects with any mailnickname, i.e. mail-enabled
                // people; the whole subtree under the bind root is searched.
                ds = new DirectorySearcher("(&(mailnickname=*)(objectCategory=person))");
                ds.SearchRoot = de;
                ds.SearchScope = SearchScope.Subtree;

                // FindAll loads every matching entry, and the loop below scans them one by one, so
                // the time taken grows with the number of mail-enabled people in the directory.
                src = ds.FindAll();
                foreach (SearchResult sr1 in src)
                {
                    System.DirectoryServices.ResultPropertyCollection resultProperties = sr1.Properties;
                    System.DirectoryServices.ResultPropertyValueCollection SMTPaddress = resultProperties["proxyAddresses"];
                    System.DirectoryServices.ResultPropertyValueCollection emailDN = resultProperties["legacyExchangeDN"];
                    System.DirectoryServices.ResultPropertyValueCollection sAMAccountName = resultProperties["samaccountname"];
                    // Comparison ignores case, so "JSmith" and "jsmith" match. The first value of
                    // samaccountname is read by index; an entry without that attribute throws, and
                    // the catch below ends the whole search with null.
                    if (string.Compare(f_SamAccountName, sAMAccountName[0].ToString(), true) == 0)
                    {
                        for (int i = 0; i < SMTPaddress.Count; i++)
                        {
                            string msg = SMTPaddress[i].ToString();
                            // StartsWith here is case-sensitive, so only the uppercase prefix,
                            // which marks the primary address among proxy addresses, is accepted;
                            // lowercase secondary entries are skipped.
                            if (msg.StartsWith("SMTP:"))
                            {
                                if (msg.Contains(":"))
                                {
                                    f_userSMTPAddress = msg.Substring(msg.IndexOf(":") + 1, msg.Length - (msg.IndexOf(":") + 1));
                                    return f_userSMTPAddress;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError("getUserSMTPAddress", "getUserSMTPAddress", exc.Message);
                m_objLogFile.LogError("getUserSMTPAddress", "getUserSMTPAddress", exc.StackTrace);
            }
            finally
            {
                // Disposed in reverse order of creation; each is checked for null because the
                // constructor or search may have thrown before it was assigned.
                if (src != null) src.Dispose();
                if (ds != null) ds.Dispose();
                if (de != null) de.Dispose();
            }

            return f_userSMTPAddress;
        }

        /// <summary>
        /// Accepts a redirection URL only when its scheme is https, so credentials are never sent
        /// over plain http: an https URL returns true, any other scheme false. A relative or
        /// malformed string makes the Uri constructor throw to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RedirectionUrlValidationCallback(string redirectionUrl)
        {
            bool result = false;

            Uri redirectionUri = new Uri(redirectionUrl);

            // Validate the contents of the redirection URL. In this simple validation
            // callback, the redirection URL is considered valid if it is using HTTPS
            // to encrypt the authentication credentials. 
            if (redirectionUri.Scheme == "https")
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Resolves a backslash-separated folder path in the mailbox, creating missing segments.
        /// Each segment is matched by display name among the direct children of the previous
        /// segment, starting at the message root; a missing segment is created with a folder class
        /// chosen from the item type. The leaf is then re-read, stored in m_tempFolderID and
        /// m_DestinationFolderID, and returned; null comes back when nothing could be resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Independentsoft.Exchange.Folder getFolder(TORTEZA.SysMessagingItems.Folder p_objFolder)
        {
            Independentsoft.Exchange.Folder folder = null;
            Independentsoft.Exchange.FolderId folderid = null;
            IList<PropertyPath> propertySet = new List<PropertyPath>();
            FindFolderResponse findFolderResponse = null;
            Independentsoft.Exchange.FolderId tempFolderId = null;
            bool isFolderFound = false;
            string[] folderPathArr = null;
            int j = 0;

            try
            {
                propertySet.Add(FolderPropertyPath.FolderId);
                string[] separators = new string[] { "\\" };
                // A null path is only logged; folderPathArr then stays null, the loop's Length
                // access throws, and the outer catch ends the method with a null result.
                if (p_objFolder.m_folderPath != null)
                {
                    // Empty pieces are dropped, so leading, trailing or doubled separators are
                    // ignored: "\Inbox\\Projects\" yields the two segments Inbox and Projects.
                    folderPathArr = p_objFolder.m_folderPath.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);

                }
                else
                {
                    m_objLogFile.LogError(CLASS_NAME, "getFolder2", "===========No Folder Path=========");
                }
                //Loop for each folder in the source folder name
                for (j = 0; j < folderPathArr.Length; j++)
                {
                    try
                    {
                        string folderStr = folderPathArr[j];
                        // Cleared per segment so the match flag and id from the previous segment
                        // cannot leak into this one.
                        isFolderFound = false;
                        folderid = null;
                        if (!string.IsNullOrEmpty(folderStr))
                        {
                            Int32 nLen = folderStr.Length;
                            // Only this comparison copy is cut to 255 characters; any folder
                            // created below uses the full segment text from folderPathArr.
                            if (nLen > 255)
                            {
                                folderStr = folderStr.Substring(0, 255);
                            }
                        }

                        // With a known parent, that parent's direct children are listed; before
                        // any parent exists, the direct children of the message root are listed.
                        if (tempFolderId != null)
                        {
                            try
                            {
                                findFolderResponse = m_services.FindFolder(tempFolderId, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError(CLASS_NAME, "getFolder2", ex);
                                m_objLogFile.LogError(CLASS_NAME, "getFolder2", "===LogFOR 1:1===" + p_objFolder.m_folderPath);
                                // Only the server-busy fault is retried, up to three more times,
                                // sleeping sixty seconds after each failed retry, so one segment
                                // can stall for up to three minutes. Any other error is logged and
                                // the segment continues with whatever listing findFolderResponse
                                // already holds.
                                if (ex.Message.Contains("The server cannot service this request right now. Try again later."))
                                {
                                    for (int whilevar = 0; whilevar < 3; whilevar++)
                                    {
                                        try
                                        {
                                            findFolderResponse = m_services.FindFolder(tempFolderId, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                                            break;
                                        }
                                        catch (Exception exTime)
                                        {
                                            m_objLogFile.LogError(CLASS_NAME, "getFolder2", exTime);
                                            m_objLogFile.LogError(CLASS_NAME, "getFolder2", "===LogFOR 1:1WhileRetry :: " + p_objFolder.m_folderPath);
                                            System.Threading.Thread.Sleep(60000);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // The first segment is looked up directly under the message root,
                                // so "Inbox\Projects" expects a top-level folder named Inbox
                                // there.
                                findFolderResponse = m_services.FindFolder(Independentsoft.Exchange.StandardFolder.MsgFolderRoot, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.LogError(CLASS_NAME, "getFolder2", ex);

                                m_objLogFile.LogError(CLASS_NAME, "getFolder2", "===LogFOR 2:2===" + p_objFolder.m_folderPath);
                                // Same busy-server retry as for child folders: up to three
                                // attempts with a sixty-second sleep after each failure.
                                if (ex.Message.Contains("The server cannot service this request right now. Try again later."))
                                {
                                    for (int whilevar = 0; whilevar < 3; whilevar++)
                                    {
                                        try
                                        {
                                            findFolderResponse = m_services.FindFolder(Independentsoft.Exchange.StandardFolder.MsgFolderRoot, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                                            break;
                                        }
                                        catch (Exception exTime)
                                        {
                                            m_objLogFile.LogError(CLASS_NAME, "getFolder2", exTime);
                                            m_objLogFile.LogError(CLASS_NAME, "getFolder2", "===LogFOR 1:1WhileRetry ::" + p_objFolder.m_folderPath);
                                            System.Threading.Thread.Sleep(60000);
                                        }
                                    }
                                }

                            }
                        }

                        // If you there is Folders in the service already
                        if (findFolderResponse != null && findFolderResponse.Folders != null)
                        {
                            for (int k = 0; k < findFolderResponse.Folders.Count; k++)
                            {
                                if (folderStr.Equals(findFolderResponse.Folders[k].DisplayName, StringComparison.OrdinalIgnoreCase))
                                {
                                    folderid = findFolderResponse.Folders[k].FolderId;
                                    folder = findFolderResponse.Folders[k];
                                    tempFolderId = folderid;
                                    isFolderFound = true;
                                    break;
                                }
                            }
                        }
                        // A segment that matched nothing is created. Segments after the first get
                        // a typed folder under the parent, or under the item type's well-known
                        // folder if no parent id survived; the first segment gets a generic folder
                        // of the matching class under the message root.
                        if (!isFolderFound)
                        {
                            if (j != 0)
                            {
                                // Types without a case here create nothing, so folderid stays null
                                // and the next segment is searched under the message root again.
                                switch (p_objFolder.m_FolderType)
                                {
                                    case FolderType.APPOINTMENT:
                                        if (folderid != null)
                                        {
                                            break;
                                        }


                                        // A calendar folder goes under the previous segment;
                                        // tempFolderId is null here only when the previous segment
                                        // could be neither found nor created, and the folder then
                                        // lands under the default Calendar folder.
                                        int retry7 = 0;
                                        folder = new CalendarFolder(folderPathArr[j]);
                                        // Up to three attempts, sleeping sixty seconds after every
                                        // failure whatever the error; after the third failure
                                        // folderid stays null and the next segment has no parent.
                                        for (; retry7 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.Calendar);
                                                }

                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                retry7++;
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::Appointment::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                            }
                                        }
                                        break;
                                    // Contact folders fall back to the default Contacts folder
                                    // when there is no parent id.
                                    case FolderType.CONTACT:
                                        if (folderid != null)
                                        {
                                            break;
                                        }

                                        folder = new ContactsFolder(folderPathArr[j]);
                                        int retry8 = 0;
                                        for (; retry8 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.Contacts);
                                                }

                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::Contact::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                                retry8++;
                                            }
                                        }
                                        break;
                                    // The all-contacts type is handled exactly like plain
                                    // contacts: a contacts folder under the parent or under the
                                    // default Contacts folder.
                                    case FolderType.CONTACTALL:
                                        if (folderid != null)
                                        {
                                            break;
                                        }

                                        folder = new ContactsFolder(folderPathArr[j]);
                                        int retry9 = 0;
                                        for (; retry9 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.Contacts);
                                                }

                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::Contact::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                                retry9++;
                                            }
                                        }
                                        break;
                                    // Journal folders use a generic folder with the journal folder
                                    // class and fall back to the default Journal folder.
                                    case FolderType.JOURNAL:
                                        if (folderid != null)
                                        {
                                            break;
                                        }
                                        folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.JournalFolder);
                                        int retry1 = 0;
                                        for (; retry1 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.Journal);
                                                }
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::Journal::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                                retry1++;
                                            }
                                        }
                                        break;
                                    // Mail and sticky-note types create mail-class folders, while
                                    // note types create note-class folders; both fall back to the
                                    // message root rather than a well-known folder.
                                    case FolderType.MAIL:
                                    case FolderType.STICKYNOTE:
                                    case FolderType.NOTE:
                                        if (p_objFolder.m_FolderType != FolderType.NOTE)
                                        {
                                            if (folderid != null)
                                            {
                                                break;
                                            }
                                            int retry2 = 0;
                                            for (; retry2 < 3; )
                                            {
                                                try
                                                {
                                                    // The folder object is built inside the try, so
                                                    // every attempt sends a fresh object.
                                                    folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.MailFolder);
                                                    if (tempFolderId != null)
                                                    {
                                                        folderid = m_services.CreateFolder(folder, tempFolderId);
                                                    }
                                                    else
                                                    {
                                                        folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                                    }
                                                    break;
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::STICKYNOTE::", ex.Message);
                                                    System.Threading.Thread.Sleep(60000);
                                                    retry2++;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (folderid != null)
                                            {
                                                break;
                                            }
                                            int retry3 = 0;
                                            // Note-class folder, created once and resent on each
                                            // attempt.
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.NoteFolder);
                                            for (; retry3 < 3; )
                                            {
                                                try
                                                {
                                                    if (tempFolderId != null)
                                                    {
                                                        folderid = m_services.CreateFolder(folder, tempFolderId);
                                                    }
                                                    else
                                                    {
                                                        folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                                    }
                                                    break;
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::NOTE::", ex.Message);
                                                    System.Threading.Thread.Sleep(60000);
                                                    retry3++;
                                                }
                                            }
                                        }
                                        break;
                                    // Task folders fall back to the default Tasks folder.
                                    case FolderType.TASK:

                                        if (folderid != null)
                                        {
                                            break;
                                        }
                                        int retry4 = 0;
                                        folder = new TasksFolder(folderPathArr[j]);
                                        for (; retry4 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.Tasks);
                                                }
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::Task::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                                retry4++;
                                            }
                                        }
                                        break;
                                    // Other item types get a mail-class folder, falling back to
                                    // the message root.
                                    case FolderType.OTHER:
                                        if (folderid != null)
                                        {
                                            break;
                                        }
                                        int retry5 = 0;
                                        folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.MailFolder);

                                        for (; retry5 < 3; )
                                        {
                                            try
                                            {
                                                if (tempFolderId != null)
                                                {
                                                    folderid = m_services.CreateFolder(folder, tempFolderId);
                                                }
                                                else
                                                {
                                                    folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                                }
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::OTHER::", ex.Message);
                                                System.Threading.Thread.Sleep(60000);
                                                retry5++;
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // First segment: the folder class follows the item type and the
                                // folder is created at the top of the mailbox, next to the root's
                                // existing folders.
                                if (folderid == null)
                                {
                                    switch (p_objFolder.m_FolderType)
                                    {
                                        case FolderType.APPOINTMENT:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.CalendarFolder);
                                            break;
                                        case FolderType.CONTACT:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.ContactFolder);
                                            break;
                                        case FolderType.CONTACTALL:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.ContactFolder);
                                            break;
                                        case FolderType.JOURNAL:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.JournalFolder);
                                            break;
                                        case FolderType.MAIL:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.MailFolder);
                                            break;
                                        case FolderType.TASK:
                                            folder = new Independentsoft.Exchange.Folder(folderPathArr[j], Independentsoft.Exchange.FolderClass.TaskFolder);
                                            break;
                                    }
                                    // Up to three creation attempts with a sixty-second sleep
                                    // after each failure; the parent is normally null here, so
                                    // creation goes under the message root.
                                    int retry6 = 0;
                                    for (; retry6 < 3; )
                                    {
                                        try
                                        {
                                            if (tempFolderId != null)
                                            {
                                                folderid = m_services.CreateFolder(folder, tempFolderId);
                                            }
                                            else
                                            {
                                                folderid = m_services.CreateFolder(folder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                            }
                                            break;

                                        }
                                        catch (Exception ex)
                                        {
                                            retry6++;
                                            m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::OTHER::", ex.Message);
                                            System.Threading.Thread.Sleep(60000);
                                        }
                                    }
                                }
                            }
                            // The new id, or null after three failed attempts, becomes the parent
                            // for the next segment.
                            tempFolderId = folderid;

                        }

                    }
                    catch (Exception ex)
                    {
                        // An unexpected error in one segment is logged and the loop moves on; the
                        // next segment then uses whatever parent id was last stored.
                        m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::", ex.Message);
                        m_objLogFile.LogError(CLASS_NAME, "getFolder2::ForLoop::", ex.StackTrace);
                    }
                }


                // Do a final get folder request for the top level destination folder
                if (folderid != null)
                {
                    // folderid holds the id from the last segment only. The full folder is re-read
                    // up to three times with a sixty-second sleep after each failure; if every
                    // attempt fails, folder keeps the object from the match or creation step.
                    for (int whilevar = 0; whilevar < 3; whilevar++)
                    {
                        try
                        {
                            folder = m_services.GetFolder(folderid);
                            break;
                        }
                        catch (Exception exTime)
                        {
                            m_objLogFile.LogError(CLASS_NAME, "getFolder2::GetFolder::", exTime.Message);
                            m_objLogFile.LogError(CLASS_NAME, "getFolder2::GetFolder::", exTime.Message);
                            System.Threading.Thread.Sleep(60000);
                        }
                    }
                    // These statics let the parameterless getFolder and later item writes reuse
                    // the resolved leaf id without walking the path again.
                    m_tempFolderID = folder.FolderId;
                    m_DestinationFolderID = m_tempFolderID;

                }
                else
                {
                    // A null id means the last segment was neither found nor created; the static
                    // folder ids keep their previous values in that case.
                    m_objLogFile.LogError(CLASS_NAME, "getFolder2", ":::::::::::::::::FolderID is NULL::::::::::::::::::::::::");
                }

            }
            catch (Exception exc)
            {

                m_objLogFile.LogError(CLASS_NAME, "getFolder2", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "getFolder2", exc.StackTrace);
                // A server-busy fault escaping everything above sleeps sixty seconds and restarts
                // the whole walk once, if m_RetryCount is still 1; AddFolder resets the counter to
                // 1 before each call, so each AddFolder gets at most one restart.
                if (exc.Message.Contains("The server cannot service this request right now. Try again later."))
                {
                    Thread.Sleep(60000);
                    try
                    {
                        if (m_RetryCount == 1)
                        {
                            m_RetryCount++;
                            m_objLogFile.LogError(CLASS_NAME, "getFolder2", "=======Trying Again");
                            folder = getFolder(p_objFolder);
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            return folder;
        }

        /// <summary>
        /// Creates one folder named p_FolderName with a class chosen from the item type, under the
        /// given parent or, when that is null, under the type's well-known folder. Up to three
        /// attempts are made; only a server-busy error waits sixty seconds before the next try.
        /// f_TempFolder receives the folder object that was sent, and the new id or null is
        /// returned. An unlisted type creates nothing and returns null after one pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.FolderId CreateEWSFolder(string p_FolderName, Independentsoft.Exchange.FolderId f_objParentFolderID, ref Independentsoft.Exchange.Folder f_TempFolder, FolderType p_SysFolderType)
        {
            Independentsoft.Exchange.FolderId tempFolderID = null;
            try
            {
                for (int retryCount = 0; retryCount < 3; )
                {
                    try
                    {
                        switch (p_SysFolderType)
                        {
                            // Calendar folders fall back to the default Calendar folder.
                            case FolderType.APPOINTMENT:
                                f_TempFolder = new CalendarFolder(p_FolderName);
                                if (f_objParentFolderID != null)
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                }
                                else
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.Calendar);
                                }
                                break;
                            // Both contact types create a contacts folder, falling back to the
                            // default Contacts folder.
                            case FolderType.CONTACT:
                            case FolderType.CONTACTALL:
                                if (tempFolderID == null)
                                {
                                    f_TempFolder = new ContactsFolder(p_FolderName);
                                }
                                if (f_objParentFolderID != null)
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                }
                                else
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.Contacts);
                                }
                                break;
                            // Journal folders fall back to the default Journal folder.
                            case FolderType.JOURNAL:
                                f_TempFolder = new Independentsoft.Exchange.Folder(p_FolderName, Independentsoft.Exchange.FolderClass.JournalFolder);
                                if (f_objParentFolderID != null)
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                }
                                else
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.Journal);
                                }
                                break;
                            // Mail creates a mail-class folder and notes a note-class folder; both
                            // fall back to the message root.
                            case FolderType.MAIL:
                            case FolderType.NOTE:
                                if (p_SysFolderType != FolderType.NOTE)
                                {
                                    f_TempFolder = new Independentsoft.Exchange.Folder(p_FolderName, Independentsoft.Exchange.FolderClass.MailFolder);
                                    if (f_objParentFolderID != null)
                                    {
                                        tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                    }
                                    else
                                    {
                                        tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                    }
                                }
                                else
                                {
                                    f_TempFolder = new Independentsoft.Exchange.Folder(p_FolderName, Independentsoft.Exchange.FolderClass.NoteFolder);
                                    if (f_objParentFolderID != null)
                                    {
                                        tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                    }
                                    else
                                    {
                                        tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                    }
                                }
                                break;
                            // Task folders fall back to the default Tasks folder.
                            case FolderType.TASK:
                                f_TempFolder = new TasksFolder(p_FolderName);
                                if (f_objParentFolderID != null)
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                }
                                else
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.Tasks);
                                }
                                break;
                            // Other types get a mail-class folder under the parent or the message
                            // root.
                            case FolderType.OTHER:
                                f_TempFolder = new Independentsoft.Exchange.Folder(p_FolderName, Independentsoft.Exchange.FolderClass.MailFolder);
                                if (f_objParentFolderID != null)
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, f_objParentFolderID);
                                }
                                else
                                {
                                    tempFolderID = m_services.CreateFolder(f_TempFolder, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                                }
                                break;
                            default:
                                break;
                        }

                        // Leaves the retry loop after the first attempt that does not throw,
                        // whatever the switch did.
                        break;
                    }
                    catch (Exception exc)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "CreateEWSFolder", exc.Message);
                        m_objLogFile.LogError(CLASS_NAME, "CreateEWSFolder", exc.StackTrace);
                        // Other errors are retried immediately with no wait; every failure counts
                        // toward the three attempts.
                        if (exc.Message.Contains("The server cannot service this request right now. Try again later."))
                        {
                            Thread.Sleep(60000);
                        }
                        retryCount++;
                    }
                }
            }
            catch (Exception expt)
            {
                m_objLogFile.LogError(CLASS_NAME, "CreateEWSFolder", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "CreateEWSFolder", expt.StackTrace);
            }
            return tempFolderID;
        }

        #endregion

        #region Save Methods

        /// <summary>
        /// Re-reads the folder whose id the last getFolder(Folder) run left in m_tempFolderID,
        /// requesting only its FolderId, and stores that id as the destination. When m_tempFolderID
        /// is null or the read fails, whatever m_DestinationFolderID already held is returned,
        /// which may come from an earlier call or be null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Independentsoft.Exchange.FolderId getFolder()
        {
            Independentsoft.Exchange.Folder folder = null;
            IList<PropertyPath> propertySet = new List<PropertyPath>();
            propertySet.Add(FolderPropertyPath.FolderId);

            try
            {
                    if (m_tempFolderID != null)
                    {
                        folder = m_services.GetFolder(m_tempFolderID, propertySet);
                        m_DestinationFolderID = (Independentsoft.Exchange.FolderId)folder.FolderId;
                    }
            }
            catch (System.Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "getFolder", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "getFolder", exc.StackTrace);
            }
            finally
            {

                folder = null;
            }
            return m_DestinationFolderID;
        }

        /// <summary>
        /// Returns the FolderId that AddFolder cached for this exact path string, or null when the
        /// path was never added. A null path makes the dictionary throw, which is logged and also
        /// yields null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Independentsoft.Exchange.FolderId getFolderID(string p_folderPath)
        {
            Independentsoft.Exchange.FolderId folderid = null;
            try
            {
                if (m_objFolderColl.ContainsKey(p_folderPath))
                {
                    folderid = m_objFolderColl[p_folderPath];
                }
            }
            catch (System.Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "getFolderID", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "getFolderID", exc.StackTrace);
            }
            return folderid;
        }

        /// <summary>
        /// Writes one item into the given folder. It needs a non-null item and a logged-in service,
        /// records the folder as the destination, picks a converter by the item's runtime type
        /// name, saves through saveItem and fills f_itemInfo with the item kind, folder path and
        /// subject. It returns false when any precondition fails, the type is not listed, or the
        /// save fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool addItem(Independentsoft.Exchange.FolderId f_tempFolderID, GenericMessageItem f_genMsgItem, ref ItemInfo f_itemInfo)
        {
            bool result = false;
            try
            {
                if (f_genMsgItem != null && m_services != null)
                {
                    m_DestinationFolderID = f_tempFolderID;
                    if (m_DestinationFolderID != null)
                    {
                        // The full runtime type name in upper case selects the case, so a Mail
                        // object yields a name ending in ".MAIL". Subclasses of these types have
                        // different names, match no case, and return false with f_itemInfo
                        // untouched.
                        string mesType = f_genMsgItem.GetType().ToString().ToUpperInvariant();
                        switch (mesType)
                        {
                            case "TORTEZA.SYSMESSAGINGITEMS.MAIL":
                                TORTEZA.SysMessagingItems.Mail m = f_genMsgItem as TORTEZA.SysMessagingItems.Mail;
                                Independentsoft.Exchange.Message email = convertGenericMessageToMessage(m);
                                // The Associated flag is added to every top-level mail before
                                // saving; embedded mail in addEmbededAttachment gets the same
                                // flag, while mail nested one level deeper in addAttachment does
                                // not.
                                email.MessageFlags.Add(MessageFlag.Associated);
                                // f_itemInfo is filled whether or not the save succeeded, so
                                // callers must check the return value.
                                result = saveItem(email, m_DestinationFolderID, f_genMsgItem);
                                f_itemInfo.Type = ItemType.EMAIL;
                                if (m != null)
                                {
                                    f_itemInfo.FolderPath = m.FolderPath;
                                    f_itemInfo.Subject = m.Subject;
                                }
                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.CONTACTITEM":
                                TORTEZA.SysMessagingItems.ContactItem c = f_genMsgItem as TORTEZA.SysMessagingItems.ContactItem;
                                Independentsoft.Exchange.Contact contact = convertContactItemToEwsContact(c);
                                result = saveItem(contact, m_DestinationFolderID, f_genMsgItem);
                                f_itemInfo.Type = ItemType.CONTACT;
                                if (c != null)
                                {
                                    // The contact type exposes its folder path as FoldePath; the
                                    // name is used as it stands.
                                    f_itemInfo.FolderPath = c.FoldePath;
                                    f_itemInfo.Subject = c.Subject;
                                }

                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.APPOINTMENTITEM":
                                TORTEZA.SysMessagingItems.AppointmentItem ap = f_genMsgItem as TORTEZA.SysMessagingItems.AppointmentItem;
                                Independentsoft.Exchange.Appointment appointment = convertCalenderItemToEwsCalender(ap);
                                result = saveItem(appointment, m_DestinationFolderID, f_genMsgItem);
                                f_itemInfo.Type = ItemType.CALENDAR;
                                if (ap != null)
                                {
                                    f_itemInfo.FolderPath = ap.FolderPath;
                                    f_itemInfo.Subject = ap.Subject;
                                }
                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.TASKITEM":
                                TORTEZA.SysMessagingItems.TaskItem tk = f_genMsgItem as TORTEZA.SysMessagingItems.TaskItem;
                                Independentsoft.Exchange.Task task = convertTaskItemToEwsTask(tk);
                                result = saveItem(task, m_DestinationFolderID, f_genMsgItem);
                                f_itemInfo.Type = ItemType.TASK;
                                if (tk != null)
                                {
                                    f_itemInfo.FolderPath = tk.FolderPath;
                                    f_itemInfo.Subject = tk.Subject;
                                }
                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.JOURNALITEM":
                                TORTEZA.SysMessagingItems.JournalItem jr = f_genMsgItem as TORTEZA.SysMessagingItems.JournalItem;
                                Independentsoft.Exchange.Journal journal = convertJournalItemToEwsJournal(jr);
                                result = saveItem(journal, m_DestinationFolderID, f_genMsgItem);
                                f_itemInfo.Type = ItemType.JOURNAL;
                                if (jr != null)
                                {
                                    f_itemInfo.FolderPath = jr.FolderPath;
                                    f_itemInfo.Subject = jr.Subject;
                                }

                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.NOTEITEM":
                                TORTEZA.SysMessagingItems.NoteItem nt = f_genMsgItem as TORTEZA.SysMessagingItems.NoteItem;
                                Independentsoft.Exchange.Note note = convertNoteItemToEwsNotes(nt);
                                result = saveItem(note, m_DestinationFolderID, f_genMsgItem);
                                // Notes only set the item kind; the folder path and subject in
                                // f_itemInfo keep whatever values the caller passed in.
                                f_itemInfo.Type = ItemType.NOTE;
                                break;
                            case "TORTEZA.SYSMESSAGINGITEMS.DISTLISTITEM":
                                TORTEZA.SysMessagingItems.DistListItem dl = f_genMsgItem as TORTEZA.SysMessagingItems.DistListItem;
                                Independentsoft.Exchange.DistributionList dlistContact = convertDistListItemToEwsContactGroup(dl);
                                result = saveItem(dlistContact, m_DestinationFolderID, f_genMsgItem);
                                // Distribution lists are reported with the contact kind, since
                                // they are saved as contact-group items.
                                f_itemInfo.Type = ItemType.CONTACT;
                                if (dl != null)
                                {
                                    f_itemInfo.FolderPath = dl.FolderPath;
                                    f_itemInfo.Subject = dl.Subject;
                                }
                                break;

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, "addItem", ex.Message);
                m_objLogFile.LogError(CLASS_NAME, "addItem", ex.StackTrace);
            }
            finally
            {
                f_genMsgItem = null;

            }
            return result;
        }
        /// <summary>
        /// Builds an EWS appointment from an application appointment: body by format precedence,
        /// sanitized subject and location, reminder, start and end with all-day truncation, time
        /// zones looked up on the server, busy status, importance, categories, sensitivity,
        /// recurrence and attendees. Any exception is logged and the partly filled appointment is
        /// still returned, so fields after the failing step are left unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Appointment convertCalenderItemToEwsCalender(TORTEZA.SysMessagingItems.AppointmentItem p_sysAppointmentItem)
        {
            Independentsoft.Exchange.Appointment calender = new Independentsoft.Exchange.Appointment();
            Independentsoft.Exchange.Attendee attendee = null;
            Independentsoft.Exchange.Recurrence recurrenceObject = new Independentsoft.Exchange.Recurrence();
            Independentsoft.Exchange.Flag flagObject = new Independentsoft.Exchange.Flag();

            try
            {
                calender.IsAllDayEvent = p_sysAppointmentItem.AllDayEvent;
                // HTML wins over RTF, and RTF over plain text; only the first non-empty format is
                // used.
                if ((p_sysAppointmentItem.HTMLBody != null && p_sysAppointmentItem.HTMLBody != "") && (calender.Body == null))
                {
                    calender.Body = new Independentsoft.Exchange.Body(p_sysAppointmentItem.HTMLBody, Independentsoft.Exchange.BodyType.HTML);
                }
                else if ((p_sysAppointmentItem.RTFBody != null && p_sysAppointmentItem.RTFBody != "") && (calender.Body == null))
                {
                    // Assigning Rtf makes the control parse the text, and reading it back returns
                    // RTF regenerated by the control, which is stored as UTF-8 bytes. Text that is
                    // not valid RTF makes the setter throw, and the catch below ends the
                    // conversion there.
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = p_sysAppointmentItem.RTFBody;
                    if (!string.IsNullOrEmpty(objRichTextBox.Rtf))
                    {
                        calender.BodyRtf = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                    }
                    objRichTextBox.Dispose();
                }
                else if ((p_sysAppointmentItem.Body != null && p_sysAppointmentItem.Body != ""))
                {
                    calender.Body = new Independentsoft.Exchange.Body(p_sysAppointmentItem.Body);
                }
                // Sanitizing applies to the HTML or plain text body only; RTF bytes are stored as
                // produced by the control.
                if (calender.Body != null && !string.IsNullOrEmpty(calender.Body.Text))
                {
                    calender.Body.Text = regEx.Replace(calender.Body.Text, replacement);
                }
                if (p_sysAppointmentItem.Subject != null && p_sysAppointmentItem.Subject != "")
                {
                    // Trailing NUL characters are cut first, so "Review\0\0" becomes "Review";
                    // regEx then replaces any matched characters left inside the text with spaces.
                    if (p_sysAppointmentItem.Subject.Contains("\0"))
                    {
                        calender.Subject = p_sysAppointmentItem.Subject.TrimEnd(new Char[] { '\0' });
                    }
                    else
                        calender.Subject = p_sysAppointmentItem.Subject;
                    calender.Subject = regEx.Replace(calender.Subject, replacement);
                }
                if (p_sysAppointmentItem.Location != null && p_sysAppointmentItem.Location != "")
                {
                    calender.Location = p_sysAppointmentItem.Location;
                    calender.Location = regEx.Replace(calender.Location, replacement);
                }
                // The reminder details are copied only when a reminder is set; the due time is
                // skipped when it holds the DateTime minimum or maximum, which stand for no value.
                calender.ReminderIsSet = p_sysAppointmentItem.ReminderSet;
                if (p_sysAppointmentItem.ReminderSet)
                {
                    calender.ReminderMinutesBeforeStart = p_sysAppointmentItem.ReminderMinutesBeforeStart;
                    calender.ReminderOverrideDefault = p_sysAppointmentItem.ReminderOverrideDefault;
                    calender.ReminderPlaySound = p_sysAppointmentItem.ReminderPlaySound;
                    calender.ReminderSoundFile = p_sysAppointmentItem.ReminderSoundFile;
                    if (DateTime.MinValue != p_sysAppointmentItem.ReminderTime && DateTime.MaxValue != p_sysAppointmentItem.ReminderTime)
                    {
                        calender.ReminderDueBy = p_sysAppointmentItem.ReminderTime;
                    }
                }

                // Start is copied only when strictly between the DateTime minimum and maximum. For
                // all-day events hours, minutes and seconds are subtracted, so 09:30:15.250
                // becomes 00:00:00.250 on the same day; milliseconds are not part of the TimeSpan
                // and remain.
                if (p_sysAppointmentItem.Start > DateTime.MinValue && p_sysAppointmentItem.Start < DateTime.MaxValue)
                {
                    if (calender.IsAllDayEvent)
                    {
                        TimeSpan ts = new TimeSpan(p_sysAppointmentItem.Start.Hour,
                                                   p_sysAppointmentItem.Start.Minute,
                                                   p_sysAppointmentItem.Start.Second);

                        // This writes the truncated start back into the source appointment, so
                        // callers see the changed Start after conversion.
                        p_sysAppointmentItem.Start = p_sysAppointmentItem.Start.Subtract(ts);
                        calender.StartTime = p_sysAppointmentItem.Start;
                    }
                    else
                    {
                        calender.StartTime = p_sysAppointmentItem.Start;
                    }
                }
                if (p_sysAppointmentItem.End > DateTime.MinValue && p_sysAppointmentItem.End < DateTime.MaxValue)
                {
                    if (calender.IsAllDayEvent)
                    {
                        // End for all-day events keeps only the date, dropping the whole time of
                        // day including milliseconds, and the source end is left as it was.
                        calender.EndTime = p_sysAppointmentItem.End.Date; //added date only
                    }
                    else
                    {
                        calender.EndTime = p_sysAppointmentItem.End;
                    }
                }
                // Each zone name costs a full server time-zone listing in GetTimeZone; a name that
                // matches nothing gives null, which leaves the appointment without that zone.
                if (p_sysAppointmentItem.StartTimeZone != null)
                {
                    Independentsoft.Exchange.TimeZoneDefinition obStartTimeZone = GetTimeZone(m_services, p_sysAppointmentItem.StartTimeZone);
                    calender.StartTimeZone = obStartTimeZone;
                }

                if (p_sysAppointmentItem.EndTimeZone != null)
                {
                    Independentsoft.Exchange.TimeZoneDefinition obEndTimeZone = GetTimeZone(m_services, p_sysAppointmentItem.EndTimeZone);
                    calender.EndTimeZone = obEndTimeZone;
                }
                // Busy status codes: 1 becomes Out, 2 becomes Free, and any other positive value
                // becomes Busy; zero or negative leaves the library default.
                if (p_sysAppointmentItem.BusyStatus > 0)
                {
                    switch (p_sysAppointmentItem.BusyStatus)
                    {
                        case 1:
                            calender.BusyStatus = Independentsoft.Exchange.BusyStatus.Out;
                            break;
                        case 2:
                            calender.BusyStatus = Independentsoft.Exchange.BusyStatus.Free;
                            break;
                        default:
                            calender.BusyStatus = Independentsoft.Exchange.BusyStatus.Busy;
                            break;
                    }
                }
                // Only codes 0 to 2 are mapped here: 2 High, 1 Normal, 0 Low; any other value
                // leaves the importance unset. Notes and tasks use different scales in their own
                // converters.
                if (p_sysAppointmentItem.Importance >= 0 && p_sysAppointmentItem.Importance < 3)
                {
                    switch (p_sysAppointmentItem.Importance)
                    {
                        case 2:
                            calender.Importance = Independentsoft.Exchange.Importance.High;
                            break;
                        case 1:
                            calender.Importance = Independentsoft.Exchange.Importance.Normal;
                            break;
                        case 0:
                            calender.Importance = Independentsoft.Exchange.Importance.Low;
                            break;
                        default:
                            calender.Importance = Independentsoft.Exchange.Importance.Custom;
                            break;
                    }
                }
                if (p_sysAppointmentItem.Categories != null)
                {
                    // Categories are split on both semicolons and commas, trimmed, and empty
                    // pieces skipped: "Red; Blue,,Green" yields Red, Blue and Green.
                    char[] charArray = { ';', ',' };
                    string[] strSplitArr = p_sysAppointmentItem.Categories.Split(charArray);
                    foreach (string category in strSplitArr)
                    {
                        string categoryString = category.Trim();
                        // add each category to ews item
                        if (categoryString != "")
                        {
                            categoryString = regEx.Replace(categoryString, replacement);
                            calender.Categories.Add(categoryString);
                        }
                    }

                }
                int sens = p_sysAppointmentItem.Sensitivity;


                // Sensitivity codes 0 to 3 map to Normal, Personal, Private and Confidential; any
                // other value leaves the library default.
                switch (p_sysAppointmentItem.Sensitivity)
                {
                    case 0:
                        calender.Sensitivity = Independentsoft.Exchange.Sensitivity.Normal;
                        break;
                    case 1:
                        calender.Sensitivity = Independentsoft.Exchange.Sensitivity.Personal;
                        break;
                    case 2:
                        calender.Sensitivity = Independentsoft.Exchange.Sensitivity.Private;
                        break;
                    case 3:
                        calender.Sensitivity = Independentsoft.Exchange.Sensitivity.Confidential;
                        break;
                }
                // Only a true value is copied; false leaves the library default.
                if (p_sysAppointmentItem.ResponseRequested)
                {
                    calender.IsResponseRequested = true;
                }

                // check for recurrence
                if (p_sysAppointmentItem.IsRecurring && (!string.IsNullOrEmpty(p_sysAppointmentItem.RecurrenceString)))
                {
                    // The recurrence text is kept on the appointment with NULs removed. The
                    // structured recurrence is attached only when both a pattern and a range came
                    // back, so a daily pattern whose end precedes its start and has no occurrence
                    // count is saved without recurrence.
                    calender.RecurrencePattern = regEx.Replace(p_sysAppointmentItem.RecurrenceString, replacement);
                    if (calender.RecurrencePattern.Contains("\0"))
                    {
                        calender.RecurrencePattern = calender.RecurrencePattern.Replace("\0", "");
                    }
                    recurrenceObject = setRecurrenceForAppointment(p_sysAppointmentItem);
                    if (recurrenceObject.Pattern != null && recurrenceObject.Range != null)
                    {
                        calender.Recurrence = recurrenceObject;
                    }
                }

                if (p_sysAppointmentItem.FlagStatus > 0)
                {
                    switch (p_sysAppointmentItem.FlagStatus)
                    {
                        case 1:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.Complete;
                            break;
                        case 2:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.Flagged;
                            break;
                        default:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.NotFlagged;
                            break;
                    }
                }

                if (p_sysAppointmentItem.OptionalAttendees != null)
                {
                    string[] strSplitArr = p_sysAppointmentItem.OptionalAttendees.Split(';');
                    foreach (string toRow in strSplitArr)
                    {

                        if (!string.IsNullOrEmpty(toRow))
                        {
                            // convert all mailboxes into attendees object
                            attendee = new Independentsoft.Exchange.Attendee(regEx.Replace(toRow, replacement));
                            // add each attendee to ews object
                            calender.OptionalAttendees.Add(attendee);
                        }
                    }
                }
                // Required attendees follow the same splitting and sanitizing rules as optional
                // ones.
                if (p_sysAppointmentItem.RequiredAttendees != null)
                {
                    string[] strSplitArr = p_sysAppointmentItem.RequiredAttendees.Split(';');
                    foreach (string toRow in strSplitArr)
                    {
                        if (!string.IsNullOrEmpty(toRow))
                        {
                            // convert all mailboxes into attendees object
                            attendee = new Independentsoft.Exchange.Attendee(regEx.Replace(toRow, replacement));
                            // add each attendee to ews object
                            calender.RequiredAttendees.Add(attendee);
                        }
                    }
                }

            }
            catch (Exception expt)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertCalenderItemToEwsCalender", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertCalenderItemToEwsCalender", expt.StackTrace);
            }
            finally
            {
                if (attendee != null) attendee = null;

                if (recurrenceObject != null) recurrenceObject = null;
                if (flagObject != null) flagObject = null;

            }
            return calender;
        }

        /// <summary>
        /// Turns the application recurrence into an EWS pattern and range. The type picks daily,
        /// weekly, monthly or yearly; monthly and yearly split into absolute (day number) and
        /// relative (weekday of a given week). The range comes from the no-end, end-after or
        /// end-date settings in that order. An unlisted type or an exception leaves pattern or
        /// range null, which the caller treats as no recurrence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Recurrence setRecurrenceForAppointment(TORTEZA.SysMessagingItems.AppointmentItem p_sysAppointmentItem)
        {
            Independentsoft.Exchange.Recurrence recurrence = new Independentsoft.Exchange.Recurrence();
            Independentsoft.Exchange.Month month = Independentsoft.Exchange.Month.January;
            Independentsoft.Exchange.DayOfWeekIndex dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.First;

            IList<Independentsoft.Exchange.DayOfWeek> days = new List<Independentsoft.Exchange.DayOfWeek>();

            try
            {
                switch (p_sysAppointmentItem.RecurrenceObject.m_RecurrencePattern)
                {
                    case AppRecType.DAILY: // RECUR_DAILY
                        // A zero or negative daily interval is replaced by 1, so the pattern
                        // always recurs at least every day.
                        if (p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.Interval > 0)
                            recurrence.Pattern = new Independentsoft.Exchange.DailyRecurrencePattern(p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.Interval);
                        else
                            recurrence.Pattern = new Independentsoft.Exchange.DailyRecurrencePattern(1);

                        // With no end date, the range never ends. When the start lies after the
                        // end, an occurrence count is used if one is positive; for example start
                        // after end with Occurrence 10 gives ten occurrences, and Occurrence 0
                        // gives no range at all.
                        if (p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.NoEndDate || p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate > p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.NoEndDate)
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate);
                            else if (p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.EndAfter)
                        {
                            // An end-after setting uses the occurrence count as given, with no
                            // check that it is positive.
                            recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.DailyRecurrence.Occurrence);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate > DateTime.MinValue && p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate <= p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate);
                        }
                        break;

                    case AppRecType.WEEKLY: //RECUR_WEEKLY

                        // Weekdays come from the semicolon list through getWeekDays; unlike the
                        // daily case, the interval is passed on without a lower bound.
                        IList<Independentsoft.Exchange.DayOfWeek> currentDays = getWeekDays(p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.WeekDays, p_sysAppointmentItem.RecurrenceObject);
                        recurrence.Pattern = new Independentsoft.Exchange.WeeklyRecurrencePattern(p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.Interval, currentDays);
                        // Weekly ranges follow the same order as daily ones: no end, then a
                        // positive occurrence count, then an end date that does not precede the
                        // start.
                        if (p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.NoEndDate)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.NoEndDate)
                            {
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate);
                            }
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.EndAfter)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.Occurrence > 0)
                            {
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence.Occurrence);
                            }
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate > DateTime.MinValue && p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate <= p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate);
                        }
                        break;

                    case AppRecType.MONTHLY: // RECUR_MONTHLY
                        // Absolute monthly patterns parse the day number from text; a non-numeric
                        // value throws, and the outer catch returns the recurrence with no
                        // pattern.
                        if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.ABSOLUTE)
                        {
                            recurrence.Pattern = new Independentsoft.Exchange.AbsoluteMonthlyRecurrencePattern(p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval,
                                                                                                                int.Parse(p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.DayOfMonth));
                        }
                        else
                        {
                            // A dot means the weekday text also carries the week index, as in
                            // "2.1;3": splitting on semicolons gives "2.1" and "3", the loop below
                            // collects "1;3" as the days (Monday and Wednesday), and the leading
                            // 2, cast to the week enum, becomes the week index.
                            if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Contains(".") == true)
                            {
                                string[] listOfOccur = null;
                                if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Contains(".") && p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Contains(";") == true)
                                    listOfOccur = p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Split(';');
                                else if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Contains(";") == true)
                                    listOfOccur = p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Split(';');
                                else if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Contains(".") == true)
                                    listOfOccur = p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day.Split('.');
                                // removeValue gathers the day codes: the part after the dot for
                                // dotted items, and whole items except the first for undotted
                                // ones, each prefixed with a semicolon that is trimmed afterwards.
                                string removeValue = "";
                                int i = 0;
                                foreach (string item in listOfOccur)
                                {
                                    string[] itemList = null;
                                    if (item.Contains(".") == true)
                                    {
                                        itemList = item.Split('.');
                                        removeValue = removeValue + ";" + itemList[1];
                                    }
                                    else if (i != 0)
                                    {
                                        removeValue = removeValue + ";" + item;
                                    }
                                    i++;
                                }
                                removeValue = removeValue.Trim(new Char[] { ';' });
                                // The week index is the text before the first dot of the first
                                // item; a non-numeric value throws and leaves the recurrence
                                // without a pattern.
                                dayOfWeekIndex = getDayOfWeek((TORTEZA.SysMessagingItems.Weeks)int.Parse(listOfOccur[0].Split('.')[0]));
                                m_days = getWeekDays(removeValue, p_sysAppointmentItem.RecurrenceObject);
                            }
                            else
                            {
                                // Without a dot the weekday text is taken as the day list and the
                                // week index comes from the separate Week number.
                                m_days = getWeekDays(p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week_Day, p_sysAppointmentItem.RecurrenceObject);
                                currentDays = getWeekDays(p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.WeekDaysInNumber.ToString(), p_sysAppointmentItem.RecurrenceObject);
                                dayOfWeekIndex = getDayOfWeek((TORTEZA.SysMessagingItems.Weeks)p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Week);
                            }

                            // The days are copied into a fresh list for the pattern, and the
                            // shared repeat flag is raised for each one.
                            if (m_days.Count > 0)
                            {
                                foreach (Independentsoft.Exchange.DayOfWeek day in m_days)
                                {
                                    days.Add(day);
                                    m_repeatAppintment = true;
                                }
                            }
                            recurrence.Pattern = new Independentsoft.Exchange.RelativeMonthlyRecurrencePattern(p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Interval,
                                                                                                                days, dayOfWeekIndex);


                        }

                        // Monthly ranges: no end, then a positive occurrence count, then any end
                        // date after the DateTime minimum. Unlike the daily and weekly cases, an
                        // end date before the start is not filtered out here.
                        if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.NoEndDate)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.NoEndDate)
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.EndAfter)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence.Occurrence);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate > DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate);
                        }
                        break;

                    case AppRecType.YEARLY: //RECUR_YEARLY
                        // Yearly patterns take the month from setMonthForAppointment, which falls
                        // back to January for unmatched values; the absolute form parses the day
                        // number from text and throws on non-numeric input.
                        if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.ABSOLUTE)
                        {
                            month = setMonthForAppointment(p_sysAppointmentItem, month);
                            recurrence.Pattern = new Independentsoft.Exchange.AbsoluteYearlyRecurrencePattern(month, int.Parse(p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.DayOfMonth));
                        }
                        else
                        {
                            month = setMonthForAppointment(p_sysAppointmentItem, month);
                            // The weekday enum's text form goes through getWeekDays, which
                            // recognises digit codes and English day names; any other text yields
                            // no days.
                            currentDays = getWeekDays(p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.WeekDaysEnum.ToString(), p_sysAppointmentItem.RecurrenceObject);
                            dayOfWeekIndex = getDayOfWeek(p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.WeekEnum);
                            recurrence.Pattern = new Independentsoft.Exchange.RelativeYearlyRecurrencePattern(month, currentDays, dayOfWeekIndex);
                        }

                        // Yearly ranges add an EndBy setting and two fallbacks, so a yearly
                        // pattern always gets a range unless EndBy is set without an end date: no
                        // end from the start date, or from the current local time when no start
                        // date is set.
                        if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.NoEndDate)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.NoEndDate)
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.EndAfter)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.Occurrence);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.EndBy)
                        {
                            if (p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate > DateTime.MinValue)
                                recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate, p_sysAppointmentItem.RecurrenceObject.RecurrenceEndDate);
                        }
                        else if (p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate != DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysAppointmentItem.RecurrenceObject.RecurrenceStartDate);
                        }
                        else
                        {
                            recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(System.DateTime.Now);
                        }

                        break;

                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "setRecurrenceForAppointment", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "setRecurrenceForAppointment", exc.StackTrace);
            }
            return recurrence;
        }

        /// <summary>
        /// Maps the application's week-of-month value to the EWS week index, First through Fourth
        /// or Last; any other value gives First.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.DayOfWeekIndex getDayOfWeek(TORTEZA.SysMessagingItems.Weeks weeks)
        {
            Independentsoft.Exchange.DayOfWeekIndex dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.First;
            switch (weeks)
            {
                case AppWeekOfMonth.First:
                    dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.First;
                    break;
                case AppWeekOfMonth.Second:
                    dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.Second;
                    break;
                case AppWeekOfMonth.Third:
                    dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.Third;
                    break;
                case AppWeekOfMonth.Fourth:
                    dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.Fourth;
                    break;
                case AppWeekOfMonth.Last:
                    dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.Last;
                    break;
            }
            return dayOfWeekIndex;
        }

        /// <summary>
        /// Maps the yearly recurrence month of an appointment to the EWS month. An unmatched value
        /// returns p_month unchanged, which callers pass as January.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Independentsoft.Exchange.Month setMonthForAppointment(TORTEZA.SysMessagingItems.AppointmentItem p_sysAppointmentItem, Independentsoft.Exchange.Month p_month)
        {
            switch (p_sysAppointmentItem.RecurrenceObject.YearlyRecurrence.MonthOfYearEnum)
            {
                case AppMonthOfYear.APRIL:
                    p_month = Independentsoft.Exchange.Month.April;
                    break;
                case AppMonthOfYear.AUGUST:
                    p_month = Independentsoft.Exchange.Month.August;
                    break;
                case AppMonthOfYear.DECEMBER:
                    p_month = Independentsoft.Exchange.Month.December;
                    break;
                case AppMonthOfYear.FEBRUARY:
                    p_month = Independentsoft.Exchange.Month.February;
                    break;
                case AppMonthOfYear.JANUARY:
                    p_month = Independentsoft.Exchange.Month.January;
                    break;
                case AppMonthOfYear.JULY:
                    p_month = Independentsoft.Exchange.Month.July;
                    break;
                case AppMonthOfYear.JUNE:
                    p_month = Independentsoft.Exchange.Month.June;
                    break;
                case AppMonthOfYear.MARCH:
                    p_month = Independentsoft.Exchange.Month.March;
                    break;
                case AppMonthOfYear.MAY:
                    p_month = Independentsoft.Exchange.Month.May;
                    break;
                case AppMonthOfYear.NOVEMBER:
                    p_month = Independentsoft.Exchange.Month.November;
                    break;
                case AppMonthOfYear.OCTOBER:
                    p_month = Independentsoft.Exchange.Month.October;
                    break;
                case AppMonthOfYear.SEPTEMBER:
                    p_month = Independentsoft.Exchange.Month.September;
                    break;
            }
            return p_month;
        }
        /// <summary>
        /// Same month mapping as for appointments, reading the task's yearly recurrence month;
        /// unmatched values return the p_month passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Independentsoft.Exchange.Month setMonthForTask(TORTEZA.SysMessagingItems.TaskItem p_sysAppointmentItem, Independentsoft.Exchange.Month p_month)
        {
            switch (p_sysAppointmentItem.ObjectRecurrence.YearlyRecurrence.MonthOfYearEnum)
            {
                case AppMonthOfYear.APRIL:
                    p_month = Independentsoft.Exchange.Month.April;
                    break;
                case AppMonthOfYear.AUGUST:
                    p_month = Independentsoft.Exchange.Month.August;
                    break;
                case AppMonthOfYear.DECEMBER:
                    p_month = Independentsoft.Exchange.Month.December;
                    break;
                case AppMonthOfYear.FEBRUARY:
                    p_month = Independentsoft.Exchange.Month.February;
                    break;
                case AppMonthOfYear.JANUARY:
                    p_month = Independentsoft.Exchange.Month.January;
                    break;
                case AppMonthOfYear.JULY:
                    p_month = Independentsoft.Exchange.Month.July;
                    break;
                case AppMonthOfYear.JUNE:
                    p_month = Independentsoft.Exchange.Month.June;
                    break;
                case AppMonthOfYear.MARCH:
                    p_month = Independentsoft.Exchange.Month.March;
                    break;
                case AppMonthOfYear.MAY:
                    p_month = Independentsoft.Exchange.Month.May;
                    break;
                case AppMonthOfYear.NOVEMBER:
                    p_month = Independentsoft.Exchange.Month.November;
                    break;
                case AppMonthOfYear.OCTOBER:
                    p_month = Independentsoft.Exchange.Month.October;
                    break;
                case AppMonthOfYear.SEPTEMBER:
                    p_month = Independentsoft.Exchange.Month.September;
                    break;
            }
            return p_month;
        }
        /// <summary>
        /// Turns a semicolon-separated weekday list into EWS days. Digits run from 0 for Sunday to
        /// 6 for Saturday, 8 or AllDay means every day, and English day names in exact case are
        /// accepted. Complete digit sets collapse to one value: all seven give Day, exactly 1 to 5
        /// give Weekday, exactly 0 and 6 give WeekendDay. A null input makes Split throw, which is
        /// logged and yields an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<Independentsoft.Exchange.DayOfWeek> getWeekDays(string p_WeekDays, TORTEZA.SysMessagingItems.Recurrence p_recurrence)
        {
            IList<Independentsoft.Exchange.DayOfWeek> days = new List<Independentsoft.Exchange.DayOfWeek>();

            try
            {
                string[] separator = { ";" };
                // Empty pieces are dropped, so "1;;3;" is read as the two days Monday and
                // Wednesday.
                string[] tempStr = p_WeekDays.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                int i;

                if (tempStr != null)
                {
                    int iCountDay = tempStr.Length;

                    // The collapse tests look only at digit codes and exact counts: "1;2;3;4;5"
                    // gives Weekday, but "Monday;Tuesday;Wednesday;Thursday;Friday" and
                    // "1;1;2;3;4" fall through to the per-token mapping, the latter yielding
                    // Monday twice.
                    if ((iCountDay == 7) && (-1 != Array.IndexOf(tempStr, "1")) &&
                                            (-1 != Array.IndexOf(tempStr, "2")) &&
                                            (-1 != Array.IndexOf(tempStr, "3")) &&
                                            (-1 != Array.IndexOf(tempStr, "4")) &&
                                            (-1 != Array.IndexOf(tempStr, "5")) &&
                                            (-1 != Array.IndexOf(tempStr, "6")) &&
                                            (-1 != Array.IndexOf(tempStr, "0")))
                    {
                        days.Add(Independentsoft.Exchange.DayOfWeek.Day);
                        return days;
                    }
                    else if ((iCountDay == 5) && (-1 != Array.IndexOf(tempStr, "1")) &&
                                                 (-1 != Array.IndexOf(tempStr, "2")) &&
                                                 (-1 != Array.IndexOf(tempStr, "3")) &&
                                                 (-1 != Array.IndexOf(tempStr, "4")) &&
                                                 (-1 != Array.IndexOf(tempStr, "5")))
                    {
                        days.Add(Independentsoft.Exchange.DayOfWeek.Weekday);
                    }
                    else if ((iCountDay == 2) && (-1 != Array.IndexOf(tempStr, "0")) &&
                                                 (-1 != Array.IndexOf(tempStr, "6")))
                    {
                        days.Add(Independentsoft.Exchange.DayOfWeek.WeekendDay);
                    }
                    else
                    {
                        // Tokens that match no case are skipped, so an unknown code shortens the
                        // list rather than failing.
                        for (i = 0; i < iCountDay; ++i)
                        {
                            switch (tempStr[i])
                            {
                                case "1": // Monday
                                case "Monday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Monday);
                                    break;
                                case "2":       // Tuesday
                                case "Tuesday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Tuesday);
                                    break;
                                case "3":     // Wednesday
                                case "Wednesday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Wednesday);
                                    break;
                                case "4":      // Thursday
                                case "Thursday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Thursday);
                                    break;
                                case "5":       // Friday
                                case "Friday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Friday);
                                    break;
                                case "6":     // Saturday
                                case "Saturday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Saturday);
                                    break;
                                case "0":   // Sunday
                                case "Sunday":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Sunday);
                                    break;
                                case "8":
                                case "AllDay":
                                    days.Add(Independentsoft.Exchange.DayOfWeek.Day);
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                m_objLogFile.LogError(CLASS_NAME, "getWeekDays", "ConvertToICS  -> getBodyData() : " + exception.Message);
                m_objLogFile.LogError(CLASS_NAME, "getWeekDays", " Stack Strace : " + exception.StackTrace);
            }

            return days;
        }

        /// <summary>
        /// Finds a server time zone by name. The name is sanitized and trimmed, the server's full
        /// list is fetched, and the first zone whose Name contains the text is returned; the match
        /// is case-sensitive and depends on the order the server returns. No match gives null at
        /// once without retrying, and any exception waits sixty seconds before the next of three
        /// attempts. A null name throws to the caller, which checks for null first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.TimeZoneDefinition GetTimeZone(Independentsoft.Exchange.Service service, string name)
        {
            // Code to remove unwanted charactes
            name = regEx.Replace(name, replacement);
            name = name.Trim();
            try
            {
                // Three attempts at most; after the third failure the method returns null.
                for (int retryCount = 0; retryCount < 3; retryCount++)
                {
                    try
                    {
                        GetServerTimeZonesResponse response = service.GetServerTimeZones();

                        foreach (TimeZoneDefinition timeZone in response.TimeZoneDefinitions)
                        {
                            if (timeZone.Name.Contains(name))
                            {
                                return timeZone;
                            }
                        }

                        return null;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(60000);
                    }
                }

            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Builds an EWS contact group: display name from the list name, body by format precedence,
        /// subject, members and categories. Plain text, subject, member and category text have
        /// matched characters deleted, while the display name has them replaced with spaces.
        /// Exceptions are logged and the partly filled group is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.DistributionList convertDistListItemToEwsContactGroup(TORTEZA.SysMessagingItems.DistListItem p_sysDistListItem)
        {
            Independentsoft.Exchange.DistributionList distListContact = new Independentsoft.Exchange.DistributionList();

            try
            {
                if (p_sysDistListItem.DLName != null && p_sysDistListItem.DLName != "")
                {
                    distListContact.DisplayName = regEx.Replace(p_sysDistListItem.DLName, replacement);
                }
                // HTML wins over RTF, and RTF over plain text; only the first non-empty format is
                // used.
                if (p_sysDistListItem.HTMLBody != null && p_sysDistListItem.HTMLBody != "")
                {
                    distListContact.Body = new Independentsoft.Exchange.Body(p_sysDistListItem.HTMLBody, Independentsoft.Exchange.BodyType.HTML);
                }
                else if (p_sysDistListItem.RTFBody != null && p_sysDistListItem.RTFBody != "")
                {
                    // RTF is parsed and regenerated by the control and stored as UTF-8 bytes;
                    // invalid RTF throws and stops the conversion in the catch below.
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = p_sysDistListItem.RTFBody;
                    if (!string.IsNullOrEmpty(objRichTextBox.Rtf))
                    {
                        byte[] arRTF = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                        distListContact.BodyRtf = arRTF;
                    }
                    objRichTextBox.Dispose();
                }
                else if ((p_sysDistListItem.Body != null && p_sysDistListItem.Body != ""))
                {
                    distListContact.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_sysDistListItem.Body, ""));
                }

                if (p_sysDistListItem.Subject != null && p_sysDistListItem.Subject != "")
                {
                    // The list name is preferred over the subject whenever it is non-null, so a
                    // list named "Team" with subject "Team list" gets the subject "Team"; the
                    // subject field only decides whether a subject is set at all.
                    distListContact.Subject = regEx.Replace(p_sysDistListItem.DLName ?? p_sysDistListItem.Subject, "");
                }

                if (p_sysDistListItem.Members != null)
                {
                    foreach (TORTEZA.SysMessagingItems.DistListEntry listForEachMember in p_sysDistListItem.Members)
                    {
                        Independentsoft.Exchange.DistributionListMember member = null;
                        // Members need both a name and an address; any other entry is replaced by
                        // a fixed placeholder mailbox, so the group keeps one member per source
                        // entry.
                        if (!string.IsNullOrEmpty(listForEachMember.Name) && !string.IsNullOrEmpty(listForEachMember.EmailID))
                        {
                            member = new Independentsoft.Exchange.DistributionListMember(new Independentsoft.Exchange.Mailbox(regEx.Replace(listForEachMember.EmailID, ""), regEx.Replace(listForEachMember.Name, "")));

                        }
                        else
                        {
                            member = new Independentsoft.Exchange.DistributionListMember(new Independentsoft.Exchange.Mailbox("default@default.com"));
                        }
                        distListContact.Members.Add(member);
                    }

                }
                //added for categories
                if (p_sysDistListItem.Categories != null)
                {
                    // Categories are split on semicolons only, unlike appointments, which also
                    // split on commas.
                    string[] listOfCategory = p_sysDistListItem.Categories.Split(';');

                    foreach (string category in listOfCategory)
                    {
                        if (!string.IsNullOrEmpty(category))
                        {
                            string categoryString = category.Trim();

                            distListContact.Categories.Add(regEx.Replace(categoryString, ""));
                        }
                    }
                }
            }

            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertDistListItemToEwsContactGroup", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertDistListItemToEwsContactGroup", exc.StackTrace);
            }

            return distListContact;
        }

        /// <summary>
        /// Builds an EWS note from an application note. Body, HTML and RTF are checked in that
        /// order and each non-empty one replaces the previous, so RTF wins over HTML and HTML over
        /// plain text; RTF is stored as the control's extracted plain text, not as RTF. Subject,
        /// importance, categories and colour follow, and exceptions are logged with the partly
        /// filled note returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Note convertNoteItemToEwsNotes(TORTEZA.SysMessagingItems.NoteItem p_sysNoteItem)
        {
            Independentsoft.Exchange.Note ewsNote = new Independentsoft.Exchange.Note();
            Independentsoft.Exchange.Flag flagForNotes = new Independentsoft.Exchange.Flag();

            try
            {
                if (p_sysNoteItem.Body != null && p_sysNoteItem.Body != "")
                {
                    ewsNote.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_sysNoteItem.Body, ""));
                }
                if (p_sysNoteItem.HTMLBody != null && p_sysNoteItem.HTMLBody != "")
                {
                    ewsNote.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_sysNoteItem.HTMLBody, ""), Independentsoft.Exchange.BodyType.HTML);
                }

                if (p_sysNoteItem.RTFBody != null && p_sysNoteItem.RTFBody != "")
                {
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = p_sysNoteItem.RTFBody;
                    // Reading Text returns the RTF without formatting codes, so a note body from
                    // RTF is saved as plain text.
                    ewsNote.Body = new Independentsoft.Exchange.Body(objRichTextBox.Text);
                    objRichTextBox.Dispose();
                }
                if (p_sysNoteItem.Subject != null && p_sysNoteItem.Subject != "")
                {
                    if (p_sysNoteItem.Subject.Contains("\0"))
                    {
                        ewsNote.Subject = p_sysNoteItem.Subject.Replace("\0", "");
                    }
                    // The subject stored is the source subject with matched characters deleted.
                    ewsNote.Subject = regEx.Replace(p_sysNoteItem.Subject, "");
                }
                // Note importance uses -1 Low, 0 Normal and 1 High; other values above -2 match no
                // case and leave the library default.
                if (p_sysNoteItem.Importance > -2)
                {
                    switch (p_sysNoteItem.Importance)
                    {
                        case 0: // Normal
                            ewsNote.Importance = Importance.Normal;
                            break;
                        case -1: // Low
                            ewsNote.Importance = Importance.Low;
                            break;
                        case 1: // Hign
                            ewsNote.Importance = Importance.High;
                            break;
                    }
                }
                if (p_sysNoteItem.Categories != null)
                {
                    // Categories are split on semicolons only, trimmed, and empty pieces skipped.
                    string[] listOfCategory = p_sysNoteItem.Categories.Split(';');

                    foreach (string category in listOfCategory)
                    {
                        string categoryString = category.Trim();
                        if (categoryString != "")
                        {
                            ewsNote.Categories.Add(regEx.Replace(categoryString, ""));
                        }
                    }
                }
                int Colour = p_sysNoteItem.Color;

                // Colour codes 0 to 5 map to None, Blue, Green, Yellow, Pink and Yellow, so 3 and
                // 5 give the same colour; any other value leaves the default.
                switch (p_sysNoteItem.Color)
                {
                    case 0:
                        ewsNote.Color = NoteColor.None;
                        break;
                    case 1:
                        ewsNote.Color = NoteColor.Blue;
                        break;
                    case 2:
                        ewsNote.Color = NoteColor.Green;
                        break;
                    case 3:
                        ewsNote.Color = NoteColor.Yellow;
                        break;
                    case 4:
                        ewsNote.Color = NoteColor.Pink;
                        break;
                    case 5:
                        ewsNote.Color = NoteColor.Yellow;
                        break;
                }

                if (p_sysNoteItem.FlagStatus > 0)
                {
                    switch (p_sysNoteItem.FlagStatus)
                    {
                        case 1:
                            flagForNotes.Status = Independentsoft.Exchange.FlagStatus.Complete;
                            break;
                        case 2:
                            flagForNotes.Status = Independentsoft.Exchange.FlagStatus.Flagged;
                            break;
                        default:
                            flagForNotes.Status = Independentsoft.Exchange.FlagStatus.NotFlagged;
                            break;
                    }
                }
                if (p_sysNoteItem.FlagDueBy > DateTime.MinValue)
                {
                    flagForNotes.DueDate = p_sysNoteItem.FlagDueBy;
                }

            }

            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertNoteItemToEwsNotes", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertNoteItemToEwsNotes", exc.StackTrace);
            }
            return ewsNote;
        }

        /// <summary>
        /// Builds an EWS journal entry: body by format precedence, type, companies, subject,
        /// duration, start and end, privacy, reminder, contacts and categories. Type is assigned
        /// more than once; the last assignment also copies it into TypeDescription. Exceptions are
        /// logged and the partly filled entry is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Journal convertJournalItemToEwsJournal(TORTEZA.SysMessagingItems.JournalItem p_sysJournalItem)
        {

            Independentsoft.Exchange.Journal ewsJournal = new Independentsoft.Exchange.Journal();
            Independentsoft.Exchange.Reminder remiderObject = new Independentsoft.Exchange.Reminder();
            Independentsoft.Exchange.Flag flagForJournal = new Independentsoft.Exchange.Flag();

            try
            {
                // HTML wins over RTF, and RTF over plain text; only the first non-empty format is
                // used.
                if (p_sysJournalItem.HTMLBody != null && p_sysJournalItem.HTMLBody != "")
                {
                    ewsJournal.Body = new Independentsoft.Exchange.Body(p_sysJournalItem.HTMLBody, Independentsoft.Exchange.BodyType.HTML);
                }
                else if (p_sysJournalItem.RTFBody != null && p_sysJournalItem.RTFBody != "")
                {
                    // RTF is parsed and regenerated by the control and stored as UTF-8 bytes;
                    // invalid RTF throws and ends the conversion in the catch below.
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = p_sysJournalItem.RTFBody;
                    if (!string.IsNullOrEmpty(objRichTextBox.Rtf))
                    {
                        byte[] arRTF = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                        ewsJournal.BodyRtf = arRTF;
                    }
                    objRichTextBox.Dispose();
                }
                else if (p_sysJournalItem.Body != null && p_sysJournalItem.Body != "")
                {
                    ewsJournal.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_sysJournalItem.Body, ""));
                }

                if (p_sysJournalItem.Type != null && p_sysJournalItem.Type != "")
                {
                    ewsJournal.Type = regEx.Replace(p_sysJournalItem.Type, replacement);
                }
                if (p_sysJournalItem.Companies != null && p_sysJournalItem.Companies != "")
                {
                    // Companies are split on colons and spaces with no empty check, so "Alpha
                    // Corp:Beta" gives Alpha, Corp and Beta, and two adjacent separators add an
                    // empty entry.
                    string[] split = p_sysJournalItem.Companies.Split(new Char[] { ':', ' ' });
                    foreach (string s in split)
                    {
                        ewsJournal.Companies.Add(regEx.Replace(s, replacement));
                    }
                }
                if (p_sysJournalItem.Subject != null && p_sysJournalItem.Subject != "")
                {
                    ewsJournal.Subject = p_sysJournalItem.Subject;
                    ewsJournal.Subject = regEx.Replace(ewsJournal.Subject, replacement);
                }
                // A duration of zero or more is copied; a negative value leaves the library
                // default.
                if (p_sysJournalItem.Duration >= 0)
                {
                    ewsJournal.Duration = p_sysJournalItem.Duration;
                }
                // Start and end are copied only when set, i.e. later than the DateTime minimum.
                if (p_sysJournalItem.Start > DateTime.MinValue)
                {
                    ewsJournal.StartTime = p_sysJournalItem.Start;
                }
                if (p_sysJournalItem.End > DateTime.MinValue)
                {
                    ewsJournal.EndTime = p_sysJournalItem.End;
                }
                if (p_sysJournalItem.Private == true)
                {
                    ewsJournal.IsPrivate = true;
                }
                else
                {
                    ewsJournal.IsPrivate = false;
                }
                // Reminder minutes are copied only when positive; a set reminder with zero minutes
                // keeps the library default.
                if (p_sysJournalItem.ReminderSet)
                {
                    ewsJournal.ReminderIsSet = true;
                    if (p_sysJournalItem.ReminderMinutesBeforeStart > 0)
                    {
                        ewsJournal.ReminderMinutesBeforeStart = p_sysJournalItem.ReminderMinutesBeforeStart;
                    }
                }
                if (p_sysJournalItem.FlagStatus > 0)
                {
                    switch (p_sysJournalItem.FlagStatus)
                    {
                        case 1:
                            flagForJournal.Status = Independentsoft.Exchange.FlagStatus.Complete;
                            break;
                        case 2:
                            flagForJournal.Status = Independentsoft.Exchange.FlagStatus.Flagged;
                            break;
                        default:
                            flagForJournal.Status = Independentsoft.Exchange.FlagStatus.NotFlagged;
                            break;
                    }
                }
                if (p_sysJournalItem.FlagDueBy > DateTime.MinValue)
                {
                    flagForJournal.DueDate = p_sysJournalItem.FlagDueBy;
                }
                if (p_sysJournalItem.Type != null && p_sysJournalItem.Type != "")
                {
                    ewsJournal.Type = regEx.Replace(p_sysJournalItem.Type, replacement);
                }
                if (p_sysJournalItem.TypeDescription != null && p_sysJournalItem.TypeDescription != "")
                {
                    // A description from the source survives only when Type is empty, because the
                    // later Type block overwrites TypeDescription with the type text.
                    ewsJournal.TypeDescription = p_sysJournalItem.TypeDescription;
                }
                if (p_sysJournalItem.Contacts != null)
                {
                    // Contacts are added only when the text holds a single name; a
                    // semicolon-separated list is not added at all.
                    if (!p_sysJournalItem.Contacts.Contains(";"))
                    {
                        ewsJournal.Contacts.Add(p_sysJournalItem.Contacts);
                    }
                }
                if (p_sysJournalItem.Type != null && p_sysJournalItem.Type != "")
                {
                    ewsJournal.Type = regEx.Replace(p_sysJournalItem.Type, replacement);
                    ewsJournal.TypeDescription = ewsJournal.Type;
                }
                // Categories are split on commas and semicolons, trimmed, empty pieces skipped and
                // the rest sanitized.
                if (p_sysJournalItem.Categories != null)
                {
                    char[] charArray = { ',', ';' };
                    string[] strSplitArr = p_sysJournalItem.Categories.Split(charArray);
                    foreach (string category in strSplitArr)
                    {
                        string categoryString = category.Trim();
                        if (categoryString != "")
                        {
                            categoryString = regEx.Replace(categoryString, replacement);
                            ewsJournal.Categories.Add(categoryString);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertJournalItemToEwsJournal", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertJournalItemToEwsJournal", exc.StackTrace);
            }
            return ewsJournal;

        }

        /// <summary>
        /// Builds an EWS task: dates, companies, body by format precedence, team flag, priority,
        /// importance, status, reminder settings, subject, due and start dates, recurrence,
        /// categories and percent complete. Exceptions are logged and the partly filled task is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Task convertTaskItemToEwsTask(TORTEZA.SysMessagingItems.TaskItem p_sysTaskItem)
        {
            Independentsoft.Exchange.Task ewsTask = new Independentsoft.Exchange.Task();
            Independentsoft.Exchange.TaskRecurrence recurrenceObjectForTask = new Independentsoft.Exchange.TaskRecurrence();
            Independentsoft.Exchange.Reminder reminder = new Independentsoft.Exchange.Reminder();
            Independentsoft.Exchange.PropertyName propertyName = new Independentsoft.Exchange.PropertyName("ReminderTime", Independentsoft.Exchange.StandardPropertySet.Common, Independentsoft.Exchange.MapiPropertyType.Time);

            try
            {
                // Common start and end are copied unless they equal the DateTime minimum.
                if (p_sysTaskItem.CommonEnd != DateTime.MinValue)
                {
                    ewsTask.CommonEndDate = p_sysTaskItem.CommonEnd;
                }
                if (p_sysTaskItem.CommonStart != DateTime.MinValue)
                {
                    ewsTask.CommonStartDate = p_sysTaskItem.CommonStart;
                }
                if (p_sysTaskItem.Companies != null && p_sysTaskItem.Companies != "")
                {
                    // Companies are added as one entry, not split as in journal entries.
                    ewsTask.Companies.Add(regEx.Replace(p_sysTaskItem.Companies, replacement));
                }
                // HTML wins over RTF, and RTF over plain text; only the first non-empty format is
                // used.
                if (p_sysTaskItem.HTMLBody != null && p_sysTaskItem.HTMLBody != "")
                {
                    ewsTask.Body = new Independentsoft.Exchange.Body(p_sysTaskItem.HTMLBody, Independentsoft.Exchange.BodyType.HTML);
                }
                else if (p_sysTaskItem.RTFBody != null && p_sysTaskItem.RTFBody != "")
                {
                    // RTF is parsed and regenerated by the control and stored as UTF-8 bytes;
                    // invalid RTF throws and stops the conversion in the catch below.
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = p_sysTaskItem.RTFBody;
                    if (!string.IsNullOrEmpty(objRichTextBox.Rtf))
                    {
                        byte[] arRTF = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                        ewsTask.BodyRtf = arRTF;
                    }
                    objRichTextBox.Dispose();
                }
                else if (p_sysTaskItem.Body != null && p_sysTaskItem.Body != "")
                {
                    ewsTask.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_sysTaskItem.Body, ""));
                }
                if (p_sysTaskItem.TeamTask == true)
                {
                    ewsTask.IsTeamTask = true;
                }
                else
                {
                    ewsTask.IsTeamTask = false;
                }
                int priority = p_sysTaskItem.Priority;

                // Priority codes: -1 Low, 0 Normal, 1 High; other values leave the library
                // default.
                switch (p_sysTaskItem.Priority)
                {
                    case -1:
                        ewsTask.Priority = Priority.Low;
                        break;
                    case 1:
                        ewsTask.Priority = Priority.High;
                        break;
                    case 0:
                        ewsTask.Priority = Priority.Normal;
                        break;
                }
                // Importance uses a different scale from priority: 0 Low, 1 Normal, 2 High; any
                // other value above -2, such as -1 or 3, gives Custom, and -2 or less leaves it
                // unset.
                if (p_sysTaskItem.Importance > -2)
                {
                    switch (p_sysTaskItem.Importance)
                    {
                        case 0:
                            ewsTask.Importance = Independentsoft.Exchange.Importance.Low;
                            break;
                        case 1:
                            ewsTask.Importance = Independentsoft.Exchange.Importance.Normal;
                            break;
                        case 2:
                            ewsTask.Importance = Independentsoft.Exchange.Importance.High;
                            break;
                        default:
                            ewsTask.Importance = Independentsoft.Exchange.Importance.Custom;
                            break;
                    }
                }
                // parse it
                TORTEZA.SysMessagingItems.Status status = p_sysTaskItem.Status;
                // Each listed status maps to its EWS counterpart; unlisted values leave the
                // library default.
                switch (p_sysTaskItem.Status)
                {
                    case TORTEZA.SysMessagingItems.Status.COMPLETED:
                        ewsTask.Status = Independentsoft.Exchange.TaskStatus.Completed;
                        break;
                    case TORTEZA.SysMessagingItems.Status.DEFERRED:
                        ewsTask.Status = Independentsoft.Exchange.TaskStatus.Deferred;
                        break;
                    case TORTEZA.SysMessagingItems.Status.INPROGRESS:
                        ewsTask.Status = Independentsoft.Exchange.TaskStatus.InProgress;
                        break;
                    case TORTEZA.SysMessagingItems.Status.NOTSTARTED:
                        ewsTask.Status = Independentsoft.Exchange.TaskStatus.NotStarted;
                        break;
                    case TORTEZA.SysMessagingItems.Status.WAITINGONSOMEONEELSE:
                        ewsTask.Status = Independentsoft.Exchange.TaskStatus.WaitingOnOthers;
                        break;
                }
                if (p_sysTaskItem.ReminderPlaySound == true)
                {
                    ewsTask.ReminderPlaySound = true;
                }
                else
                {
                    ewsTask.ReminderPlaySound = false;
                }
                if (p_sysTaskItem.ReminderSoundFile != null && p_sysTaskItem.ReminderSoundFile != "")
                {
                    ewsTask.ReminderSoundFile = p_sysTaskItem.ReminderSoundFile;
                }
                if (p_sysTaskItem.ReminderSet == true)
                {
                    ewsTask.ReminderIsSet = true;
                }
                else
                {
                    ewsTask.ReminderIsSet = false;
                }
                // Only a positive lead time is copied.
                if (p_sysTaskItem.ReminderMinutesBeforeStart > 0)
                {
                    ewsTask.ReminderMinutesBeforeStart = p_sysTaskItem.ReminderMinutesBeforeStart;
                }
                // The reminder time is written twice: as the MAPI next-reminder property in UTC
                // and as the task's ReminderTime.
                if (p_sysTaskItem.ReminderTime != DateTime.MinValue)
                {
                    ewsTask.ExtendedProperties.Add(new ExtendedProperty(MapiPropertyTag.PR_CAL_REMINDER_NEXT_TIME, p_sysTaskItem.ReminderTime.ToUniversalTime()));
                    ewsTask.ReminderTime = p_sysTaskItem.ReminderTime;
                }
                if (p_sysTaskItem.Subject != null && p_sysTaskItem.Subject != "")
                {
                    string SubjectTask = p_sysTaskItem.Subject;
                    // Sanitizing runs before the trailing NULs are trimmed.
                    SubjectTask = regEx.Replace(SubjectTask, replacement);
                    if (SubjectTask.Contains("\0"))
                    {
                        ewsTask.Subject = SubjectTask.TrimEnd(new Char[] { '\0' });
                    }
                    else
                        ewsTask.Subject = SubjectTask;

                }
                // Due and start dates are copied only when later than the DateTime minimum.
                if (p_sysTaskItem.DueDate > DateTime.MinValue)
                {
                    ewsTask.DueDate = p_sysTaskItem.DueDate;
                }
                if (p_sysTaskItem.StartDate > DateTime.MinValue)
                {
                    ewsTask.StartDate = p_sysTaskItem.StartDate;
                }
                // Recurrence is attached when the task is recurring, has a recurrence object and a
                // non-zero type; unlike appointments, it is attached even if the pattern or range
                // came back null.
                if (p_sysTaskItem.IsRecurring && p_sysTaskItem.ObjectRecurrence != null && p_sysTaskItem.RecurrenceType != 0)
                {
                    recurrenceObjectForTask = setRecurrenceForTask(p_sysTaskItem);
                    ewsTask.Recurrence = recurrenceObjectForTask;
                }
                if (p_sysTaskItem.Categories != null)
                {
                    char[] charArray = { ',', ';' };
                    // Categories are split on commas and semicolons, trimmed, empty pieces skipped
                    // and the rest sanitized.
                    string[] strSplitArr = p_sysTaskItem.Categories.Split(charArray);
                    foreach (string category in strSplitArr)
                    {
                        string categoryString = category.Trim();
                        // add each category to ews item
                        if (categoryString != "")
                        {
                            categoryString = regEx.Replace(categoryString, replacement);
                            ewsTask.Categories.Add(categoryString);
                        }
                    }
                }
                // Only a positive percentage is copied, so zero leaves the library default.
                if (p_sysTaskItem.PercentComplete > 0)
                {
                    ewsTask.PercentComplete = p_sysTaskItem.PercentComplete;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertTaskItemToEwsTask", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertTaskItemToEwsTask", exc.StackTrace);
            }
            return ewsTask;
        }

        /// <summary>
        /// Turns a task's recurrence into an EWS task recurrence by recurrence type. The range
        /// rules differ from appointments: with no end date, a positive occurrence count gives a
        /// numbered range (NoEndDate with Occurrence 5 gives five occurrences) and zero gives an
        /// open range; otherwise an end date later than the DateTime minimum is used. Exceptions
        /// are logged and the partly built recurrence is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.TaskRecurrence setRecurrenceForTask(TORTEZA.SysMessagingItems.TaskItem p_sysTaskItem)
        {
            Independentsoft.Exchange.TaskRecurrence recurrence = new Independentsoft.Exchange.TaskRecurrence();
            Independentsoft.Exchange.Month month = Independentsoft.Exchange.Month.January;
            Independentsoft.Exchange.DayOfWeekIndex dayOfWeekIndex = Independentsoft.Exchange.DayOfWeekIndex.First;

            try
            {
                switch (p_sysTaskItem.RecurrenceType)
                {

                    case TORTEZA.SysMessagingItems.TaskItem.DAILY: // RECUR_DAILY
                        // The daily interval is passed as given, without the minimum of 1 that
                        // appointments apply.
                        recurrence.Pattern = new Independentsoft.Exchange.DailyRecurrencePattern(p_sysTaskItem.ObjectRecurrence.DailyRecurrence.Interval);
                        if (p_sysTaskItem.ObjectRecurrence.DailyRecurrence.NoEndDate)
                        {
                            if (p_sysTaskItem.ObjectRecurrence.DailyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.DailyRecurrence.Occurrence);
                            else
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate);
                        }
                        else if (p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate > DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate);
                        }
                        break;

                    case TORTEZA.SysMessagingItems.TaskItem.WEEKLY: //RECUR_WEEKLY
                        // Weekdays come from the semicolon list through getWeekDays.
                        IList<Independentsoft.Exchange.DayOfWeek> currentDays = getWeekDays(p_sysTaskItem.ObjectRecurrence.WeeklyRecurrence.WeekDays, p_sysTaskItem.ObjectRecurrence);
                        recurrence.Pattern = new Independentsoft.Exchange.WeeklyRecurrencePattern(p_sysTaskItem.ObjectRecurrence.WeeklyRecurrence.Interval, currentDays);
                        if (p_sysTaskItem.ObjectRecurrence.WeeklyRecurrence.NoEndDate)
                        {
                            if (p_sysTaskItem.ObjectRecurrence.WeeklyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.WeeklyRecurrence.Occurrence);
                            else
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate);
                        }
                        else if (p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate > DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate);
                        }
                        break;
                    case TORTEZA.SysMessagingItems.TaskItem.MONTHLY: // RECUR_MONTHLY
                        // Absolute monthly parses the day number from text; a non-numeric value
                        // throws and leaves the recurrence without a pattern.
                        if (p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.ABSOLUTE)
                        {
                            recurrence.Pattern = new Independentsoft.Exchange.AbsoluteMonthlyRecurrencePattern(p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Interval,
                                                                                                                    int.Parse(p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.DayOfMonth));
                        }
                        else
                        {
                            // Relative monthly tasks read the weekday text directly; the dotted
                            // week-and-day form handled for appointments is not parsed here.
                            currentDays = getWeekDays(p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Week_Day, p_sysTaskItem.ObjectRecurrence);

                            dayOfWeekIndex = getDayOfWeek((TORTEZA.SysMessagingItems.Weeks)p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Week);

                            recurrence.Pattern = new Independentsoft.Exchange.RelativeMonthlyRecurrencePattern(p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Interval,
                                                                                                                    currentDays, dayOfWeekIndex);
                        }
                        if (p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.NoEndDate)
                        {
                            if (p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.MonthlyRecurrence.Occurrence);
                            else
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate);
                        }
                        else if (p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate > DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate);
                        }
                        break;
                    case TORTEZA.SysMessagingItems.TaskItem.YEARLY: //RECUR_YEARLY
                        // Yearly tasks take the month from setMonthForTask, January when
                        // unmatched; the absolute form parses the day number from text.
                        if (p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.ABSOLUTE)
                        {
                            month = setMonthForTask(p_sysTaskItem, month);
                            recurrence.Pattern = new Independentsoft.Exchange.AbsoluteYearlyRecurrencePattern(month,
                                                                                                                int.Parse(p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.DayOfMonth));
                        }
                        else
                        {
                            month = setMonthForTask(p_sysTaskItem, month);
                            currentDays = getWeekDays(p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.WeekDaysEnum.ToString(), p_sysTaskItem.ObjectRecurrence);
                            dayOfWeekIndex = getDayOfWeek(p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.WeekEnum);
                            recurrence.Pattern = new Independentsoft.Exchange.RelativeYearlyRecurrencePattern(month, currentDays, dayOfWeekIndex);
                        }

                        if (p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.NoEndDate)
                        {
                            if (p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.Occurrence > 0)
                                recurrence.Range = new Independentsoft.Exchange.NumberedRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.YearlyRecurrence.Occurrence);
                            else
                                recurrence.Range = new Independentsoft.Exchange.NoEndRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate);
                        }
                        else if (p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate > DateTime.MinValue)
                        {
                            recurrence.Range = new Independentsoft.Exchange.EndDateRecurrenceRange(p_sysTaskItem.ObjectRecurrence.RecurrenceStartDate, p_sysTaskItem.ObjectRecurrence.RecurrenceEndDate);
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "setRecurrenceForTask", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "setRecurrenceForTask", exc.StackTrace);
            }
            return recurrence;
        }

        /// <summary>
        /// Creates the item in the target folder and then adds its attachments. There are up to
        /// three CreateItem attempts. A server-busy fault sleeps sixty seconds and retries once
        /// within the same pass. A schema-validation fault logs the request and tries again on the
        /// next pass. Any other service fault sends the item to the default folder for its type.
        /// Attachments are added only once an item id exists, and true is returned when any path
        /// created the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool saveItem(Independentsoft.Exchange.Item genericItem, Independentsoft.Exchange.FolderId p_currentFolderId, TORTEZA.SysMessagingItems.GenericMessageItem f_genMsgItem)
        {
            Independentsoft.Exchange.Item item = genericItem;
            Independentsoft.Exchange.Folder folder = null;
            Independentsoft.Exchange.Folder calendarFolder = null;
            Independentsoft.Exchange.ItemId createdItemId = new Independentsoft.Exchange.ItemId();

            bool successFlag = false;
            Response response = null;

            try
            {
                for (int retryCount = 0; retryCount < 3; retryCount++)
                {
                    try
                    {
                        // After a retry inside the catch has succeeded, the next pass stops here
                        // instead of creating the item a second time.
                        if (successFlag && retryCount > 0)
                        {
                            break;
                        }
                        // The first successful create ends the loop at once.
                        createdItemId = m_services.CreateItem(item, p_currentFolderId);
                        successFlag = true;
                        break;
                    }
                    catch (Independentsoft.Exchange.ServiceRequestException serviceRequestException)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "Save Item", genericItem.Subject);
                        // A busy server gets one extra create after a sixty-second wait; if that
                        // also fails, the next pass of the loop tries again.
                        if (serviceRequestException.Message.Contains("The server cannot service this request right now. Try again later."))
                        {
                            Thread.Sleep(60000);
                            try
                            {
                                createdItemId = m_services.CreateItem(item, p_currentFolderId);
                                successFlag = true;
                                m_objLogFile.LogError(CLASS_NAME, "Save Item", "=====SUCESS");
                            }
                            catch (Exception)
                            {

                            }
                        }
                        else if (serviceRequestException.Message.Contains("The request failed schema validation"))
                        {
                            // Schema faults log the fault text and the request body for diagnosis;
                            // the loop then sends the same item again, which normally fails the
                            // same way.
                            m_objLogFile.LogError(CLASS_NAME, "Save Item", "Service Exception : ");
                            m_objLogFile.LogError(CLASS_NAME, "Save Item", serviceRequestException.FaultString);
                            m_objLogFile.LogError(CLASS_NAME, "Save Item", serviceRequestException.RequestBody);
                        }
                        else
                        {
                            m_objLogFile.LogError(CLASS_NAME, "Save Item", serviceRequestException.Message);
                            try
                            {
                                // The fallback folder is chosen from the library type's full name:
                                // tasks go to Tasks, contacts and distribution lists to Contacts,
                                // journals to Journal and appointments to Calendar. Types with no
                                // case leave the item uncreated by this branch.
                                switch (genericItem.GetType().ToString())
                                {
                                    case "Independentsoft.Exchange.Task":
                                        createdItemId = m_services.CreateItem(item, m_services.GetFolder(Independentsoft.Exchange.StandardFolder.Tasks).FolderId);
                                        break;
                                    case "Independentsoft.Exchange.Contact":
                                    case "Independentsoft.Exchange.DistributionList":
                                        createdItemId = m_services.CreateItem(item, m_services.GetFolder(Independentsoft.Exchange.StandardFolder.Contacts).FolderId);
                                        break;
                                    case "Independentsoft.Exchange.Journal":
                                        createdItemId = m_services.CreateItem(item, m_services.GetFolder(Independentsoft.Exchange.StandardFolder.Journal).FolderId);
                                        break;
                                    case "Independentsoft.Exchange.Notes":
                                        createdItemId = m_services.CreateItem(item, m_services.GetFolder(Independentsoft.Exchange.StandardFolder.Notes).FolderId);
                                        break;
                                    case "Independentsoft.Exchange.Appointment":
                                        createdItemId = m_services.CreateItem(item, m_services.GetFolder(Independentsoft.Exchange.StandardFolder.Calendar).FolderId);
                                        break;
                                    default:
                                        break;
                                }

                                // Success here is judged by the created id having a value; the
                                // item may now sit in a default folder rather than the requested
                                // one.
                                if (createdItemId.Id != null)
                                {
                                    successFlag = true;
                                    m_objLogFile.LogError("Success in second try", "", "");
                                }
                            }
                            catch (Exception exc)
                            {
                                successFlag = false;
                                m_objLogFile.LogError(CLASS_NAME, "Save Item", exc.Message);
                            }
                        }

                    }
                    catch (Exception exc)
                    {
                        m_objLogFile.LogError(CLASS_NAME, "Save Item", genericItem.Subject);
                        m_objLogFile.LogError(CLASS_NAME, "Save Item", "Failed Item :" + exc.Message);
                    }
                }
                //method to add attachments
                if (f_genMsgItem.Attachments != null)
                {
                    // Attachments are added only when an item was created. The retry guard is
                    // reset first so addAttachments gets its own single retry, and the result is
                    // reported as true whether or not individual attachments were written.
                    if (createdItemId.Id != null)
                    {
                        m_RetryCount = 1;
                        addAttachments(f_genMsgItem, createdItemId);
                        successFlag = true;
                    }
                }
            }
            catch (Exception exc)
            {
                successFlag = false;
                m_objLogFile.LogError(CLASS_NAME, "Save Item", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "Save Item", exc.StackTrace);
            }
            finally
            {
                if (item != null)
                {
                    item = null;
                }
                if (folder != null)
                    folder = null;

                if (calendarFolder != null)
                    calendarFolder = null;

                if (response != null)
                    response = null;

            }
            return successFlag;
        }

        /// <summary>
        /// Adds each source attachment to the created item. Plain attachments are built from their
        /// bytes and file name, optionally marked as contact photo and given a content id, and
        /// created on the item; a failure on one is logged and the loop continues. Embedded items
        /// go to addEmbededAttachment. A server-busy fault outside the per-attachment handling
        /// sleeps sixty seconds and runs the whole list again once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addAttachments(TORTEZA.SysMessagingItems.GenericMessageItem f_genMsgItem, Independentsoft.Exchange.ItemId f_ItemId)
        {
            Independentsoft.Exchange.FileAttachment attachment = null;
            try
            {
                foreach (TORTEZA.SysMessagingItems.Attachment p_attachment in f_genMsgItem.Attachments)
                {
                    string a = p_attachment.FileName;
                    if (p_attachment != null && p_attachment.IsEmbeded == false)
                    {
                        try
                        {
                            attachment = null;
                            // An attachment without bytes leaves the object null, so the property
                            // sets below throw into the catch and that attachment is skipped with
                            // a log entry.
                            if (p_attachment.AsArray != null)
                            {
                                attachment = new Independentsoft.Exchange.FileAttachment(p_attachment.AsArray, p_attachment.FileName);
                            }
                            if (p_attachment.AttachmentContactPhoto)
                            {
                                attachment.IsContactPhoto = true;
                            }
                            // A content id is set only when non-empty.
                            if (p_attachment.ContentID != null && p_attachment.ContentID != "")
                            {
                                attachment.ContentId = p_attachment.ContentID;
                            }
                            m_services.CreateAttachment(attachment, f_ItemId);
                        }
                        catch (Exception expt)
                        {
                            m_objLogFile.LogError(CLASS_NAME, "AddAttachments", expt.Message);
                            m_objLogFile.LogError(CLASS_NAME, "AddAttachments", expt.StackTrace);
                        }
                    }
                    else
                    {
                        // The guard is reset per embedded attachment so each one can be retried
                        // once on its own.
                        m_RetryCount = 1;
                        addEmbededAttachment(f_ItemId, p_attachment, null);
                    }
                }
            }
            catch (Exception expt)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddAttachments", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "AddAttachments", expt.StackTrace);
                // Only errors outside the per-attachment try reach this catch, because each plain
                // attachment already handles its own failures.
                if (expt.Message.Contains("The server cannot service this request right now. Try again later."))
                {
                    Thread.Sleep(60000);
                    if (m_RetryCount == 1)
                    {
                        try
                        {
                            m_RetryCount++;
                            m_objLogFile.LogError(CLASS_NAME, "AddAttachments", "==========TRYING AGAIN=========");
                            addAttachments(f_genMsgItem, f_ItemId);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes an embedded item as an item attachment. The embedded item is converted with its
        /// matching converter, wrapped, named "No Name" when the wrapper has no name, and created
        /// on the parent item p_ItemId; the new attachment id then receives the embedded item's own
        /// file attachments, while deeper embedded items go to addAttachment. A non-embedded input
        /// is created as a file attachment on the attachment id ID. A server-busy fault sleeps
        /// sixty seconds and retries the whole method once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addEmbededAttachment(Independentsoft.Exchange.ItemId p_ItemId, TORTEZA.SysMessagingItems.Attachment p_attachment, Independentsoft.Exchange.AttachmentId ID)
        {
            Independentsoft.Exchange.FileAttachment attachment = null;
            Independentsoft.Exchange.ItemAttachment itemAttachment = null;
            //for each of these item types
            //convert the item to ews item
            try
            {
                if (p_attachment.IsEmbeded)
                {
                    // The lower-case full type name of the embedded object selects the case; other
                    // types create nothing.
                    switch (p_attachment.EmbeddedMessage.GetType().ToString().ToLower())
                    {

                        case "torteza.sysmessagingitems.contactitem":
                            ContactItem contact = (ContactItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Contact contactItem = convertContactItemToEwsContact(contact);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(contactItem);

                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            // File attachments of the embedded item are created against the new
                            // attachment's id text, not against the parent item.
                            if (contactItem.Attachments != null && contact.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in contact.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        // The content id is copied whenever it is non-null, even
                                        // when empty, unlike the top-level attachments.
                                        if (attachtemp.ContentID != null)
                                        {
                                            attachment.ContentId = attachtemp.ContentID;
                                        }
                                        if (attachtemp.AttachmentContactPhoto)
                                        {
                                            attachment.IsContactPhoto = true;
                                        }
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;

                        case "torteza.sysmessagingitems.appointmentitem":
                            AppointmentItem appointment = (AppointmentItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Appointment appointmentItem = convertCalenderItemToEwsCalender(appointment);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(appointmentItem);

                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (appointmentItem.Attachments != null && appointment.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in appointment.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        if (attachtemp.ContentID != null)
                                        {
                                            attachment.ContentId = attachtemp.ContentID;
                                        }
                                        if (attachtemp.AttachmentContactPhoto)
                                        {
                                            attachment.IsContactPhoto = true;
                                        }
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;
                        case "torteza.sysmessagingitems.mail":
                            Mail mail = (Mail)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Message emailItem = convertGenericMessageToMessage(mail);
                            // Embedded mail gets the same Associated flag that top-level mail gets
                            // in addItem.
                            emailItem.MessageFlags.Add(Independentsoft.Exchange.MessageFlag.Associated);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(emailItem);
                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (mail.Attachments != null && mail.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in mail.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        // For embedded mail the content id is assigned
                                        // unconditionally, including null.
                                        attachment.ContentId = attachtemp.ContentID;
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;
                        case "torteza.sysmessagingitems.taskitem":
                            TaskItem task = (TaskItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Task taskItem = convertTaskItemToEwsTask(task);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(taskItem);
                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (taskItem.Attachments != null && task.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in task.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        if (attachtemp.ContentID != null)
                                        {
                                            attachment.ContentId = attachtemp.ContentID;
                                        }
                                        if (attachtemp.AttachmentContactPhoto)
                                        {
                                            attachment.IsContactPhoto = true;
                                        }
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;
                        case "torteza.sysmessagingitems.journalitem":
                            JournalItem journal = (JournalItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Journal journalItem = convertJournalItemToEwsJournal(journal);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(journalItem);
                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (journalItem.Attachments != null && journal.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in journal.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        if (attachtemp.ContentID != null)
                                        {
                                            attachment.ContentId = attachtemp.ContentID;
                                        }
                                        if (attachtemp.AttachmentContactPhoto)
                                        {
                                            attachment.IsContactPhoto = true;
                                        }
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;
                        case "torteza.sysmessagingitems.noteitem":
                            NoteItem note = (NoteItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.Note noteItem = convertNoteItemToEwsNotes(note);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(noteItem);
                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (noteItem.Attachments != null && note.Attachments != null)
                            {
                                foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in note.Attachments)
                                {
                                    string a = attachtemp.FileName;
                                    if (attachtemp != null && attachtemp.IsEmbeded == false)
                                    {
                                        if (attachtemp.AsArray != null)
                                        {
                                            attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                        }
                                        if (attachtemp.ContentID != null)
                                        {
                                            attachment.ContentId = attachtemp.ContentID;
                                        }
                                        if (attachtemp.AttachmentContactPhoto)
                                        {
                                            attachment.IsContactPhoto = true;
                                        }
                                        m_services.CreateAttachment(attachment, ID.ToString());
                                    }
                                    else
                                    {
                                        addAttachment(ID, attachtemp);
                                    }
                                }
                            }
                            break;
                        case "torteza.sysmessagingitems.distlistitem":
                            DistListItem distList = (DistListItem)p_attachment.EmbeddedMessage;
                            Independentsoft.Exchange.DistributionList dlistContact = convertDistListItemToEwsContactGroup(distList);
                            itemAttachment = new Independentsoft.Exchange.ItemAttachment(dlistContact);
                            if (itemAttachment.Name == null)
                            {
                                itemAttachment.Name = "No Name";
                            }
                            ID = m_services.CreateAttachment(itemAttachment, p_ItemId);
                            if (distList.Attachments != null)
                            {
                                if (distList.Attachments != null)
                                {
                                    foreach (TORTEZA.SysMessagingItems.Attachment attachtemp in distList.Attachments)
                                    {
                                        string a = attachtemp.FileName;
                                        if (attachtemp != null && attachtemp.IsEmbeded == false)
                                        {
                                            if (attachtemp.AsArray != null)
                                            {
                                                attachment = new Independentsoft.Exchange.FileAttachment(attachtemp.AsArray, attachtemp.FileName);
                                            }
                                            // For distribution lists the content id is assigned
                                            // unconditionally, including null.
                                            attachment.ContentId = attachtemp.ContentID;
                                            m_services.CreateAttachment(attachment, ID.ToString());
                                        }
                                        else
                                        {
                                            addAttachment(ID, attachtemp);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // This path serves plain attachments passed in from addAttachment, which gives
                    // a null item id; the file is created on the parent attachment id.
                    attachment = new Independentsoft.Exchange.FileAttachment(p_attachment.AsArray, p_attachment.FileName);
                    attachment.ContentId = p_attachment.ContentID;
                    m_services.CreateAttachment(attachment, ID.ToString());
                }
            }
            catch (Exception expt)
            {

                m_objLogFile.LogError(CLASS_NAME, "addEmbededAttachment", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "addEmbededAttachment", expt.StackTrace);
                StackTrace st = new StackTrace(expt, true);
                StackFrame sf = st.GetFrame(0);
                int line = sf.GetFileLineNumber();

                // Only the server-busy fault is retried, once per reset of m_RetryCount, after a
                // sixty-second wait.
                if (expt.Message.Contains("The server cannot service this request right now. Try again later."))
                {
                    Thread.Sleep(60000);
                    if (m_RetryCount == 1)
                    {
                        try
                        {
                            m_RetryCount++;
                            m_objLogFile.LogError(CLASS_NAME, "addEmbededAttachment", "==========TRYING AGAIN=========");
                            addEmbededAttachment(p_ItemId, p_attachment, ID);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles an embedded item nested inside another embedded item. It converts the item,
        /// creates it as an item attachment on the parent attachment's id, and passes each of its
        /// attachments to addEmbededAttachment with the new id, so plain files take that method's
        /// file branch. The new attachment id is returned, or null when the type has no case or
        /// creation fails; journal and note items at this depth match no case and are not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.AttachmentId addAttachment(Independentsoft.Exchange.AttachmentId p_attachID, TORTEZA.SysMessagingItems.Attachment p_objAttachment)
        {
            Independentsoft.Exchange.ItemAttachment itemAttachment = null;
            Independentsoft.Exchange.AttachmentId ID = null;
            try
            {
                // A null embedded object makes GetType throw, which the catch logs, returning
                // null.
                switch (p_objAttachment.EmbeddedMessage.GetType().ToString().ToLower())
                {

                    case "torteza.sysmessagingitems.contactitem":
                        ContactItem contact = (ContactItem)p_objAttachment.EmbeddedMessage;
                        Independentsoft.Exchange.Contact contactItem = convertContactItemToEwsContact(contact);
                        itemAttachment = new Independentsoft.Exchange.ItemAttachment(contactItem);
                        ID = m_services.CreateAttachment(itemAttachment, p_attachID.ToString());
                        if (contact.Attachments != null)
                        {
                            foreach (TORTEZA.SysMessagingItems.Attachment attachmentObj in contact.Attachments)
                            {
                                m_RetryCount = 1;
                                addEmbededAttachment(null, attachmentObj, ID);
                            }
                        }
                        break;

                    case "torteza.sysmessagingitems.appointmentitem":
                        AppointmentItem appointment = (AppointmentItem)p_objAttachment.EmbeddedMessage;
                        Independentsoft.Exchange.Appointment appointmentItem = convertCalenderItemToEwsCalender(appointment);
                        itemAttachment = new Independentsoft.Exchange.ItemAttachment(appointmentItem);
                        ID = m_services.CreateAttachment(itemAttachment, p_attachID.ToString());
                        if (appointment.Attachments != null)
                        {
                            foreach (TORTEZA.SysMessagingItems.Attachment attachmentObj in appointment.Attachments)
                            {
                                m_RetryCount = 1;
                                addEmbededAttachment(null, attachmentObj, ID);
                            }
                        }
                        break;
                    case "torteza.sysmessagingitems.mail":
                        Mail mail = (Mail)p_objAttachment.EmbeddedMessage;
                        // Mail at this depth is converted without adding the Associated flag.
                        Independentsoft.Exchange.Message emailItem = convertGenericMessageToMessage(mail);
                        itemAttachment = new Independentsoft.Exchange.ItemAttachment(emailItem);
                        ID = m_services.CreateAttachment(itemAttachment, p_attachID.ToString());
                        if (mail.Attachments != null)
                        {
                            foreach (TORTEZA.SysMessagingItems.Attachment attachmentObj in mail.Attachments)
                            {
                                m_RetryCount = 1;
                                // For mail, the new attachment id text is also wrapped as an item
                                // id so deeper embedded items have a parent to attach to.
                                Independentsoft.Exchange.ItemId itemId = new Independentsoft.Exchange.ItemId(ID.ToString());
                                addEmbededAttachment(itemId, attachmentObj, ID);
                            }
                        }
                        break;
                    case "torteza.sysmessagingitems.taskitem":
                        TaskItem task = (TaskItem)p_objAttachment.EmbeddedMessage;
                        Independentsoft.Exchange.Task taskItem = convertTaskItemToEwsTask(task);
                        itemAttachment = new Independentsoft.Exchange.ItemAttachment(taskItem);
                        ID = m_services.CreateAttachment(itemAttachment, p_attachID.ToString());
                        if (task.Attachments != null)
                        {
                            foreach (TORTEZA.SysMessagingItems.Attachment attachmentObj in task.Attachments)
                            {
                                m_RetryCount = 1;
                                addEmbededAttachment(null, attachmentObj, ID);
                            }
                        }
                        break;
                    case "torteza.sysmessagingitems.distlistitem":
                        DistListItem distList = (DistListItem)p_objAttachment.EmbeddedMessage;
                        Independentsoft.Exchange.DistributionList dlistContact = convertDistListItemToEwsContactGroup(distList);
                        itemAttachment = new Independentsoft.Exchange.ItemAttachment(dlistContact);
                        ID = m_services.CreateAttachment(itemAttachment, p_attachID.ToString());
                        if (distList.Attachments != null)
                        {
                            foreach (TORTEZA.SysMessagingItems.Attachment attachmentObj in distList.Attachments)
                            {
                                m_RetryCount = 1;
                                addEmbededAttachment(null, attachmentObj, ID);
                            }
                        }
                        break;
                }
            }
            catch (Exception expt)
            {
                m_objLogFile.LogError(CLASS_NAME, "addAttachment_2", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "addAttachment_2", expt.StackTrace);
            }
            return ID;
        }

        /// <summary>
        /// Builds an EWS contact by copying each non-empty field of the application contact.
        /// Address, name and company fields have matched characters replaced with spaces, while job
        /// title, manager, IM address, e-mail display names and the second and third addresses have
        /// them deleted. Web addresses must parse as absolute URIs. Exceptions are logged and the
        /// partly filled contact is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Contact convertContactItemToEwsContact(TORTEZA.SysMessagingItems.ContactItem f_sysContactItem)
        {
            Independentsoft.Exchange.Contact ewsContact = new Independentsoft.Exchange.Contact();
            //assigned to required fields from System messaging items to Ews items
            Independentsoft.Exchange.EmailAddress tempEmail = new Independentsoft.Exchange.EmailAddress();

            //flags
            Independentsoft.Exchange.Flag flagObject = new Independentsoft.Exchange.Flag();
            try
            {
                // HTML wins even when it is an empty string, because only null is checked here;
                // RTF comes next and plain text last.
                if (f_sysContactItem.HTMLBody != null)
                {
                    ewsContact.Body = new Independentsoft.Exchange.Body(regEx.Replace(f_sysContactItem.HTMLBody, ""), Independentsoft.Exchange.BodyType.HTML);
                }
                else if (f_sysContactItem.RTFBody != null)
                {
                    // RTF is parsed and regenerated by the control and stored as UTF-8 bytes;
                    // invalid RTF throws and ends the conversion in the catch below.
                    RichTextBox objRichTextBox = new RichTextBox();
                    objRichTextBox.Rtf = f_sysContactItem.RTFBody;
                    if(!string.IsNullOrEmpty(objRichTextBox.Rtf))
                    {
                        byte[] arRTF = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                        ewsContact.BodyRtf = arRTF;
                        objRichTextBox.Dispose();
                    }
                }
                else if (f_sysContactItem.Body != null && f_sysContactItem.Body != "")
                {
                    ewsContact.Body = new Independentsoft.Exchange.Body(regEx.Replace(f_sysContactItem.Body, ""));
                }

                if (f_sysContactItem.BusinessAddress != null && f_sysContactItem.BusinessAddress != "")
                {
                    ewsContact.BusinessAddress = f_sysContactItem.BusinessAddress;
                    ewsContact.BusinessAddress = regEx.Replace(ewsContact.BusinessAddress, replacement);
                }
                if (f_sysContactItem.BusinessAddressCity != null && f_sysContactItem.BusinessAddressCity != "")
                {
                    ewsContact.BusinessAddressCity = f_sysContactItem.BusinessAddressCity;
                    ewsContact.BusinessAddressCity = regEx.Replace(ewsContact.BusinessAddressCity, replacement);
                }
                if (f_sysContactItem.BusinessAddressCountry != null && f_sysContactItem.BusinessAddressCountry != "")
                {
                    ewsContact.BusinessAddressCountry = f_sysContactItem.BusinessAddressCountry;
                    ewsContact.BusinessAddressCountry = regEx.Replace(ewsContact.BusinessAddressCountry, replacement);
                }
                if (f_sysContactItem.BusinessAddressPostalCode != null && f_sysContactItem.BusinessAddressPostalCode != "")
                {
                    ewsContact.BusinessAddressPostalCode = f_sysContactItem.BusinessAddressPostalCode;
                    ewsContact.BusinessAddressPostalCode = regEx.Replace(ewsContact.BusinessAddressPostalCode, replacement);
                }
                if (f_sysContactItem.BusinessAddressState != null && f_sysContactItem.BusinessAddressState != "")
                {
                    ewsContact.BusinessAddressState = f_sysContactItem.BusinessAddressState;
                    ewsContact.BusinessAddressState = regEx.Replace(ewsContact.BusinessAddressState, replacement);
                }
                if (f_sysContactItem.BusinessAddressStreet != null && f_sysContactItem.BusinessAddressStreet != "")
                {
                    ewsContact.BusinessAddressStreet = f_sysContactItem.BusinessAddressStreet;
                    ewsContact.BusinessAddressStreet = regEx.Replace(ewsContact.BusinessAddressStreet, replacement);
                }
                if (f_sysContactItem.BusinessFaxNumber != null && f_sysContactItem.BusinessFaxNumber != "")
                {
                    ewsContact.BusinessFax = f_sysContactItem.BusinessFaxNumber;
                    ewsContact.BusinessFax = regEx.Replace(ewsContact.BusinessFax, replacement);
                }
                if (f_sysContactItem.BusinessHomePage != null && f_sysContactItem.BusinessHomePage != "")
                {
                    string businesHomeStr = f_sysContactItem.BusinessHomePage;
                    // Spaces are removed before validation, and the result must be an absolute
                    // URI; a bare host name without a scheme is not absolute, so it is logged and
                    // left unset.
                    if (businesHomeStr.Contains(" "))
                    {
                        businesHomeStr = businesHomeStr.Replace(" ", "");
                    }
                    businesHomeStr = regEx.Replace(businesHomeStr, replacement);

                    Uri url = null;
                    if (!(Uri.TryCreate(businesHomeStr, UriKind.Absolute, out url) && null != url))
                    {
                        ewsContact.BusinessHomePage = null;
                        m_objLogFile.LogError(CLASS_NAME, "convertContactItemToEwsContact", "URL is not valid : " + f_sysContactItem.BusinessHomePage);
                        url = null;
                    }
                    else
                    {
                        ewsContact.BusinessHomePage = businesHomeStr;
                    }
                    businesHomeStr = null;
                }
                if (f_sysContactItem.BusinessTelephoneNumber != null && f_sysContactItem.BusinessTelephoneNumber != "")
                {
                    ewsContact.BusinessPhone = f_sysContactItem.BusinessTelephoneNumber;
                }
                if (f_sysContactItem.Business2TelephoneNumber != null && f_sysContactItem.Business2TelephoneNumber != "")
                {
                    ewsContact.BusinessPhone2 = f_sysContactItem.Business2TelephoneNumber;
                }
                if (f_sysContactItem.CarTelephoneNumber != null && f_sysContactItem.CarTelephoneNumber != "")
                {
                    ewsContact.CarPhone = f_sysContactItem.CarTelephoneNumber;
                }
                if (f_sysContactItem.CallbackTelephoneNumber != null && f_sysContactItem.CallbackTelephoneNumber != "")
                {
                    ewsContact.CallbackPhone = f_sysContactItem.CallbackTelephoneNumber;
                }

                if (f_sysContactItem.Categories != null)
                {
                    // Categories are split on semicolons only, trimmed, empty pieces skipped and
                    // the rest sanitized.
                    string[] listOfCategory = f_sysContactItem.Categories.Split(';');

                    foreach (string category in listOfCategory)
                    {
                        string categoryString = category.Trim();
                        if (categoryString != "")
                        {
                            categoryString = regEx.Replace(categoryString, replacement);
                            ewsContact.Categories.Add(categoryString);
                        }
                    }
                }
                //added for companies
                if (f_sysContactItem.Companies != null && f_sysContactItem.Companies != "")
                {
                    // Companies are added as one sanitized entry, not split.
                    ewsContact.Companies.Add(regEx.Replace(f_sysContactItem.Companies, ""));

                }
                if (f_sysContactItem.CompanyName != null && f_sysContactItem.CompanyName != "")
                {
                    ewsContact.CompanyName = f_sysContactItem.CompanyName;
                    ewsContact.CompanyName = regEx.Replace(ewsContact.CompanyName, replacement);
                }
                if (f_sysContactItem.Department != null && f_sysContactItem.Department != "")
                {
                    ewsContact.Department = f_sysContactItem.Department;
                    ewsContact.Department = regEx.Replace(ewsContact.Department, replacement);
                }
                if (f_sysContactItem.HomeAddress != null && f_sysContactItem.HomeAddress != "")
                {
                    ewsContact.HomeAddress = f_sysContactItem.HomeAddress;
                    ewsContact.HomeAddress = regEx.Replace(ewsContact.HomeAddress, replacement);
                }
                if (f_sysContactItem.HomeAddressCity != null && f_sysContactItem.HomeAddressCity != "")
                {
                    ewsContact.HomeAddressCity = f_sysContactItem.HomeAddressCity;
                    ewsContact.HomeAddressCity = regEx.Replace(ewsContact.HomeAddressCity, replacement);
                }
                if (f_sysContactItem.HomeAddressCountry != null && f_sysContactItem.HomeAddressCountry != "")
                {
                    ewsContact.HomeAddressCountry = f_sysContactItem.HomeAddressCountry;
                    ewsContact.HomeAddressCountry = regEx.Replace(ewsContact.HomeAddressCountry, replacement);
                }
                if (f_sysContactItem.HomeAddressPostalCode != null && f_sysContactItem.HomeAddressPostalCode != "")
                {
                    ewsContact.HomeAddressPostalCode = f_sysContactItem.HomeAddressPostalCode;
                    ewsContact.HomeAddressPostalCode = regEx.Replace(ewsContact.HomeAddressPostalCode, replacement);
                }
                if (f_sysContactItem.HomeAddressState != null && f_sysContactItem.HomeAddressState != "")
                {
                    ewsContact.HomeAddressState = f_sysContactItem.HomeAddressState;
                    ewsContact.HomeAddressState = regEx.Replace(ewsContact.HomeAddressState, replacement);
                }
                if (f_sysContactItem.HomeAddressStreet != null && f_sysContactItem.HomeAddressStreet != "")
                {
                    ewsContact.HomeAddressStreet = f_sysContactItem.HomeAddressStreet;
                    ewsContact.HomeAddressStreet = regEx.Replace(ewsContact.HomeAddressStreet, replacement);
                }
                if (f_sysContactItem.HomeFaxNumber != null && f_sysContactItem.HomeFaxNumber != "")
                {
                    ewsContact.HomeFax = f_sysContactItem.HomeFaxNumber;
                    ewsContact.HomeFax = regEx.Replace(ewsContact.HomeFax, replacement);
                }
                if (f_sysContactItem.HomeTelephoneNumber != null && f_sysContactItem.HomeTelephoneNumber != "")
                {
                    ewsContact.HomePhone = f_sysContactItem.HomeTelephoneNumber;
                }
                if (f_sysContactItem.Home2TelephoneNumber != null && f_sysContactItem.Home2TelephoneNumber != "")
                {
                    ewsContact.HomePhone2 = f_sysContactItem.Home2TelephoneNumber;
                }
                int Importance = f_sysContactItem.Importance;

                // Importance codes 2 High, 1 Normal, 0 Low; any other value, including negative
                // ones, gives Custom.
                switch (f_sysContactItem.Importance)
                {
                    case 2: // Hign
                        ewsContact.Importance = Independentsoft.Exchange.Importance.High;
                        break;
                    case 1: // Normal
                        ewsContact.Importance = Independentsoft.Exchange.Importance.Normal;
                        break;
                    case 0: // Low
                        ewsContact.Importance = Independentsoft.Exchange.Importance.Low;
                        break;
                    default:
                        ewsContact.Importance = Independentsoft.Exchange.Importance.Custom;
                        break;
                }
                if (f_sysContactItem.IMAddress != null && f_sysContactItem.IMAddress != "")
                {
                    ewsContact.InstantMessengerAddress1 = regEx.Replace(f_sysContactItem.IMAddress, "");
                }
                if (f_sysContactItem.JobTitle != null && f_sysContactItem.JobTitle != "")
                {
                    ewsContact.JobTitle = regEx.Replace(f_sysContactItem.JobTitle, "");
                }
                if (f_sysContactItem.ManagerName != null && f_sysContactItem.ManagerName != "")
                {
                    ewsContact.Manager = regEx.Replace(f_sysContactItem.ManagerName, "");
                }
                if (f_sysContactItem.OtherAddress != null && f_sysContactItem.OtherAddress != "")
                {
                    ewsContact.OtherAddress = f_sysContactItem.OtherAddress;
                    ewsContact.OtherAddress = regEx.Replace(ewsContact.OtherAddress, replacement);
                }
                if (f_sysContactItem.OtherAddressCity != null && f_sysContactItem.OtherAddressCity != "")
                {
                    ewsContact.OtherAddressCity = f_sysContactItem.OtherAddressCity;
                    ewsContact.OtherAddressCity = regEx.Replace(ewsContact.OtherAddressCity, replacement);
                }
                if (f_sysContactItem.OtherAddressCountry != null && f_sysContactItem.OtherAddressCountry != "")
                {
                    ewsContact.OtherAddressCountry = f_sysContactItem.OtherAddressCountry;
                    ewsContact.OtherAddressCountry = regEx.Replace(ewsContact.OtherAddressCountry, replacement);
                }
                if (f_sysContactItem.OtherAddressPostalCode != null && f_sysContactItem.OtherAddressPostalCode != "")
                {
                    ewsContact.OtherAddressPostalCode = f_sysContactItem.OtherAddressPostalCode;
                    ewsContact.OtherAddressPostalCode = regEx.Replace(ewsContact.OtherAddressPostalCode, replacement);
                }
                if (f_sysContactItem.OtherAddressState != null && f_sysContactItem.OtherAddressState != "")
                {
                    ewsContact.OtherAddressState = f_sysContactItem.OtherAddressState;
                    ewsContact.OtherAddressState = regEx.Replace(ewsContact.OtherAddressState, replacement);
                }
                if (f_sysContactItem.OtherAddressStreet != null && f_sysContactItem.OtherAddressStreet != "")
                {
                    ewsContact.OtherAddressStreet = f_sysContactItem.OtherAddressStreet;
                    ewsContact.OtherAddressStreet = regEx.Replace(ewsContact.OtherAddressStreet, replacement);
                }
                if (f_sysContactItem.OtherFaxNumber != null && f_sysContactItem.OtherFaxNumber != "")
                {
                    ewsContact.OtherFax = f_sysContactItem.OtherFaxNumber;
                    ewsContact.OtherFax = regEx.Replace(ewsContact.OtherFax, replacement);
                }
                if (f_sysContactItem.OtherTelephoneNumber != null && f_sysContactItem.OtherTelephoneNumber != "")
                {
                    ewsContact.OtherPhone = f_sysContactItem.OtherTelephoneNumber;
                }
                if (f_sysContactItem.PagerNumber != null && f_sysContactItem.PagerNumber != "")
                {
                    ewsContact.Pager = f_sysContactItem.PagerNumber;
                }
                if (f_sysContactItem.FirstName != null && f_sysContactItem.FirstName != "")
                {
                    ewsContact.GivenName = f_sysContactItem.FirstName;
                    ewsContact.GivenName = regEx.Replace(ewsContact.GivenName, replacement);
                }
                if (f_sysContactItem.LastName != null && f_sysContactItem.LastName != "")
                {
                    ewsContact.Surname = f_sysContactItem.LastName;
                    ewsContact.Surname = regEx.Replace(ewsContact.Surname, replacement);
                }
                if (f_sysContactItem.MiddleName != null && f_sysContactItem.MiddleName != "")
                {
                    ewsContact.MiddleName = f_sysContactItem.MiddleName;
                    ewsContact.MiddleName = regEx.Replace(ewsContact.MiddleName, replacement);
                }
                if (f_sysContactItem.NickName != null && f_sysContactItem.NickName != "")
                {
                    ewsContact.Nickname = f_sysContactItem.NickName;
                    ewsContact.Nickname = regEx.Replace(ewsContact.Nickname, replacement);
                }
                if (f_sysContactItem.FileAs != null && f_sysContactItem.FileAs != "")
                {
                    ewsContact.FileAs = f_sysContactItem.FileAs;
                    ewsContact.FileAs = regEx.Replace(ewsContact.FileAs, replacement);
                }
                if (f_sysContactItem.OfficeLocation != null && f_sysContactItem.OfficeLocation != "")
                {
                    ewsContact.OfficeLocation = f_sysContactItem.OfficeLocation;
                    ewsContact.OfficeLocation = regEx.Replace(ewsContact.OfficeLocation, replacement);
                }
                if (f_sysContactItem.Profession != null && f_sysContactItem.Profession != "")
                {
                    ewsContact.Profession = f_sysContactItem.Profession;
                    ewsContact.Profession = regEx.Replace(ewsContact.Profession, replacement);
                }
                if (f_sysContactItem.RadioTelephoneNumber != null && f_sysContactItem.RadioTelephoneNumber != "")
                {
                    ewsContact.RadioPhone = f_sysContactItem.RadioTelephoneNumber;
                }
                // Birthday and anniversary are copied only when not the DateTime minimum or
                // maximum, and each is moved one day later, so midnight on the 4th is stored as
                // midnight on the 5th.
                if (f_sysContactItem.Birthday != DateTime.MaxValue && f_sysContactItem.Birthday != DateTime.MinValue)
                {
                    ewsContact.Birthday = f_sysContactItem.Birthday;
                    ewsContact.Birthday = ewsContact.Birthday.AddDays(1);
                }
                if (f_sysContactItem.Anniversary != DateTime.MaxValue && f_sysContactItem.Anniversary != DateTime.MinValue)
                {
                    ewsContact.WeddingAnniversary = f_sysContactItem.Anniversary;
                    ewsContact.WeddingAnniversary = ewsContact.WeddingAnniversary.AddDays(1);
                }
                // The first e-mail address is copied without sanitizing, while the second and
                // third have matched characters deleted; tempEmail is a scratch object reused for
                // each address and name.
                if (f_sysContactItem.Email1Address != null && f_sysContactItem.Email1Address != "")
                {
                    tempEmail.Address = f_sysContactItem.Email1Address;
                    ewsContact.Email1Address = tempEmail.Address;
                }
                if (f_sysContactItem.Email1DisplayName != null && f_sysContactItem.Email1DisplayName != "")
                {
                    tempEmail.Name = f_sysContactItem.Email1DisplayName;
                    ewsContact.Email1DisplayName = regEx.Replace(tempEmail.Name, "");
                }
                // Address types are copied without sanitizing.
                if (f_sysContactItem.Email1AddressType != null && f_sysContactItem.Email1AddressType != "")
                {
                    ewsContact.Email1Type = f_sysContactItem.Email1AddressType;
                }
                if (f_sysContactItem.Email2Address != null && f_sysContactItem.Email2Address != "")
                {
                    tempEmail.Address = f_sysContactItem.Email2Address;
                    ewsContact.Email2Address = regEx.Replace(tempEmail.Address, "");
                }
                if (f_sysContactItem.Email2DisplayName != null && f_sysContactItem.Email2DisplayName != "")
                {
                    tempEmail.Name = f_sysContactItem.Email2DisplayName;
                    ewsContact.Email2DisplayName = regEx.Replace(tempEmail.Name, "");
                }
                if (f_sysContactItem.Email2AddressType != null && f_sysContactItem.Email2AddressType != "")
                {
                    ewsContact.Email2Type = f_sysContactItem.Email2AddressType;
                }
                if (f_sysContactItem.Email3Address != null && f_sysContactItem.Email3Address != "")
                {
                    tempEmail.Address = f_sysContactItem.Email3Address;
                    ewsContact.Email3Address = regEx.Replace(tempEmail.Address, "");
                }
                if (f_sysContactItem.Email3DisplayName != null && f_sysContactItem.Email3DisplayName != "")
                {
                    tempEmail.Name = f_sysContactItem.Email3DisplayName;
                    ewsContact.Email3DisplayName = regEx.Replace(tempEmail.Name, "");
                }
                if (f_sysContactItem.Email3AddressType != null && f_sysContactItem.Email3AddressType != "")
                {
                    ewsContact.Email3Type = f_sysContactItem.Email3AddressType;
                }
                if (f_sysContactItem.AssistantName != null && f_sysContactItem.AssistantName != "")
                {
                    tempEmail.Name = f_sysContactItem.AssistantName;
                    ewsContact.AssistantName = regEx.Replace(tempEmail.Name, "");
                }
                if (f_sysContactItem.AssistantTelephoneNumber != null && f_sysContactItem.AssistantTelephoneNumber != "")
                {
                    ewsContact.AssistantPhone = f_sysContactItem.AssistantTelephoneNumber;
                }
                // Children are added as one entry, not split.
                if (f_sysContactItem.Children != null && f_sysContactItem.Children != "")
                {
                    ewsContact.Children.Add(f_sysContactItem.Children);
                }
                int Gender = f_sysContactItem.Gender;
                // Gender codes 0 None, 1 Female, 2 Male; other values leave the library default.
                switch (f_sysContactItem.Gender)
                {
                    case 0: //Unspecified
                        ewsContact.Gender = Independentsoft.Exchange.Gender.None;
                        break;
                    case 1: //Female
                        ewsContact.Gender = Independentsoft.Exchange.Gender.Female;
                        break;
                    case 2: //Male
                        ewsContact.Gender = Independentsoft.Exchange.Gender.Male;
                        break;
                }

                if (f_sysContactItem.MobileTelephoneNumber != null && f_sysContactItem.MobileTelephoneNumber != "")
                {
                    ewsContact.MobilePhone = f_sysContactItem.MobileTelephoneNumber;
                }
                if (f_sysContactItem.PrimaryTelephoneNumber != null && f_sysContactItem.PrimaryTelephoneNumber != "")
                {
                    ewsContact.PrimaryPhone = f_sysContactItem.PrimaryTelephoneNumber;
                }
                int Sensitivity = f_sysContactItem.Sensitivity;
                // Sensitivity codes 0 to 3 map to Normal, Personal, Private and Confidential;
                // other values leave the default.
                switch (f_sysContactItem.Sensitivity)
                {
                    case 0: //olNormal
                        ewsContact.Sensitivity = Independentsoft.Exchange.Sensitivity.Normal;
                        break;
                    case 1: //olPersonal
                        ewsContact.Sensitivity = Independentsoft.Exchange.Sensitivity.Personal;
                        break;
                    case 2: //olPrivate
                        ewsContact.Sensitivity = Independentsoft.Exchange.Sensitivity.Private;
                        break;
                    case 3: //olConfidential
                        ewsContact.Sensitivity = Independentsoft.Exchange.Sensitivity.Confidential;
                        break;
                }
                if (f_sysContactItem.Title != null && f_sysContactItem.Title != "")
                {
                    ewsContact.Title = f_sysContactItem.Title;
                    ewsContact.Title = regEx.Replace(ewsContact.Title, replacement);
                }
                if (f_sysContactItem.Subject != null && f_sysContactItem.Subject != "")
                {
                    ewsContact.Subject = f_sysContactItem.Subject;
                    ewsContact.Subject = regEx.Replace(ewsContact.Subject, replacement);
                }
                if (f_sysContactItem.Spouse != null && f_sysContactItem.Spouse != "")
                {
                    ewsContact.SpouseName = f_sysContactItem.Spouse;
                    ewsContact.SpouseName = regEx.Replace(ewsContact.SpouseName, replacement);
                }
                // The web page is written to the same BusinessHomePage property after the business
                // home page, so a non-empty web page replaces that value, or clears it when it is
                // not an absolute URI. The cleaned text is also written back into the source
                // contact.
                if (f_sysContactItem.WebPage != null && f_sysContactItem.WebPage != "")
                {
                    if (f_sysContactItem.WebPage.Contains(" "))
                    {
                        f_sysContactItem.WebPage = f_sysContactItem.WebPage.Replace(" ", "");
                    }
                    f_sysContactItem.WebPage = regEx.Replace(f_sysContactItem.WebPage, replacement);
                    Uri url = null;
                    if (!(Uri.TryCreate(f_sysContactItem.WebPage, UriKind.Absolute, out url) && null != url))
                    {
                        m_objLogFile.LogError(CLASS_NAME, "convertContactItemToEwsContact", "URL is not valid : " + f_sysContactItem.WebPage);
                        url = null;
                        ewsContact.BusinessHomePage = null;
                    }
                    else
                    {
                        ewsContact.BusinessHomePage = f_sysContactItem.WebPage;
                    }
                    if (ewsContact.BusinessHomePage != null && ewsContact.BusinessHomePage != "")
                    {
                        ewsContact.BusinessHomePage = regEx.Replace(ewsContact.BusinessHomePage, replacement);
                    }
                }
                if (f_sysContactItem.FlagStatus > 0)
                {
                    switch (f_sysContactItem.FlagStatus)
                    {
                        case 1:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.Complete;
                            break;
                        case 2:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.Flagged;
                            break;
                        default:
                            flagObject.Status = Independentsoft.Exchange.FlagStatus.NotFlagged;
                            break;
                    }
                }
                if (f_sysContactItem.FlagDueBy > DateTime.MinValue)
                {
                    flagObject.DueDate = f_sysContactItem.FlagDueBy;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "convertContactItemToEwsContact", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "convertContactItemToEwsContact", exc.StackTrace);
            }
            finally
            {
                if (tempEmail != null)
                    tempEmail = null;

                if (flagObject != null)
                    flagObject = null;

            }
            return ewsContact;
        }

        /// <summary>
        /// Builds an EWS message from an application mail: sender, recipients, subject, sender
        /// name, categories, body, importance, sensitivity, read state, delivery and send times,
        /// flags and transport headers. A null mail returns an empty message with an empty From
        /// mailbox. Exceptions are logged and the partly filled message is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Independentsoft.Exchange.Message convertGenericMessageToMessage(TORTEZA.SysMessagingItems.Mail p_tempMail)
        {
            Independentsoft.Exchange.Message ewsMessage = new Independentsoft.Exchange.Message();
            Independentsoft.Exchange.EmailAddress tempEmail = new Independentsoft.Exchange.EmailAddress();
            Independentsoft.Exchange.Category tempCategory = new Independentsoft.Exchange.Category();
            ewsMessage.From = new Independentsoft.Exchange.Mailbox();
            String bodyStr = "";
            char[] charArray = { ';' };
            if (p_tempMail != null)
            {
                try
                {
                    // NULs are removed from the sender address. An address without the configured
                    // validation character gets a fixed placeholder domain appended, and the raw
                    // sender text becomes the display name.
                    if (p_tempMail.SenderEmailAddress != null && p_tempMail.SenderEmailAddress != "")
                    {
                        tempEmail.Address = p_tempMail.SenderEmailAddress;
                        if (tempEmail.Address.Contains("\0"))
                        {
                            tempEmail.Address = tempEmail.Address.Replace("\0", "");
                        }
                        if (!tempEmail.Address.Contains(Constants.General.EMAILID_VALIDATION_CHAR))
                        {
                            ewsMessage.From.EmailAddress = tempEmail.Address + "@default.com";
                            ewsMessage.From.Name = p_tempMail.SenderEmailAddress.Replace("\0", "");
                        }
                        else
                        {
                            ewsMessage.From.EmailAddress = tempEmail.Address;
                        }
                    }
                    else if (p_tempMail.SenderEmailAddress == "")
                    {
                        tempEmail.Address = p_tempMail.SenderEmailAddress;
                        ewsMessage.From.EmailAddress = tempEmail.Address + "@default.com";
                    }
                    // Recipient lists split on semicolons with empty pieces dropped, each entry
                    // sanitized; a list without a semicolon is one recipient, and commas never
                    // split.
                    if (p_tempMail.To != null && p_tempMail.To != "")
                    {
                        if (p_tempMail.To.Contains(";"))
                        {
                            string[] strSplitArrTo = p_tempMail.To.Split(charArray, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string toRow in strSplitArrTo)
                            {
                                ewsMessage.ToRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(toRow, replacement)));
                            }
                        }
                        else
                        {
                            ewsMessage.ToRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(p_tempMail.To, replacement)));
                        }
                    }
                    if (p_tempMail.CC != null && p_tempMail.CC != "")
                    {
                        if (p_tempMail.CC.Contains(";"))
                        {
                            string[] strSplitArrCC = p_tempMail.CC.Split(charArray, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string ccRow in strSplitArrCC)
                            {
                                ewsMessage.CcRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(ccRow, replacement)));
                            }
                        }
                        else
                        {
                            ewsMessage.CcRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(p_tempMail.CC, replacement)));
                        }
                    }
                    if (p_tempMail.BCC != null && p_tempMail.BCC != "")
                    {
                        if (p_tempMail.BCC.Contains(";"))
                        {
                            string[] strSplitArrBcc = p_tempMail.BCC.Split(charArray, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string bccRow in strSplitArrBcc)
                            {
                                ewsMessage.BccRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(bccRow, replacement)));
                            }
                        }
                        else
                        {
                            ewsMessage.BccRecipients.Add(new Independentsoft.Exchange.Mailbox(regEx.Replace(p_tempMail.BCC, replacement)));
                        }
                    }
                    if (p_tempMail.Subject != null && p_tempMail.Subject != "")
                    {
                        ewsMessage.Subject = p_tempMail.Subject;
                        ewsMessage.Subject = regEx.Replace(ewsMessage.Subject, replacement);
                    }
                    // The sender name is used only when the placeholder branch above has not
                    // already set a display name.
                    if (p_tempMail.SenderName != null && ewsMessage.From.Name == null)
                    {
                        tempEmail.Name = regEx.Replace(p_tempMail.SenderName, "");
                        ewsMessage.From.Name = tempEmail.Name;
                    }
                    if (p_tempMail.Categories != null && p_tempMail.Categories != "")
                    {
                        // Categories are split on commas and semicolons, trimmed, empty pieces
                        // skipped and the rest sanitized.
                        char[] charArray2 = { ',', ';' };
                        string[] strSplitArr = p_tempMail.Categories.Split(charArray2);

                        foreach (string category in strSplitArr)
                        {
                            string categoryString = category.Trim();
                            if (categoryString != "")
                            {
                                categoryString = regEx.Replace(categoryString, replacement);
                                ewsMessage.Categories.Add(categoryString);
                            }
                        }

                    }
                    // Raw HTML bytes take precedence over every other body form; an HTML string is
                    // used only when no bytes exist, then RTF, then plain text.
                    if (p_tempMail.ByteArrHtmlBody != null)
                    {

                        if (p_tempMail.ByteArrHtmlBody != null)
                        {
                            byte[] bodyByteArr = p_tempMail.ByteArrHtmlBody;
                            // A positive code page picks the decoder; otherwise the system default
                            // encoding is used. A code page the platform does not know throws,
                            // which ends the conversion in the outer catch.
                            if (p_tempMail.InternetCodepage > 0)
                            {
                                bodyStr = Encoding.GetEncoding(p_tempMail.InternetCodepage).GetString(bodyByteArr);
                            }
                            else
                            {
                                bodyStr = Encoding.Default.GetString(bodyByteArr);
                            }

                            // if charset is given in html body explicitly then actual encoding shl be given preference
                            if (bodyStr.Contains("charset=") == true)
                            {
                                // The declared charset is cut out of the decoded text. For
                                // charset=iso-8859-1"> the search text starts at charset=, the '>'
                                // sits at offset 19, 19 - 8 = 11 characters are taken after the
                                // 8-character key, giving iso-8859-1" and, with the quote removed,
                                // iso-8859-1.
                                int index = bodyStr.IndexOf("charset=");
                                string search = bodyStr.Substring(index, bodyStr.Length - index);
                                index = index + 8;

                                int index2 = search.IndexOf(">");
                                index2 = index2 - 8;
                                string encto = bodyStr.Substring(index, index2);
                                if (encto.Contains("\""))
                                    encto = encto.Replace("\"", "");
                                // A self-closing tag leaves " /" after the name.
                                encto = encto.TrimEnd(' ', '/');

                                // The original bytes are decoded again, so the charset declared in
                                // the HTML wins over the code page; an unknown charset name throws
                                // and the catch leaves the body unset.
                                bodyStr = Encoding.GetEncoding(encto).GetString(bodyByteArr);
                            }

                            bodyStr = regEx.Replace(bodyStr, replacement);
                            ewsMessage.Body = new Independentsoft.Exchange.Body(bodyStr, Independentsoft.Exchange.BodyType.HTML);
                        }
                    }
                    else if (p_tempMail.HTMLBody != null)
                    {
                        if (p_tempMail.HTMLBody != null)
                        {
                            if (p_tempMail.ByteArrHtmlBody != null)
                            {
                                byte[] bodyByteArr = p_tempMail.ByteArrHtmlBody;
                                if (p_tempMail.InternetCodepage > 0)
                                {
                                    bodyStr = Encoding.GetEncoding(p_tempMail.InternetCodepage).GetString(bodyByteArr);
                                }
                                else
                                {
                                    bodyStr = Encoding.Default.GetString(bodyByteArr);
                                }
                                ewsMessage.Body = new Independentsoft.Exchange.Body(regEx.Replace(bodyStr, replacement), Independentsoft.Exchange.BodyType.HTML);
                            }
                            else
                            {
                                // With no raw bytes, the HTML string is sanitized and stored as
                                // the HTML body.
                                ewsMessage.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_tempMail.HTMLBody, replacement), Independentsoft.Exchange.BodyType.HTML);
                            }
                        }
                    }
                    else if (p_tempMail.RTFBody != null)
                    {
                        // RTF is parsed and regenerated by the control and stored as UTF-8 bytes;
                        // invalid RTF throws and stops the conversion in the outer catch.
                        if (p_tempMail.RTFBody != null && p_tempMail.RTFBody != "" && (ewsMessage.Body == null))
                        {
                            RichTextBox objRichTextBox = new RichTextBox();
                            objRichTextBox.Rtf = p_tempMail.RTFBody;
                            if (!string.IsNullOrEmpty(objRichTextBox.Rtf))
                            {
                                byte[] arRTF = Encoding.UTF8.GetBytes(objRichTextBox.Rtf);
                                ewsMessage.BodyRtf = arRTF;
                                arRTF = null;
                            }
                            objRichTextBox.Dispose();
                        }
                    }
                    else
                    {
                        if (p_tempMail.Body != null && p_tempMail.Body != "")
                        {
                            // Plain text is the last fallback and is stored as a text body.
                            ewsMessage.Body = new Independentsoft.Exchange.Body(regEx.Replace(p_tempMail.Body, replacement), Independentsoft.Exchange.BodyType.Text);
                        }
                        // Any U+FFFE characters are removed from the plain-text body; the
                        // empty-body check guarantees Body was just set.
                        if (!string.IsNullOrEmpty(p_tempMail.Body) && ewsMessage.Body.Text.Contains("\uFFFE"))
                        {
                            ewsMessage.Body.Text = ewsMessage.Body.Text.Replace("\uFFFE", "");
                        }

                    }
                    // Only codes 0 to 2 are mapped: 2 High, 1 Normal, 0 Low; other values leave
                    // importance unset.
                    if (p_tempMail.Importance >= 0 && p_tempMail.Importance < 3)
                    {
                        switch (p_tempMail.Importance)
                        {
                            case 2:
                                ewsMessage.Importance = Independentsoft.Exchange.Importance.High;
                                break;
                            case 1:
                                ewsMessage.Importance = Independentsoft.Exchange.Importance.Normal;
                                break;
                            case 0:
                                ewsMessage.Importance = Independentsoft.Exchange.Importance.Low;
                                break;
                            default:
                                ewsMessage.Importance = Independentsoft.Exchange.Importance.Custom;
                                break;
                        }
                    }
                    int psSensitivity = p_tempMail.Sensitivity;
                    // Sensitivity codes 0 to 3 map to Normal, Personal, Private and Confidential;
                    // other values leave the default.
                    switch (p_tempMail.Sensitivity)
                    {
                        case 0://olSensitivityNormal
                            ewsMessage.Sensitivity = Independentsoft.Exchange.Sensitivity.Normal;
                            break;
                        case 1://olSensitivityPersonal
                            ewsMessage.Sensitivity = Independentsoft.Exchange.Sensitivity.Personal;
                            break;
                        case 2://olSensitivityPrivate
                            ewsMessage.Sensitivity = Independentsoft.Exchange.Sensitivity.Private;
                            break;
                        case 3://olSensitivityConfidential
                            ewsMessage.Sensitivity = Independentsoft.Exchange.Sensitivity.Confidential;
                            break;
                    }

                    // The unread flag is inverted into IsRead, so every converted message gets an
                    // explicit read state.
                    if (p_tempMail.UnRead)
                    {
                        ewsMessage.IsRead = false;
                    }
                    else
                    {
                        ewsMessage.IsRead = true;
                    }
                    // The received time is stored as the deferred delivery time, and the same
                    // instant, converted to UTC, is written to the deferred-delivery, delivery and
                    // client-submit MAPI properties.
                    if (p_tempMail.ReceivedDateTime > DateTime.MinValue)
                    {
                        ewsMessage.DeferredDeliveryTime = p_tempMail.ReceivedDateTime;
                        ewsMessage.ExtendedProperties.Add(new ExtendedProperty(MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME, p_tempMail.ReceivedDateTime.ToUniversalTime()));
                        ewsMessage.ExtendedProperties.Add(new ExtendedProperty(MapiPropertyTag.PR_MESSAGE_DELIVERY_TIME, p_tempMail.ReceivedDateTime.ToUniversalTime()));
                        ewsMessage.ExtendedProperties.Add(new ExtendedProperty(MapiPropertyTag.PR_CLIENT_SUBMIT_TIME, p_tempMail.ReceivedDateTime.ToUniversalTime()));
                    }
                    // The sent time is stored as the deferred send time and also as the
                    // deferred-send MAPI property in UTC.
                    if (p_tempMail.SentOn > DateTime.MinValue)
                    {
                        ewsMessage.DeferredSendTime = p_tempMail.SentOn;
                        ewsMessage.ExtendedProperties.Add(new ExtendedProperty(MapiPropertyTag.PR_DEFERRED_SEND_TIME, p_tempMail.SentOn.ToUniversalTime()));
                    }
                    if (p_tempMail.FlagRequest != null)
                    {
                        ewsMessage.FlagRequest = p_tempMail.FlagRequest;
                    }
                    // Flag status codes: 1 Complete, 2 Flagged, other positive values NotFlagged;
                    // zero or negative leaves it unset.
                    if (p_tempMail.FlagStatus > 0)
                    {
                        switch (p_tempMail.FlagStatus)
                        {
                            case 1:
                                ewsMessage.FlagStatus = Independentsoft.Exchange.FlagStatus.Complete;
                                break;
                            case 2:
                                ewsMessage.FlagStatus = Independentsoft.Exchange.FlagStatus.Flagged;
                                break;
                            default:
                                ewsMessage.FlagStatus = Independentsoft.Exchange.FlagStatus.NotFlagged;
                                break;
                        }
                    }
                    int FlagIcon = p_tempMail.FlagIcon;
                    // Flag icon codes 1 to 6 map to red, orange, yellow, green, blue and purple
                    // and 0 to Custom; other values leave it unset.
                    switch (p_tempMail.FlagIcon)
                    {
                        case 1:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Red;
                            break;
                        case 2:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Orange;
                            break;
                        case 3:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Yellow;
                            break;
                        case 4:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Green;
                            break;
                        case 5:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Blue;
                            break;
                        case 6:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Purple;
                            break;
                        case 0:
                            ewsMessage.FlagIcon = Independentsoft.Exchange.FlagIcon.Custom;
                            break;
                    }
                    if (p_tempMail.TransportMessageHeader != null && p_tempMail.TransportMessageHeader != "")
                    {
                        // Transport headers are parsed and added one by one by AddMessageHeader.
                        AddMessageHeader(ref ewsMessage, p_tempMail.TransportMessageHeader);
                    }
                    // The flag due date is stored as the flag completion time.
                    if (p_tempMail.FlagDueBy > DateTime.MinValue)
                    {
                        ewsMessage.FlagCompleteTime = p_tempMail.FlagDueBy;
                    }
                    if (ewsMessage.ToRecipients == null && ewsMessage.CcRecipients == null && ewsMessage.From == null && ewsMessage.BccRecipients == null)
                    {
                        ewsMessage.From.EmailAddress = ("Default@default.com");
                    }
                }
                catch (Exception expt)
                {
                    m_objLogFile.LogError(CLASS_NAME, "convertGenericMessage", expt.Message);
                    m_objLogFile.LogError(CLASS_NAME, "convertGenericMessage", expt.StackTrace);
                }
                finally
                {
                    if (tempEmail != null) tempEmail = null;
                }
            }
            return ewsMessage;
        }

        /// <summary>
        /// Parses a raw transport header block with the mail helper into header names, each with a
        /// list of values, and adds every value as its own internet header on the message. A
        /// failure on one header or one value is swallowed so the remaining headers are still
        /// added; only a parse failure is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddMessageHeader(ref Independentsoft.Exchange.Message f_tempMessage, string p_transpostString)
        {
            MailManipulator tempObj = new MailManipulator();
            Dictionary<string, ArrayList> tempArrList = new Dictionary<string, ArrayList>();
            try
            {
                // The helper fills tempArrList with one entry per header name; repeated headers
                // keep all their values in that list.
                tempObj.getInternetHeaderProps(p_transpostString, out tempArrList, true);
                foreach (string tempKey in tempArrList.Keys)
                {
                    try
                    {
                        foreach (string tempValue in tempArrList[tempKey])
                        {
                            try
                            {
                                f_tempMessage.InternetMessageHeaders.Add(new Independentsoft.Exchange.InternetMessageHeader(tempKey, tempValue));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception expt)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddMessageHeader", expt.Message);
                m_objLogFile.LogError(CLASS_NAME, "AddMessageHeader", expt.StackTrace);
            }
        }

        /// <summary>
        /// Returns a usable destination folder id and records it as the destination. When parentId
        /// can be read it is returned as is. If reading it throws, the whole mailbox under the root
        /// is searched deeply for the first folder whose display name equals currentFoldName
        /// exactly, with case counting; if none exists, a plain folder of that name is created
        /// under the message root. Errors in that fallback reach the caller, since it has no catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Independentsoft.Exchange.FolderId GetCurrentFolderID(Independentsoft.Exchange.FolderId parentId, string currentFoldName, bool f_bIsFolderCreated, TORTEZA.SysMessagingItems.Folder p_objFolder)
        {
            Independentsoft.Exchange.FolderId folder = null;
            try
            {
                Independentsoft.Exchange.Folder fldr = m_services.GetFolder(parentId);
                if (fldr != null)
                {
                    folder = parentId;
                    m_DestinationFolderID = parentId;
                }
            }
            catch (System.Exception)
            {
                // A deep traversal lists every folder under the message root, so a match can come
                // from any level, and the first one in the server's order wins.
                Independentsoft.Exchange.FindFolderResponse temp = m_services.FindFolder(Independentsoft.Exchange.StandardFolder.MsgFolderRoot, Independentsoft.Exchange.FolderQueryTraversal.Deep);
                for (int tempLoop = 0; tempLoop < temp.Folders.Count; tempLoop++)
                {
                    if (currentFoldName == temp.Folders[tempLoop].DisplayName)
                    {
                        folder = temp.Folders[tempLoop].FolderId;
                        m_DestinationFolderID = folder;
                        break;
                    }
                }
                if (folder == null)
                {
                    folder = m_services.CreateFolder(currentFoldName, Independentsoft.Exchange.StandardFolder.MsgFolderRoot);
                    m_DestinationFolderID = folder;

                }
            }
            return folder;
        }

        /// <summary>
        /// Resolves or creates the item's folder path through getFolder, resetting the retry guard
        /// so that call gets its own single restart, and caches the folder id under the path the
        /// first time that path is seen. It returns true whenever a folder object came back. The
        /// cache is not consulted first, so every call walks the path on the server again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool AddFolder(TORTEZA.SysMessagingItems.Folder p_objFolder)
        {
            bool isFolderAdded = false;
            try
            {
                m_RetryCount = 1;
                Independentsoft.Exchange.Folder objFolder = getFolder(p_objFolder);
                if (objFolder != null)
                {
                    // Only the first id for a path is stored; later results for the same path are
                    // not cached.
                    if (!m_objFolderColl.ContainsKey(p_objFolder.m_folderPath))
                    {
                        m_objFolderColl.Add(p_objFolder.m_folderPath, objFolder.FolderId);
                    }
                    isFolderAdded = true;
                }
            }
            catch (Exception exc)
            {
                m_objLogFile.LogError(CLASS_NAME, "AddFolder", exc.Message);
                m_objLogFile.LogError(CLASS_NAME, "AddFolder", exc.StackTrace);
            }

            return isFolderAdded;
        }

        #endregion
    }
}

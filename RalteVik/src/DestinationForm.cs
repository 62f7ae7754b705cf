/*
 * Collects and checks where an export goes, for one of two writers: a PST file or folder path, or
 * Office 365 credentials. The constructor builds both writer panels hidden inside one host panel,
 * and the Load handler shows only the panel that matches the writer mode. The OK handler checks
 * the input of the visible panel. It writes the accepted result into the PST panel
 * (Destination_Path, isMerge) or into the shared Common flags (PST_MAX_SIZE, IsFail,
 * Login_Button_Click), and closes the form only when the input is accepted. Office 365 credentials
 * are tested live through an autodiscover lookup followed by an EWS folder query. PASS marks an
 * accepted PST destination, while the Office 365 path signals acceptance through
 * Login_Button_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using RalteVik.Models;

namespace RalteVik
{
    /// <summary>
    /// Modal destination dialog whose result is read from its fields, the child panels and the
    /// static flags on Common, not from a DialogResult.
    /// </summary>
    public class DestinationForm : Form
    {
        #region Internal Member Declration Section 
        //passed filter name from filter form
        internal string filter_name = string.Empty;
        /// <summary>
        /// Read by the PST panel for its Save dialog.
        /// </summary>
        internal string filters = string.Empty;
        //Instance of promtn message class to show DLL prompts
        Prompt_Messages prompt_message = null;
        //Variable used to check whether OK btn clicked or not
        internal bool PASS = false;
        //Instance of log class
        internal Logger.ExceptionLogger m_LogObj = null;
        //member variable for creating module handles
        internal Writers m_Writer = RalteVik.Models.Writers.UNKNOWN;
        /// <summary>
        /// Stored from the constructor; no method of this form reads it.
        /// </summary>
        private RalteVik.Models.Readers m_reader = RalteVik.Models.Readers.UNKNOWN;
        //check if Windows form is single ton
        internal bool isSingleTon = false;
        /// <summary>
        /// Follows the all-documents box at each OK or Login click, or the shared message-properties
        /// flag when that is set.
        /// </summary>
        internal bool bchkall = false;
        #endregion
        #region Properties Section
        //Instance of PST writer form class
        public DestinationForm_PSTWriter  objDestinationForm_PSTWriter
        {
            // The PST panel, created in the constructor and given this form as its owner; the OK
            // handler reads its textbox and checkboxes and writes Destination_Path and isMerge
            // back into it.
            set; get;
        }
        //Instance of Office365 writer form class
        public DestinationForm_Office365WSWriter objDestinationForm_Office365WSWriter
        {
            // The Office 365 panel, also created in the constructor; the OK handler reads its user
            // name, password, all-documents box and date pickers.
            set; get;
        }
        #endregion
        #region Constructor 
        /// <summary>
        /// Builds the dialog for one writer mode; both child panels are always created, so callers
        /// can reach either property whatever the mode.
        /// </summary>
        public DestinationForm(Logger.ExceptionLogger p_LogObj, Writers p_writer, RalteVik.Models.Readers p_reader)
        {
            // Runs first so the designer controls (the OK button bar placed just below the host
            // panel) exist before the writer panels are added.
            InitializeComponent();
            // The shared message-properties flag forces the all-documents flag on from the start;
            // the OK handler later ORs it in again.
            if (RalteVik.Models.Common.GET_NXTGRD_MESSAGE_PROPERTIES)
                bchkall = true;
            //Assign log class object instance
            m_LogObj = p_LogObj;
            //assigning writer mode
            m_Writer = p_writer;
            //reader mode
            m_reader = p_reader;
            //Instance of Destination form class
            objDestinationForm_PSTWriter = new DestinationForm_PSTWriter(this);
            //making form invisible initially
            objDestinationForm_PSTWriter.Visible = false;
            // Created hidden like the PST panel; only the Load handler decides which one becomes
            // visible.
            objDestinationForm_Office365WSWriter = new DestinationForm_Office365WSWriter(this);
            objDestinationForm_Office365WSWriter.Visible = false;
            // Host panel sized to sit above the OK bar, which the designer places at a vertical
            // offset of 204 within a 247-pixel-high client area.
            Panel panelDestinationForm = new Panel();
            panelDestinationForm.Size = new System.Drawing.Size(553, 198);
            panelDestinationForm.Controls.Add(objDestinationForm_PSTWriter);
            panelDestinationForm.Controls.Add(objDestinationForm_Office365WSWriter);
            // The host panel has no location set, so it sits at the form's origin.
            this.Controls.Add(panelDestinationForm);
        }
        #endregion
        #region Windows Events Section
        //On page load event
        private void DestinationForm_Load(object sender, EventArgs e)
        {
            // Clears the login flag on every load, so a value left by an earlier Office 365 dialog
            // never carries over.
            RalteVik.Models.Common.Login_Button_Click = false;
            //checking mode of operation
            if (m_Writer == Writers.PST)
            {
                // Any writer other than PST or Office 365 leaves both panels hidden.
                objDestinationForm_PSTWriter.Visible = true;
            }
            else if (m_Writer == Writers.Office365EWSWriter)
            {
                objDestinationForm_Office365WSWriter.Visible = true;
                // Keeps the cursor from tabbing into the user name box, which can hold gray
                // placeholder text.
                objDestinationForm_Office365WSWriter.txt_userName.TabStop = false;
            }
        }
        #endregion
        #region User Defined Functions
        //validating office 365 email id to proceed or not
        internal bool ValidateOffice365EmailID(string p_UserEmailID, string p_UserCredentials)
        {
            // Returns true only when autodiscover answers with a display name setting for the user
            // and an EWS folder query with the same credentials then succeeds; every other outcome
            // returns false.
            Independentsoft.Exchange.Service objEWSService = null;
            //Network Credentials string
            System.Net.NetworkCredential objNetworkCredentials = null;
            // Stays false unless the folder query succeeds, so every caught failure on the way
            // leaves the result negative.
            bool IsValid = false;

            try
            {
                List<Independentsoft.Exchange.Autodiscover.UserSettingName> requestedSettings = new List<Independentsoft.Exchange.Autodiscover.UserSettingName>();
                requestedSettings.Add(Independentsoft.Exchange.Autodiscover.UserSettingName.UserDisplayName);
                string userEmailAddress = p_UserEmailID;
                Independentsoft.Exchange.FindFolderResponse response = null;
                string userPassword = p_UserCredentials;
                // One credential object serves both the autodiscover call and the EWS service.
                objNetworkCredentials = new System.Net.NetworkCredential(userEmailAddress, userPassword);

                // The autodiscover service is asked only for the user display name setting.
                Independentsoft.Exchange.Autodiscover.AutodiscoverService autodiscoverService = new Independentsoft.Exchange.Autodiscover.AutodiscoverService("https://autodiscover-s.outlook.com/Autodiscover/Autodiscover.xml", objNetworkCredentials);
                try
                {
                    Independentsoft.Exchange.Autodiscover.GetUserSettingsResponse getUserSettingsResponse = null;
                    try
                    {
                        // A failure here is logged, and the response stays null.
                        getUserSettingsResponse = autodiscoverService.GetUserSettings(userEmailAddress, requestedSettings);
                    }
                    catch (Exception exp)
                    {
                        m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp);
                    }
                    // When the call above failed, the response is null and this line throws; the
                    // catch outside it logs the message and stack trace and the method returns
                    // false.
                    if (getUserSettingsResponse.UserResponses.Count > 0)
                    {
                        try
                        {
                            Independentsoft.Exchange.Autodiscover.UserResponse userResponse = getUserSettingsResponse.UserResponses[0];

                            // Settings are read from the first user response only.
                            Independentsoft.Exchange.Autodiscover.UserSetting ewsUrlSetting = userResponse.UserSettings[Independentsoft.Exchange.Autodiscover.UserSettingName.ExternalEwsUrl];
                            Independentsoft.Exchange.Autodiscover.UserSetting userDisplayName = userResponse.UserSettings[Independentsoft.Exchange.Autodiscover.UserSettingName.UserDisplayName];

                            // A missing display name setting skips the EWS check, so the method
                            // returns false without any further error.
                            if (userDisplayName != null)
                            {
                                try
                                {
                                    // If construction fails, the service stays null, so the
                                    // FindFolder call below throws and is caught as a failed
                                    // check.
                                    objEWSService = new Independentsoft.Exchange.Service("https://outlook.office365.com/EWS/Exchange.asmx", objNetworkCredentials);
                                }
                                catch (Exception exp)
                                {
                                    m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp);
                                }
                                try
                                {
                                    // A shallow folder query on the mailbox root is the actual
                                    // credential test: any exception, such as rejected
                                    // credentials, means not valid and is not logged.
                                    response = objEWSService.FindFolder(Independentsoft.Exchange.StandardFolder.MailboxRoot, Independentsoft.Exchange.FolderQueryTraversal.Shallow);
                                    IsValid = true;
                                }
                                catch (Exception exp)
                                {
                                    IsValid = false;
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp);
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Message and stack trace are logged as two separate entries.
                    m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp.Message);
                    m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp.StackTrace);
                }
            }
            catch (Exception exp)
            {
                m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp.Message);
                m_LogObj.LogError("DestinationForm", "ValidateOffice365EmailID", exp.StackTrace);
            }
            finally
            {
                // Drops both references whether the check passed or threw.
                objEWSService = null;
                objNetworkCredentials = null;
            }
            return IsValid;
        }

        /// <summary>
        /// Reports a connection as present when a public host name resolves through DNS; any
        /// resolution failure is logged and returns false.
        /// </summary>
        public bool InternetConnectionCheck()
        {
            try
            {
                // GetHostEntry throws when the name cannot be resolved, which is the only way this
                // returns false.
                System.Net.Dns.GetHostEntry("www.google.com");
                return (true);
            }
            catch (Exception exc)
            {
                m_LogObj.LogError("DestinationForm", "InternetConnectionCheck()", exc.Message);
                return (false);
            }
        }

        #endregion
        #region Buttons Events Section
        //On button click event of OK button
        private void btn_ok_Click_1(object sender, EventArgs e)
        {
            // Reset on every click; only the Office 365 date-filter path sets it true again.
            RalteVik.Models.Common.IsFail = false;
            //checking writer mode
            if (m_Writer == Writers.PST)
            {
                //Path form textbox
                string destinationPath = objDestinationForm_PSTWriter.destination_textbox.Text;
                // The flag follows the box as it is when OK is clicked.
                bchkall = objDestinationForm_PSTWriter.allDoc_chckbox.Checked || RalteVik.Models.Common.GET_NXTGRD_MESSAGE_PROPERTIES;
                // Any exception in the PST checks, such as GetAttributes on a path that does not
                // exist, lands in the catch below, which logs it, shows the directory message and
                // clears both the textbox and Destination_Path.
                try
                {
                    // Split size is set before the path is checked, so it changes even when the
                    // path is then rejected; an unchecked split box restores the fixed ceiling.
                    if (objDestinationForm_PSTWriter.split_pst_checkbox.Checked)
                        objDestinationForm_PSTWriter.CalculateSplitSize();
                    else
                        RalteVik.Models.Common.PST_MAX_SIZE = 50000000000;
                    //if path is not given
                    if (string.IsNullOrEmpty(destinationPath))
                    {
                        // An empty path only prompts: neither Destination_Path nor the textbox is
                        // touched, and the form stays open.
                        prompt_message = new Prompt_Messages(null);
                        prompt_message.ShowPrompt("Please select destination path to export.", this);
                        prompt_message = null;
                    }
                    else
                    {
                        // A hidden merge box forces merge on. Otherwise merge follows the
                        // checkbox. It is read while the dialog is still shown (Close hides the
                        // box), and it is set even when validation fails.
                        if (objDestinationForm_PSTWriter.merge_chckbox.Visible == false)
                        {
                            // A hidden merge box means merge is always on, and the checkbox value
                            // is not read.
                            objDestinationForm_PSTWriter.isMerge = true;
                        }
                        else
                            objDestinationForm_PSTWriter.isMerge = objDestinationForm_PSTWriter.merge_chckbox.Checked;
                        // Left at zero when merge is checked, so the directory test below fails
                        // and a merged path is always treated as a file name.
                        FileAttributes fileAttributes = 0;

                        // Network and local paths follow the same pattern: an existing directory
                        // is accepted as is, otherwise the input must reduce to a file ending in
                        // .pst.
                        if (objDestinationForm_PSTWriter.IsNetworkPath(destinationPath) == true)
                        {
                            //validating textbox path
                            if (!objDestinationForm_PSTWriter.merge_chckbox.Checked)
                                fileAttributes = File.GetAttributes(destinationPath);
                            // Without merge, an existing directory is accepted as the destination,
                            // stored as its full path.
                            if (!objDestinationForm_PSTWriter.merge_chckbox.Checked && (fileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                            {
                                //validating directory
                                DirectoryInfo objDirectoryInfo = new DirectoryInfo(destinationPath);

                                if (Directory.Exists(objDirectoryInfo.FullName))
                                {
                                    //assign path
                                    objDestinationForm_PSTWriter.Destination_Path = objDirectoryInfo.FullName;
                                    // PASS is set only when a destination has been stored in
                                    // Destination_Path.
                                    this.Close();
                                    PASS = true;
                                }
                                else
                                {
                                    // Each rejection in the network branch clears both the textbox
                                    // and Destination_Path, so no stale path survives a failed
                                    // click.
                                    prompt_message = new Prompt_Messages(null);
                                    prompt_message.ShowPrompt("Directory not present/could not have access.", this);
                                    prompt_message = null;
                                    //make texbox empty
                                    objDestinationForm_PSTWriter.destination_textbox.Text = string.Empty;
                                    //preserve for -1 convertion (DLL GARBAGE)
                                    objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                                }
                            }
                            else
                            {
                                //validating relative path sent from textbox
                                string filename = objDestinationForm_PSTWriter.ValidateNetworkFileName(destinationPath);
                                if (!string.IsNullOrEmpty(filename))
                                {
                                    //validation file name from user input for destination directory
                                    string extension, fileNameEx, pathExc;
                                    // Splits the name into extension, bare file name and folder;
                                    // the extension test ignores case, so ".PST" is accepted too.
                                    objDestinationForm_PSTWriter.ValidateFileName(filename, out extension, out fileNameEx, out pathExc);
                                    if (extension.ToLower() != ".pst")
                                    {
                                        //no file extension passed prompt default
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Destination directory does not exist.", this);
                                        prompt_message = null;
                                        //make texbox empty
                                        objDestinationForm_PSTWriter.destination_textbox.Text = string.Empty;
                                        //preserve for -1 convertion (DLL GARBAGE)
                                        objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                                    }
                                    else
                                    {
                                        //file extrtacted
                                        objDestinationForm_PSTWriter.Destination_Path = pathExc.TrimEnd('\\') + "\\" + fileNameEx + extension;
                                        this.Close();
                                        PASS = true;
                                    }
                                }
                                else
                                {
                                    //validation file network path
                                    //if path is not given
                                    if (string.IsNullOrEmpty(destinationPath))
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Please select destination path to export.", this);
                                        prompt_message = null;
                                        //make texbox empty
                                        objDestinationForm_PSTWriter.destination_textbox.Text = "";
                                        //preserve for -1 convertion (DLL GARBAGE)
                                        objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                                    }
                                    else
                                    {
                                        // A network path that gives no usable file name is
                                        // rejected and the user must enter it again.
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Invalid path, please provide path again.", this);
                                        prompt_message = null;
                                        objDestinationForm_PSTWriter.destination_textbox.Text = string.Empty;
                                        //preserve for -1 convertion (DLL GARBAGE)
                                        objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //validating  PST file path
                            if (objDestinationForm_PSTWriter.IsValidPath(destinationPath))
                            {
                                //validating textbox path
                                if (!objDestinationForm_PSTWriter.merge_chckbox.Checked)
                                    fileAttributes = File.GetAttributes(destinationPath);
                                // Same directory rule as the network branch: only without merge is
                                // an existing folder accepted as the destination.
                                if (!objDestinationForm_PSTWriter.merge_chckbox.Checked && (fileAttributes & FileAttributes.Directory) == FileAttributes.Directory)
                                {
                                    //validating directory
                                    DirectoryInfo objDirectoryInfo = new DirectoryInfo(destinationPath);

                                    if (Directory.Exists(objDirectoryInfo.FullName))
                                    {
                                        //assign path
                                        objDestinationForm_PSTWriter.Destination_Path = objDirectoryInfo.FullName;
                                        this.Close();
                                        PASS = true;
                                    }
                                    else
                                    {
                                        // Unlike the network branch, local rejections other than
                                        // this one clear only the textbox and leave
                                        // Destination_Path unchanged.
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Destination directory does not exist.", this);
                                        prompt_message = null;
                                        //make texbox empty
                                        objDestinationForm_PSTWriter.destination_textbox.Text = "";
                                        //preserve for -1 convertion (DLL GARBAGE)
                                        objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                                    }
                                }
                                else
                                {
                                    //validating relative path sent from textbox
                                    string filename = destinationPath;
                                    if (!string.IsNullOrEmpty(filename))
                                    {
                                        //validation file name from user input for destination directory
                                        string extension, fileNameEx, pathExc;
                                        // Local paths go to ValidateFileName directly, without the
                                        // network file-name step.
                                        objDestinationForm_PSTWriter.ValidateFileName(filename, out extension, out fileNameEx, out pathExc);
                                        if (extension.ToLower() != ".pst")
                                        {
                                            //no file extension passed prompt default
                                            prompt_message = new Prompt_Messages(null);
                                            prompt_message.ShowPrompt("Destination directory does not exist.", this);
                                            prompt_message = null;
                                            //make texbox empty
                                            objDestinationForm_PSTWriter.destination_textbox.Text = "";
                                        }
                                        else
                                        {
                                            //file extrtacted
                                            objDestinationForm_PSTWriter.Destination_Path = pathExc.TrimEnd('\\') + "\\" + fileNameEx + extension;
                                            this.Close();
                                            PASS = true;
                                        }
                                    }
                                    else
                                    {
                                        //no file name prompt default means no file name
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Please select destination path to export.", this);
                                        prompt_message = null;
                                        //make texbox empty
                                        objDestinationForm_PSTWriter.destination_textbox.Text = "";
                                    }
                                }
                            }
                            else
                            {
                                prompt_message = new Prompt_Messages(null);
                                prompt_message.ShowPrompt("Destination directory does not exist.", this);
                                prompt_message = null;
                                //make texbox empty
                                objDestinationForm_PSTWriter.destination_textbox.Text = "";
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Logs the exception, then shows the same directory-not-found prompt as an
                    // explicit rejection.
                    m_LogObj.LogError("DestinationForm", "btn_ok_Click", exc);
                    prompt_message = new Prompt_Messages(null);
                    prompt_message.ShowPrompt("Destination directory does not exist.", this);
                    prompt_message = null;
                    //make texbox empty
                    objDestinationForm_PSTWriter.destination_textbox.Text = string.Empty;
                    //preserve for -1 convertion (DLL GARBAGE)
                    objDestinationForm_PSTWriter.Destination_Path = string.Empty;
                }
            }

                #region for Office365
            else if (m_Writer == Writers.Office365EWSWriter)
            {
                // Treats gray user name text as placeholder, so it counts as empty: this prompt
                // shows when the password is empty and the user name is empty or still the
                // placeholder.
                if (((objDestinationForm_Office365WSWriter.txt_userName.Text == "") && (objDestinationForm_Office365WSWriter.txt_password.Text == "")) ||
                       ((objDestinationForm_Office365WSWriter.txt_userName.Text != "") && (objDestinationForm_Office365WSWriter.txt_password.Text == "") &&
                       (objDestinationForm_Office365WSWriter.txt_userName.ForeColor == Color.Gray)) ||
                       ((objDestinationForm_Office365WSWriter.txt_userName.Text == "") && (objDestinationForm_Office365WSWriter.txt_password.Text == "") && (objDestinationForm_Office365WSWriter.txt_userName.ForeColor != Color.Gray)))
                {
                    prompt_message = new Prompt_Messages(null);
                    prompt_message.ShowPrompt("Please enter username and password.", this);
                    prompt_message = null;
                }
                else
                {
                    // Equivalent to: the user name is empty or placeholder while a password is
                    // given; otherwise a real user name with an empty password gets the password
                    // prompt.
                    if (((objDestinationForm_Office365WSWriter.txt_userName.Text == "") || (objDestinationForm_Office365WSWriter.txt_userName.Text != "") && (objDestinationForm_Office365WSWriter.txt_userName.ForeColor == Color.Gray))
                        && (objDestinationForm_Office365WSWriter.txt_password.Text != ""))
                    {
                        prompt_message = new Prompt_Messages(null);
                        prompt_message.ShowPrompt("Please enter username.", this);
                        prompt_message = null;
                    }
                    else if (objDestinationForm_Office365WSWriter.txt_password.Text == "")
                    {
                        prompt_message = new Prompt_Messages(null);
                        prompt_message.ShowPrompt("Please enter password.", this);
                        prompt_message = null;
                    }
                }
                // Runs independently of the prompts above: login goes ahead only with a real user
                // name and a non-empty password, so after any prompt this block is skipped.
                if ((objDestinationForm_Office365WSWriter.txt_userName.Text != "") && (objDestinationForm_Office365WSWriter.txt_password.Text != "") &&
                        (objDestinationForm_Office365WSWriter.txt_userName.ForeColor != Color.Gray))
                {
                    try
                    {
                        // Trims in the textbox itself, so the pattern check and the login both use
                        // the trimmed name, and the user sees it.
                        objDestinationForm_Office365WSWriter.txt_userName.Text = objDestinationForm_Office365WSWriter.txt_userName.Text.Trim();
                        // Instantiate the regular expression object.
                        string EmailPattern = @"^[A-Za-z][A-Za-z0-9\._+-]+@+([\w\.-]*[A-Za-z])?\.[A-Za-z][A-Za-z\.]*[A-Za-z]$";
                        // The pattern needs a letter plus at least one more character before the
                        // at sign, and a final domain part of at least two letters; a
                        // one-character local part fails.
                        if (System.Text.RegularExpressions.Regex.IsMatch(objDestinationForm_Office365WSWriter.txt_userName.Text, EmailPattern))
                        {

                            // Set only once the address passes the pattern check, combining the
                            // all-documents box with the shared message-properties flag.
                            bchkall = objDestinationForm_Office365WSWriter.chk_AllDoc.Checked || RalteVik.Models.Common.GET_NXTGRD_MESSAGE_PROPERTIES;

                            // Makes live network calls with the typed credentials; the UI thread
                            // waits until they finish.
                            bool validOffice365EmailID = ValidateOffice365EmailID(
                            objDestinationForm_Office365WSWriter.txt_userName.Text, objDestinationForm_Office365WSWriter.txt_password.Text);

                            // An exception thrown anywhere in this block is only logged: the form
                            // stays open and no prompt is shown.
                            if (validOffice365EmailID == true)
                            {
                                //set member variable to false and proceed with export 

                                //BUG # 254
                                if (objDestinationForm_Office365WSWriter.CB_DateFilter.Checked)
                                {
                                    // Both flags are raised before the date checks; a failing
                                    // check lowers only Login_Button_Click and returns, so IsFail
                                    // stays true on the date-filter path either way.
                                    RalteVik.Models.Common.IsFail = true;
                                    RalteVik.Models.Common.Login_Button_Click = true;
                                    // The checks run in order and the first match wins. This one
                                    // compares full date-time values, while the later ones compare
                                    // calendar days: a From of tomorrow with a To of today hits
                                    // this message first.
                                    if (objDestinationForm_Office365WSWriter.dateTimePicker_From.Value > objDestinationForm_Office365WSWriter.dateTimePicker_To.Value &&
                                        (objDestinationForm_Office365WSWriter.dateTimePicker_To.Value.Date <= System.DateTime.Now.Date ||
                                         objDestinationForm_Office365WSWriter.dateTimePicker_From.Value.Date <= System.DateTime.Now.Date))
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("From date is greater than To date.", this);
                                        RalteVik.Models.Common.Login_Button_Click = false;
                                        prompt_message = null;
                                        return;
                                    }
                                    else if (objDestinationForm_Office365WSWriter.dateTimePicker_To.Value.Date > System.DateTime.Now.Date &&
                                             objDestinationForm_Office365WSWriter.dateTimePicker_From.Value.Date <= System.DateTime.Now.Date)
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("To date is greater than current date.", this);
                                        RalteVik.Models.Common.Login_Button_Click = false;
                                        prompt_message = null;
                                        return;
                                    }
                                    else if (objDestinationForm_Office365WSWriter.dateTimePicker_From.Value.Date > System.DateTime.Now.Date &&
                                        objDestinationForm_Office365WSWriter.dateTimePicker_To.Value.Date <= System.DateTime.Now.Date)
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("From date is greater than current date.", this);
                                        RalteVik.Models.Common.Login_Button_Click = false;
                                        prompt_message = null;
                                        return;
                                    }
                                    else if (objDestinationForm_Office365WSWriter.dateTimePicker_To.Value.Date > System.DateTime.Now.Date &&
                                        objDestinationForm_Office365WSWriter.dateTimePicker_From.Value.Date > System.DateTime.Now.Date)
                                    {
                                        prompt_message = new Prompt_Messages(null);
                                        prompt_message.ShowPrompt("Both dates are greater than current date.", this);
                                        RalteVik.Models.Common.Login_Button_Click = false;
                                        prompt_message = null;
                                        return;
                                    }
                                }
                                else
                                    RalteVik.Models.Common.Login_Button_Click = true;

                                // PASS is not set on this path; a closed dialog with
                                // Login_Button_Click true is the success signal.
                                this.Close();
                            }
                            else
                            {
                                //validation fail
                                Prompt_Messages prompt_message = new Prompt_Messages(null);
                                prompt_message.ShowPrompt("User authentication failed.", this);
                                prompt_message = null;
                                // Puts back the gray placeholder, which the checks above treat as
                                // an empty user name, and clears the password so both must be
                                // typed again.
                                objDestinationForm_Office365WSWriter.txt_userName.Text = "abc@yourtenant.example";
                                objDestinationForm_Office365WSWriter.txt_userName.ForeColor = Color.Gray;
                                objDestinationForm_Office365WSWriter.txt_password.Text = "";
                                RalteVik.Models.Common.Login_Button_Click = false;
                                return;
                            }
                        }
                        else
                        {
                            prompt_message = new Prompt_Messages(null);
                            prompt_message.ShowPrompt("Please enter valid email address.", this);
                            // An address that fails the pattern gets the same reset as a failed
                            // login, but Login_Button_Click keeps its false value from Load.
                            objDestinationForm_Office365WSWriter.txt_userName.Text = "abc@yourtenant.example";
                            objDestinationForm_Office365WSWriter.txt_userName.ForeColor = Color.Gray;
                            objDestinationForm_Office365WSWriter.txt_password.Text = "";
                            prompt_message = null;
                            return;
                        }
                    }
                    catch (Exception exp)
                    {
                        // Logs only, with no prompt; the dialog stays open with its fields as they
                        // were.
                        m_LogObj.LogError("DestinationForm", "btn_ok_Click", exp);
                    }
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Disposes the designer container when present, then the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DestinationForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(-3, 204);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(552, 39);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::RalteVik.Properties.Resources.back3;
            this.panel2.Controls.Add(this.btn_ok);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(552, 39);
            this.panel2.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ok.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btn_ok.Location = new System.Drawing.Point(458, 5);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(86, 24);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.TabStop = false;
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click_1);
            // 
            // DestinationForm
            // 
            this.ClientSize = new System.Drawing.Size(551, 247);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DestinationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DestinationForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ok_btn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Public so code outside the form can reach the OK button.
        /// </summary>
        public System.Windows.Forms.Button btn_ok;
    }
}

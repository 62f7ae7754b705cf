/*
 * File         :   Main_UI.cs                                                
 * Description  :   This is main component which is heart of conversion
 *                  Contains all code for associated UI, holding drag and drop and
 *                  select file buttons.
 *                  this is responsible for launching the process for conversion by
 *                  taking inputs with help if its Modal Dialogues.
 * Revision#    :   3.0                                                                                                                       
 */

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using RalteVik.Models;
using RalteVik.Properties;
using Logger;
using System.Diagnostics;
using System.Reflection;
using System.Configuration;
using SysFramework.Tools;
using SysFramework.Tools.SysPrerequesite;
namespace RalteVik
{
    /// <summary>
    /// Hosts the main screen of a file conversion tool: it reads app settings, picks a reader and
    /// writer pair from the configured product name, collects input paths from file or folder
    /// dialogs and drag and drop, and launches an ExportProgress run. Browsed or dropped paths go
    /// through LoadingFilesDetails, which shows the shared Update_prompt modally; its Shown event
    /// starts ProcessUpdate on a worker thread, which filters paths by extension into
    /// m_list_of_files and m_email_files. Convert_Box_Click gathers destination settings from a
    /// DestinationForm, then a BackgroundWorker waits on evenProcessDialogShown before exporting.
    /// Worker completion and progress-form closing both clear the shared lists.
    /// </summary>
    public class Main_UI : UserControl
    {
        #region [ Class Variables ]

        /// <summary>
        /// Creating object for logger class.
        /// </summary>
        private static ExceptionLogger m_LogObj = null;

        /// <summary>
        /// Global object for Common Structure class
        /// </summary>
        private CyvaVexComponentCommonStructure m_objCommonStruct = null;

        /// <summary>
        /// global object of Update_prompt class.
        /// </summary>
        private Update_prompt m_update_prompt = null;

        /// <summary>
        /// Global object of interest supported files
        /// </summary>
        private List<string> m_list_of_files = null;
        /// <summary>
        ///Email Files Global Variable
        /// </summary>
        private List<string> m_email_files = null;

        //Load Files from Drag And Drop
        /// <summary>
        /// Global variable to store selected files which is required to load the details on grid.
        /// </summary>
        string[] files = null;

        //Global Reader Settings
        /// <summary>
        /// Global structure variable to hold the reader filter as per the Tool details(given in configuration settings).
        /// </summary>
        private string RFilters = null;
        /// <summary>
        /// Global variable to store reader filter name given.
        /// </summary>
        private string RFilter_Name = null;
        
        //PST Writer Setting
        /// <summary>
        /// Global structure variable to hold the Writer filter as per the Tool details(hardcoded as the Writer extensions are same i.e "pst")
        /// </summary>
        private string WFilters = null;
        /// <summary>
        /// Global variable to store Writer filter name given.
        /// </summary>
        private string WFilter_Name = null;

        /// <summary>
        /// Global Reader type variable to indicate which files to be read. 
        /// </summary>
        public RalteVik.Models.Readers Reader = RalteVik.Models.Readers.UNKNOWN;
        /// <summary>
        /// Global Writer type variable to indicate at which format to be converted. 
        /// </summary>
        Writers Writer = RalteVik.Models.Writers.UNKNOWN;

        /// <summary>
        /// Global variable to invoke the process for Conversion.
        /// </summary>
        ExportProgress process = null;
      
        /// <summary>
        /// Global variable to set the focus on form while prompt messages.
        /// </summary>
        private Form ParentForm = null;
        /// <summary>
        /// Global variable to invoke the destinationform (View for Settings to be taken from user to convert. )
        /// </summary>
        DestinationForm destinationForm = null;
        
        /// <summary>
        /// Global variable to invoke the PST writer (View for Settings to be taken from user to convert. )
        /// </summary>
        DestinationForm_PSTWriter m_objUIPSTWriter = null;
        /// <summary>
        /// Global variable to invoke Office 365 Writer (View for Settings to be taken from user to convert. )
        /// </summary>
        DestinationForm_Office365WSWriter m_objUIOffice365writer = null;

        /// <summary>
        /// Global manual event to block the background thread(ie bggworker).
        /// </summary>
        private ManualResetEvent evenProcessDialogShown = new ManualResetEvent(false);
        /// <summary>
        /// Global manual event to block the thread while the file(s) fetched from drag and drop file(s)/folder.
        /// </summary>
        private ManualResetEvent waitForFiles = new ManualResetEvent(false);
        /// <summary>
        /// Global variable to hold the tooltips(used at the time of loading file(s) from drag and drop files/folder).
        /// </summary>
        private System.Windows.Forms.ToolTip m_tltip = null;
        /// <summary>
        /// Path of the prerequisite file in the application directory.
        /// </summary>
        private string Prerequsite = string.Empty;
        #endregion

        #region [ Constructor ]
        /// <summary>
        /// This constructor used to do the following things 
        /// 1. Start Logging for application.
        /// 2. Initialize components and read all parameters that are required from app.config file.
        /// 3. Apply the themes on UI as per the values given in app.config files and some images in application.
        /// 4. Initialize AllowDrag to true so Main form will accept drag n drop event 
        /// </summary>
        public Main_UI(Form p_parentform)
        {
            // log4net is configured before any other step; m_LogObj, which every catch block below
            // relies on, is only assigned after InitializeComponent and the parent form wiring
            // have run.
            this.Logger();
            //Version setting
            Common.IsDemoVersion = true;

            #region Component setup on main windows form
            // Controls must exist before the steps below touch them: the prerequisite menu item is
            // hidden next, and SettingThemes later sets background images, the window title and
            // the Buy item's visibility.
            InitializeComponent();
            #endregion Component setup on main windows form


            #region  Defining parent form and its FormClosing event
            // ParentForm must be set before SettingThemes runs, because that method writes the
            // window title through it; exitToolStripMenuItem_Click also closes the application
            // through this reference.
            this.ParentForm = p_parentform;
            // The prerequisite menu item starts hidden and is shown again only after SettingThemes
            // has chosen the NSF reader.
            checkPrerequisiteToolStripMenuItem.Visible = false;

            // Closing the host window runs p_parentform_FormClosing, which asks for confirmation
            // and, if the user agrees, ends the whole process rather than letting the normal close
            // finish.
            p_parentform.FormClosing += new FormClosingEventHandler(p_parentform_FormClosing);

            #endregion

            #region Logger settings all common settings for Tool
            // The common structure is obtained through GetInstance and supplies the
            // ExceptionLogger; m_LogObj is static, so every Main_UI instance shares the logger
            // assigned here by the most recent construction.
            m_objCommonStruct = CyvaVexComponentCommonStructure.GetInstance();
            m_LogObj = m_objCommonStruct.GetLoggerInstance();
            // Machine and product details are logged once per construction, at a point where
            // ReadConfigFile has not yet filled Company, Product and Version from the config.
            LogMachineDetails();
            #endregion

            #region [Reading From the Config File and Themes for Product ]
            // ReadConfigFile must come before SettingThemes: the switch there keys on
            // ApplicationSettingInfo.Product, and the extension list is built from ScanFileExt,
            // both of which are filled here.
            ReadConfigFile();
            // SettingThemes assigns Reader, Writer and the filter strings; for the NSF products it
            // may also open a modal path dialog and run the external controller before the
            // constructor returns.
            SettingThemes();
            #endregion
            
            // Reader is read only after SettingThemes has assigned it; for a product name the
            // switch does not recognise, Reader stays UNKNOWN and the prerequisite item stays
            // hidden.
            if (Reader == Readers.NSF)
            {
                checkPrerequisiteToolStripMenuItem.Visible = true;
            }

            #region  Allow drag drop
            // With AllowDrop on, DragEnter and DragDrop fire on this control; EnableOrDisableUI
            // switches it off while dropped paths load and ProcessUpdate switches it back on when
            // done.
            this.AllowDrop = true;
            #endregion


            #region [ Creating new object - List of supported files ]
            // Both lists are created here and afterwards only cleared between runs, so the same
            // instances are reused for every load and every conversion.
            m_list_of_files = new List<string>();
            m_email_files = new List<string>();
            #endregion

            #region [ Updater prompt global object creation ]
            // A single Update_prompt is built up front and reused for every load; each time it is
            // shown, m_update_prompt_Shown starts ProcessUpdate on a new thread.
            m_update_prompt = new Update_prompt(m_LogObj);
            m_update_prompt.Shown += new EventHandler(m_update_prompt_Shown);
            m_update_prompt.BringToFront();
            #endregion
            // ShowTotalCount disposes and replaces this tooltip whenever it refreshes the count
            // from a worker thread.
            if (m_tltip == null)
                m_tltip = new ToolTip();

        }


        /// <summary>
        /// This method is used to configure the logger for the tool.
        /// </summary>
        private void Logger()
        {
            log4net.ILog log = null;
            try
            {
                // GetLogger with an empty name returns the logger registered under that name in
                // the default repository.
                log = log4net.LogManager.GetLogger("");
                // Configure with no arguments loads the log4net section from the application's
                // configuration file; until it runs, loggers have no appenders to write to.
                log4net.Config.XmlConfigurator.Configure();
            }
            catch (Exception ex)
            {
                log.Error("Logger", ex);
            }
        }
        #endregion

        #region [ Methods ]

        /// <summary>
        /// This method used to set the themes on main UI.
        /// ApplicationSettingInfo.Product - to know from file extension
        /// Product can be - MBOXTOPSTWIZARD or EMLTOPSTWIZARD or NSFTOPSTWIZARD or PSTTOMSGWIZARD
        /// CreatorViewer or OSTTOPSTWIZARD.
        /// </summary>
        private void SettingThemes()
        {
            try
            {
                // Without a Product setting nothing below is set: filters stay null, Reader and
                // Writer stay UNKNOWN, and ScanExtensionList is not built here, so the extension
                // check has nothing to match against.
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.Product))
                {
                    // Spaces are removed and the name lower-cased before matching, so a Product of
                    // "EML To PST Wizard" selects the "emltopstwizard" case.
                    string product = ApplicationSettingInfo.Product.Replace(" ", "").ToLower();
                    // Images, title and the Prerequsite path have their own try so a failure there
                    // is logged and the reader and writer selection below still runs; Prerequsite
                    // would then stay empty for the NSF file test.
                    try
                    {
                        this.MainPanel.BackgroundImage = Resources.Main_Image;
                        this.Select_Files_Dropdown_box_Clicked_panel_files.BackgroundImage = Resources.Select_Files;
                        this.Select_Files_Dropdown_box_Clicked_panel_folder.BackgroundImage = Resources.Select_Folder;
                        // The title joins Company, Product, " v" and Version, e.g. "<Company>
                        // <Product> v<Version> ( Demo Version )"; the constructor sets
                        // IsDemoVersion to true beforehand, so the demo branch and a visible Buy
                        // item are what run.
                        if (Common.IsDemoVersion)
                        {
                            this.ParentForm.Text = ApplicationSettingInfo.Company + " " + ApplicationSettingInfo.Product + " v" + ApplicationSettingInfo.Version + " ( Demo Version )";
                            this.buymenuitem.Visible = true;
                        }
                        else
                        {
                            this.ParentForm.Text = ApplicationSettingInfo.Company + " " + ApplicationSettingInfo.Product + " v" + ApplicationSettingInfo.Version + " ( Full Version )";
                            this.buymenuitem.Visible = false;
                        }
                        // The folder of the executing assembly is trimmed of a trailing backslash
                        // so exactly one separator precedes the file name; the NSF cases below
                        // test whether this file exists before asking for a path.
                        Prerequsite = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).TrimEnd('\\') + "\\Prerequsite.txt";
                    }
                    catch (Exception exc)
                    {
                        m_LogObj.LogError("Main_UI", "SettingThemes", "Problem in Setting themes");
                    }
                    //Install Common Dynamic DLL path
                    if (Common.DynamicDllPath.EndsWith("system32"))
                    {
                        // Only a path ending in "system32" is changed; Replace removes every
                        // occurrence and the trim drops the leftover separator, so
                        // "C:\Tools\system32" becomes "C:\Tools".
                        Common.DynamicDllPath = Common.DynamicDllPath.Replace("system32", "").TrimEnd('\\');
                    }
                    // Each case fixes the dialog filter strings, the Reader and Writer pair and
                    // the ReportTypeInfo that later decides how dropped folders are counted; a
                    // name matching no case changes none of them.
                    switch (product)
                    {
                        case "mboxtopstwizard":
                        {
                            #region set for MBOX
                            RFilters = Resources.MBOX_Reader_Filters;
                            RFilter_Name = Resources.MBOX_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.MBOX;
                            Writer = Writers.PST;
                            // DualTierInfo, like Complete, goes through the non-SingleTier
                            // branches of ProcessUpdate and ShowTotalCount: a dropped folder is
                            // searched recursively and every matching file is listed individually
                            // in m_list_of_files.
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.DualTierInfo;
                            #endregion
                            break;
                        }
                        case "emltopstwizard":
                        {
                            #region set for EML
                            RFilters = Resources.EML_Reader_Filters;
                            RFilter_Name = Resources.EML_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.EML;
                            Writer = Writers.PST;
                            // SingleTier keeps a dropped folder as one entry in m_list_of_files
                            // and counts its matching files into m_email_files; Convert_Box_Click
                            // and the progress total both read that second list.
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.SingleTier;
                            #endregion
                            break;
                        }
                        case "msgtopstwizard":
                        {
                            #region set for MSG
                            RFilters = Resources.MSG_Reader_Filters;
                            RFilter_Name = Resources.MSG_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name =Resources.PSTWriter_Filter_Name;
                            Reader = Readers.MSG;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.SingleTier;
                            #endregion
                            break;
                        }
                        case "dbxtopstwizard":
                        {
                            #region set for DBX
                            RFilters = Resources.DBX_Reader_Filters;
                            RFilter_Name = Resources.DBX_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.DBX;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.DualTierInfo;
                            #endregion
                            break;
                        }
                        case "dxltopstwizard":
                        {
                            #region set for DXL
                            RFilters = Resources.DXL_Reader_Filters;
                            RFilter_Name = Resources.DXL_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.DXL;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.SingleTier;
                            #endregion
                            break;
                        }
                        case "osttopstwizard":
                        {
                            #region set for OST
                            RFilters = Resources.OST_Reader_Filters;
                            RFilter_Name = Resources.OST_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.OST;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.Complete;
                            #endregion
                            break;
                        }
                        case "nsftopstwizard":
                        {
                            #region set for NSF
                            RFilters = Resources.NSF_Reader_Filters;
                            RFilter_Name = Resources.NSF_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.NSF;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.Complete;
                            //check for Prerequsite file in Cyvavex Directory
                            if (!File.Exists(Prerequsite))
                            {
                                // Only when the Prerequsite file is missing: the path dialog is
                                // modal, and whatever its text box holds when it closes, even
                                // empty, is stored as LotusNotesPath.
                                LotusNotesPath objlotus = new LotusNotesPath();
                                objlotus.ShowDialog();
                                Settings.AddKeyValueinAppSetting("LotusNotesPath", objlotus.txt_LotusNotesPath.Text);
                                // Check Prerequisite every time
                                if (!checkPrerequisite(true))
                                {
                                    // When checkPrerequisite fails the stored key is removed
                                    // again, so a path that did not pass the check is not kept in
                                    // the app settings.
                                    Settings.RemoveKeyinAppSetting("LotusNotesPath");
                                }
                            }
                            #endregion
                            break;
                        }
                        case "edbtopstwizard":
                        {
                            #region set for EDB
                            RFilters = Resources.EDB_Reader_Filters;
                            RFilter_Name = Resources.EDB_Reader_Filter_Name;
                            WFilters = Resources.PSTWriter_Filters;
                            WFilter_Name = Resources.PSTWriter_Filter_Name;
                            Reader = Readers.EDB;
                            Writer = Writers.PST;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.Complete;
                            #endregion
                            break;
                        }
                        #region [ Add 3 more new Applications ]
                        // The Office365 cases set only reader values and the writer; WFilters and
                        // WFilter_Name keep what they held, null on a fresh control, and are
                        // passed to the destination form as they are.
                        case "emltooffice365wizard":
                        {
                            #region set for EML
                            RFilters = Resources.EML_Reader_Filters;
                            RFilter_Name = Resources.EML_Reader_Filter_Name;
                            Reader = Readers.EML;
                            Writer = Writers.Office365EWSWriter;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.SingleTier;
                            #endregion
                            break;
                        }
                        case "msgtooffice365wizard":
                        {
                            #region set for MSG
                            RFilters = Resources.MSG_Reader_Filters;
                            RFilter_Name = Resources.MSG_Reader_Filter_Name;
                            Reader = Readers.MSG;
                            Writer = Writers.Office365EWSWriter;

                            ApplicationSettingInfo.ReportTypeInfo = ReportType.SingleTier;
                            #endregion
                            break;
                        }
                        case "dbxtooffice365wizard":
                        {
                            #region set for DBX
                            RFilters = Resources.DBX_Reader_Filters;
                            RFilter_Name = Resources.DBX_Reader_Filter_Name;
                            Reader = Readers.DBX;
                            Writer = Writers.Office365EWSWriter;

                            ApplicationSettingInfo.ReportTypeInfo = ReportType.DualTierInfo;
                            #endregion
                            break;
                        }

                        #endregion
                        #region [ Lotus Notes to Office 365 and EDB to Office 365 application addition ]
                        case "edbtooffice365wizard":
                        {
                            #region set for EDB
                            RFilters = Resources.EDB_Reader_Filters;
                            RFilter_Name = Resources.EDB_Reader_Filter_Name;
                            Reader = Readers.EDB;
                            Writer = Writers.Office365EWSWriter;

                            ApplicationSettingInfo.ReportTypeInfo = ReportType.Complete;

                            #endregion
                            break;
                        }
                        case "nsftooffice365wizard":
                        {
                            #region set for NSF
                            RFilters = Resources.NSF_Reader_Filters;
                            RFilter_Name = Resources.NSF_Reader_Filter_Name;
                            Reader = Readers.NSF;
                            Writer = Writers.Office365EWSWriter;
                            ApplicationSettingInfo.ReportTypeInfo = ReportType.Complete;
                            //check for Prerequsite file in Cyvavex Directory
                            if (!File.Exists(Prerequsite))
                            {
                                // Same Prerequsite file test, path dialog and prerequisite check
                                // as the NSF to PST case; only the Writer differs.
                                LotusNotesPath objlotus = new LotusNotesPath();
                                objlotus.ShowDialog();
                                Settings.AddKeyValueinAppSetting("LotusNotesPath", objlotus.txt_LotusNotesPath.Text);
                                // Check Prerequisite every time
                                if (!checkPrerequisite(true))
                                {
                                    Settings.RemoveKeyinAppSetting("LotusNotesPath");
                                }
                            }
                            #endregion
                            break;
                        }
                        #endregion

                    }
                    //setting extensions
                    if (!string.IsNullOrEmpty(ApplicationSettingInfo.ScanFileExt))
                    {
                        // The extension list is built after the switch has assigned Reader, which
                        // decides whether an empty entry is kept.
                        ApplicationSettingInfo.ScanExtensionList = ReadAllExtensionFromConfig(ApplicationSettingInfo.ScanFileExt);
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "SettingThemes", ex);
            }
        }

        /// <summary>
        /// This method is used to Read All Configuration Parameters in Config file given. 
        /// </summary>
        private void ReadConfigFile()
        {
            try
            {
                #region Global Application Parameters

                // Every value lands in static ApplicationSettingInfo fields read later by
                // SettingThemes, the logging and the link handlers; a single try covers them all,
                // so an exception on one key leaves every key after it unread.
                ApplicationSettingInfo.Company = Settings.GetSettingValue("Company");
                ApplicationSettingInfo.Product = Settings.GetSettingValue("Product");
                ApplicationSettingInfo.BuyWebsite = Settings.GetSettingValue("BuyWebsite");
                ApplicationSettingInfo.ContactSupportWebsite = Settings.GetSettingValue("ContactSupportWebsite");
                ApplicationSettingInfo.HelpWebsite = Settings.GetSettingValue("HelpWebsite");
                ApplicationSettingInfo.ProductExeName = Settings.GetSettingValue("ProductExeName");
                ApplicationSettingInfo.ProductWebsite = Settings.GetSettingValue("ProductWebsite");
                ApplicationSettingInfo.ReaderName = Settings.GetSettingValue("ReaderName");
                ApplicationSettingInfo.WriterName = Settings.GetSettingValue("WriterName");
                ApplicationSettingInfo.ScanFileExt = Settings.GetSettingValue("ScanFileExt");
                ApplicationSettingInfo.Version = Settings.GetSettingValue("Version");
                ApplicationSettingInfo.VersionSequence = Settings.GetSettingValue("VersionSequence");
                ApplicationSettingInfo.ProductFacebookLink = Settings.GetSettingValue("ProductFacebookLink");
                ApplicationSettingInfo.ProductGoogleplusLink = Settings.GetSettingValue("ProductGoogleplusLink");
                ApplicationSettingInfo.ProductTwitterLink = Settings.GetSettingValue("ProductTwitterLink");
                ApplicationSettingInfo.ProductYoutubeLink = Settings.GetSettingValue("ProductYoutubeLink");
                // MaxPSTSize has to parse as a long: "2048" gives 2048, while a non-numeric value
                // throws, gets logged, and leaves the keys after it, including GacMode, unread.
                Common.PST_MAX_SIZE = Convert.ToInt64(Settings.GetSettingValue("MaxPSTSize").ToString());
                ApplicationSettingInfo.UpdateLink = Settings.GetSettingValue("UpdateVersionLink");
                ApplicationSettingInfo.TempPathForDownloadUpdate = Settings.GetSettingValue("TempUpdateDowloadedInstallerPath");
                ApplicationSettingInfo.ReportIssueLink = Settings.GetSettingValue("ReportIssueLink");
                ApplicationSettingInfo.HelpContent = Settings.GetSettingValue("HelpContent");
                ApplicationSettingInfo.InstallerVersion = Settings.GetSettingValue("InstallerVersion");
                //only to patch standard tool
                if (!string.IsNullOrEmpty(Settings.GetSettingValue("GacMode")))
                {
                    // The comparison goes through ToUpper, so "on" or "On" enable GacMode, any
                    // other non-empty value disables it, and an empty or missing value leaves
                    // GacMode as it was.
                    if (Settings.GetSettingValue("GacMode").ToUpper()=="ON")
                    {
                        ApplicationSettingInfo.GacMode = true;
                    }
                    else
                        ApplicationSettingInfo.GacMode = false;
                }
                #endregion
                
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "ReadConfigFile", ex);
            }
        }

        /// <summary>
        /// This method reads the scan file extension that are required to show up on UI list.
        /// </summary>
        /// <param name="p_scanextension"> it contains file extensions that gets read from the .exe file.</param>
        /// <returns></returns>
        private ArrayList ReadAllExtensionFromConfig(string p_scanextension)
        {
            // The list is returned even after an error, holding whatever entries were added before
            // the exception occurred.
            ArrayList tempscan = new ArrayList();
            try
            {
                // For "*.eml,*.emlx" the split gives "*.eml" and "*.emlx", and removing the
                // asterisks leaves ".eml" and ".emlx".
                if (p_scanextension.Contains(","))
                {
                    string[] arr = p_scanextension.Split(',');
                    string extension = string.Empty;
                    foreach (string ext in arr)
                    {
                        extension = ext;
                        if (extension.Contains("*"))
                        {
                            // Every asterisk is removed, not only a leading one, so "*.*" becomes
                            // ".".
                            extension = extension.Replace("*", "");
                        }
                        // For the MBOX reader an empty entry is kept: "*.mbox," yields ".mbox" and
                        // "", and since Path.GetExtension returns "" for a name with no extension,
                        // such files then pass the extension check. Other readers drop the empty
                        // entry.
                        if (Reader == Readers.MBOX)
                        {
                            tempscan.Add(extension);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(extension))
                            {
                                tempscan.Add(extension);
                            }
                        }
                    }
                }
                else
                {
                    // A value without commas is taken whole with its asterisks removed, and is
                    // added even when that leaves it empty.
                    string extension = p_scanextension;
                    if (extension.Contains("*"))
                    {
                        extension = extension.Replace("*", "");
                    }

                    // Entries are stored as written; the lookup lower-cases the file's extension,
                    // so config values need to be lower case with a leading dot to match anything.
                    tempscan.Add(extension);
                }

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "ReadAllExtensionFromConfig", ex);
            }
            return tempscan;

        }

        /// <summary>
        /// This method is called when Select Files button is pressed to show prompt for browse and get
        /// files from file system.
        /// Sender and event gets carried out by the click event of Select Files button.
        /// </summary>
        private void Select_Files_box_Click(object sender, EventArgs e)
        {
            // Routes to the same handler as the Add File(s) menu item, so both share one dialog
            // setup and one loading path.
            openFilesToolStripMenuItem_Click_1(sender, e);
        }

        /// <summary>
        /// This method is called when the dropdown button(down arrow at select files button) is pressed to show up 2 options 
        /// 1. to add file 
        /// 2. to add folder
        /// Sender and event gets carried out by the click event of dropdown button of select file.
        /// </summary>
        private void Select_Files_Dropdown_box_Click(object sender, EventArgs e)
        {
            // The backing panel and its two option images are shown and hidden together; the menu
            // strip, the main panel and Convert also hide all three at once.
            if (!this.Select_Files_Dropdown_box_Clicked_panel.Visible)
            {
                this.Select_Files_Dropdown_box_Clicked_panel.Visible = true;
                this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = true;
                this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = true;
            }
            else
            {
                this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
            }
        }

        /// <summary>
        /// This method is called when the Add File button is pressed to show up the prompt for browse to get files from machine.
        /// Opens open file dialog and appends in List of supported files.
        /// sender and event gets carried out by the click event of Add File button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openFilesToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Recreates the list only if it is null; the constructor normally has created it
            // already.
            if (m_list_of_files == null)
            {
                m_list_of_files = new List<string>();
            }
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = @"C:\";
            // Title and filter come from RFilter_Name and RFilters, which SettingThemes set from
            // the product's reader; for an unknown product both are null.
            openFileDialog1.Title = RFilter_Name;
            openFileDialog1.Filter = RFilters;
            // With Multiselect on, FileNames may hold several paths, all passed as one batch to
            // LoadingFilesDetails.
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Runs on the UI thread; a non-empty FileNames array is stored straight into
                // files, so LoadingFilesDetails does not wait on waitForFiles here.
                LoadingFilesDetails(openFileDialog1.FileNames);
            }
            
        }

        /// <summary>
        /// This method used to take command on Select files panel itself and show up the dialog for browse files.
        /// this is called when Panel is clicked that appears when dropdown button is clicked to select a storage,local or SD card from where user wants to advance.
        /// Sender and event gets carried out by the click event of the select fiels panel.
        /// </summary>
        private void Select_Files_Dropdown_box_Clicked_panel_files_Click(object sender, EventArgs e)
        {
            openFilesToolStripMenuItem_Click_1(sender, e);
            // These run only after the modal file dialog returns, so the dropdown stays visible
            // while the user browses.
            this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
        }

        /// <summary>
        /// This method used to take command on Select files panel itself and show up the dialog for browse folders.
        /// this is called when Panel is clicked that appears when dropdown button is clicked to select a storage,local or SD card from where user wants to advance.
        /// Sender and event gets carried out by the click event of the select fiels panel.
        /// </summary>
        private void Select_Files_Dropdown_box_Clicked_panel_folder_Click(object sender, EventArgs e)
        {
            // Folder selection ends in the same loader as files, with the folder path passed as a
            // one-element array.
            openFolderToolStripMenuItem_Click(sender, e);
            this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
        }

        /// <summary>
        /// This method is called when Convert button is pressed to show prompt form for destination settings and process on conversion.
        /// Invokes a Thread to start processing conversion. 
        /// Sender and event gets carried out by the Click event of the Convert Button.
        /// </summary>
        private void Convert_Box_Click(object sender, EventArgs e)
        {
            // objprompt doubles as a flag: once any prompt has been created it is non-null, and
            // the destination step below is skipped.
            Prompt_Messages objprompt = null;
            try
            {
                if (this.Select_Files_Dropdown_box_Clicked_panel.Visible == true)
                {
                    this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
                    this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
                    this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
                }
                // With no loaded paths the method goes straight to the "Please select files"
                // prompt at the bottom.
                if (m_list_of_files != null && m_list_of_files.Count > 0)
                {
                    if ((Reader == Readers.EML || Reader == Readers.MSG) && (Writer==Writers.PST))
                    {
                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                        {
                            //Checking for Email or folder 
                            if (m_list_of_files.Count == 0 || m_email_files.Count == 0)
                            {
                                objprompt = new Prompt_Messages(null);
                                objprompt.StartPosition = FormStartPosition.CenterScreen;
                                objprompt.ShowPrompt("Please select files to convert.", process);
                            }
                        }
                    }
                    if (objprompt == null)
                    {
                        //if dest form is specified
                        //Passed so that name of the PST file that should be created will be changed
                        //This change will count "Tool name_number" ( Tool name is Exporting tool name eg.OSTTOPST )
                        destinationForm = new DestinationForm(m_LogObj, Writer, Reader);
                        // The PST sub-form is captured before the dialog opens, so after
                        // ShowDialog it holds the path and merge choice the user made on that same
                        // form.
                        m_objUIPSTWriter = destinationForm.objDestinationForm_PSTWriter;

                        #region Set Destination Filters
                        // isSingleTon is set false before the form shows; the Office365 branch
                        // later passes destinationForm.isSingleTon on to ExportProgress.
                        destinationForm.isSingleTon = false;
                        if (this.Writer == Writers.PST)
                        {
                            // In SingleTier mode the folder-layout radio buttons appear and merge
                            // starts checked; other modes only reveal the merge box, and the
                            // all-documents box as well for NSF.
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                destinationForm.objDestinationForm_PSTWriter.rbtnfolderhierarchy.Visible = true;
                                destinationForm.objDestinationForm_PSTWriter.rbtnsinglefolder.Visible = true;
                                destinationForm.objDestinationForm_PSTWriter.merge_chckbox.Checked = true;
                            }
                            else
                            {
                                destinationForm.objDestinationForm_PSTWriter.merge_chckbox.Visible = true;
                                if(this.Reader == Readers.NSF)
                                    destinationForm.objDestinationForm_PSTWriter.allDoc_chckbox.Visible = true;
                            }
                            // WFilters and WFilter_Name are handed to the destination form for its
                            // file browsing.
                            destinationForm.filter_name = WFilter_Name;
                            destinationForm.filters = WFilters;
                            destinationForm.btn_ok.Text = "OK";
                            destinationForm.Text = "Browe Destination Path";
                        }
                        else if (this.Writer == Writers.Office365EWSWriter)
                        {
                            destinationForm.filter_name = WFilter_Name;
                            destinationForm.filters = WFilters;
                            // The Office365 writer reuses the same form with a Login button and a
                            // credentials title, plus the all-documents option for NSF.
                            destinationForm.btn_ok.Text = "Login";
                            destinationForm.Text = "User Credentials";
                            if(this.Reader == Readers.NSF)
                                destinationForm.objDestinationForm_Office365WSWriter.chk_AllDoc.Visible = true;
                        }
                        #endregion
                        
                        // Modal: everything below runs only after the destination form has closed.
                        destinationForm.ShowDialog();
                        #region When Different Set of Controls
                        // The PST route needs PASS and a non-empty Destination_Path; anything
                        // else, including a cancelled form, falls to the else branch, which
                        // proceeds only after a Login click with both user name and password
                        // filled in.
                        if (destinationForm != null && destinationForm.PASS && !string.IsNullOrEmpty(m_objUIPSTWriter.Destination_Path))
                        {
                            string destinationPath = m_objUIPSTWriter.Destination_Path;
                            bool isMerge = m_objUIPSTWriter.isMerge;

                            // Reader and Writer travel as a two-element object array in that
                            // order; isMerge and the PST sub-form's isSingleTon carry the user's
                            // choices into the run.
                            process = new ExportProgress(m_list_of_files, m_LogObj, new object[2] { Reader,Writer }, destinationPath, isMerge, m_objUIPSTWriter.isSingleTon);
                            process.lbl_Destination_Path.Text = "Destination Path :";
                            process.lbl_Destination_Status.Text = destinationPath;

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                            {
                                // For SingleTier the progress total is the number of matching mail
                                // files rather than listed paths; one folder holding 40 matches
                                // gives 40, not 1.
                                process.TotalFilesCount = m_email_files.Count;
                            }

                            if (process != null)
                            {
                                // The worker and dialog start only if a file can be created in
                                // DestinationFolderPath; otherwise a privilege message is shown,
                                // but only when that path is non-empty.
                                if (process.FileCreateCheckPermission((process.DestinationFolderPath)))
                                {
                                    // Both handlers are attached before the worker starts:
                                    // process_Shown releases the worker, and process_FormClosed
                                    // resets the loaded lists and temp folders.
                                    process.Shown += new EventHandler(process_Shown);
                                    process.FormClosed += new FormClosedEventHandler(process_FormClosed);
                                    BackgroundWorker bg = new BackgroundWorker();
                                    bg.DoWork += new DoWorkEventHandler(bg_DoWork);
                                    bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                                    // The worker starts first but blocks on evenProcessDialogShown
                                    // until the progress form is shown, so exporting never begins
                                    // before the dialog is on screen.
                                    bg.RunWorkerAsync();
                                    process.StartPosition = FormStartPosition.CenterScreen;
                                    // ShowDialog blocks this click handler until the progress form
                                    // closes; by the time it returns, process_FormClosed has reset
                                    // the lists and set process to null.
                                    process.ShowDialog();
                                }
                                else
                                {
                                    objprompt = new Prompt_Messages(null);
                                    objprompt.StartPosition = FormStartPosition.CenterScreen;
                                    if (process != null)
                                    {
                                        if (!string.IsNullOrEmpty(process.DestinationFolderPath))
                                        {
                                            objprompt.ShowPrompt("Could not access to location due to insufficient privileges.", null);
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(destinationForm.objDestinationForm_Office365WSWriter.txt_userName.Text)&&
                                !string.IsNullOrEmpty(destinationForm.objDestinationForm_Office365WSWriter.txt_password.Text) &&
                                Common.Login_Button_Click)
                            {
                                // credentials has a fixed layout of four entries: user name,
                                // password, then the From and To dates when the date filter is
                                // checked, or two nulls when it is not.
                                ArrayList credentials = new ArrayList();
                                credentials.Add(destinationForm.objDestinationForm_Office365WSWriter.txt_userName.Text);
                                credentials.Add(destinationForm.objDestinationForm_Office365WSWriter.txt_password.Text);
                                // Office 365 EWS Writer Date Filter addition
                                if (destinationForm.objDestinationForm_Office365WSWriter.CB_DateFilter.Checked)
                                { 
                                    credentials.Add(destinationForm.objDestinationForm_Office365WSWriter.dateTimePicker_From.Value);
                                    credentials.Add(destinationForm.objDestinationForm_Office365WSWriter.dateTimePicker_To.Value);
                                }
                                else
                                {
                                    credentials.Add(null);
                                    credentials.Add(null);
                                }
                                // This overload receives the credentials list and the whole
                                // destination form instead of a destination path and merge flag.
                                process = new ExportProgress(m_list_of_files, m_LogObj, new object[2] { Reader,Writer }, credentials, destinationForm, destinationForm.isSingleTon);
                                process.lbl_Destination_Path.Text = "Destination User :";
                                process.lbl_Destination_Status.Text = destinationForm.objDestinationForm_Office365WSWriter.txt_userName.Text;

                                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                                {
                                    process.TotalFilesCount = m_email_files.Count;
                                }

                                if (process != null)
                                {
                                    // Same start-up order as the PST branch, worker first and then
                                    // the modal dialog, but without the destination permission
                                    // check.
                                    process.Shown += new EventHandler(process_Shown);
                                    process.FormClosed += new FormClosedEventHandler(process_FormClosed);
                                    BackgroundWorker bg = new BackgroundWorker();
                                    bg.DoWork += new DoWorkEventHandler(bg_DoWork);
                                    bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RunWorkerCompleted);
                                    bg.RunWorkerAsync();
                                    process.StartPosition = FormStartPosition.CenterScreen;
                                    process.ShowDialog();
                                }

                            }
                        }

                        #endregion

                    }
                }
                else
                {
                    // Reached whenever m_list_of_files is null or empty.
                    objprompt = new Prompt_Messages(null);
                    objprompt.StartPosition = FormStartPosition.CenterScreen;
                    objprompt.ShowPrompt("Please select files to convert.", process);
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Convert_Box_Click", ex);
            }
            objprompt = null;
        }

        /// <summary>
        /// This event occurs when process dialog gets show up that is Export progress dialog. 
        /// </summary>
        private void process_Shown(Object sender, EventArgs e)
        {
            // Releases bg_DoWork; the event is manual-reset, so it stays set until the worker
            // resets it after exporting.
            evenProcessDialogShown.Set();
        }

        /// <summary>
        /// This event occurs when Export porgress dialog get closed so need to Reinitialize main screen.
        /// </summary>
        private void process_FormClosed(Object sender, FormClosedEventArgs e)
        {
            try
            {
                if (process != null)
                {
                    //2030 enhancement - temp mod remove
                    clear_TempDirectory(process.TemporaryLocation);
                    // The list is emptied once its folders have been deleted, so a later clean-up
                    // does not try the same folders again.
                    process.TemporaryLocation.Clear();
                }
                

                #region Clear global variables
                // Grid, both path lists, count label and pool folders are all reset so the next
                // load starts empty; bg_RunWorkerCompleted repeats most of these steps when the
                // worker ends.
                if(m_update_prompt!=null)
                m_update_prompt.ClearGrid();
                destinationForm = null;
                if (m_list_of_files != null)
                    m_list_of_files.Clear();
                if (m_email_files != null)
                    m_email_files.Clear();
                count_status_label.Text = "";
                if (process != null)
                {
                    if (process.m_poolFolders != null)
                        process.m_poolFolders.Clear();
                }
                #endregion
                
                // Dropping the reference lets the next Convert click build a fresh ExportProgress;
                // the next run's temp folders are tracked on that new object.
                process = null;
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "process_FormClosed", ex);
            }
        }

        //2030 enhancement - temp mod remove
        /// <summary>
        /// to clear temp directory
        /// </summary>
        /// <param name="p_list_temp_dir"></param>
        private void clear_TempDirectory(List<string> p_list_temp_dir)
        {
            try
            {
                if (p_list_temp_dir != null)
                {
                    // Each listed folder that still exists is deleted with all its contents; an
                    // exception on one folder ends the loop, leaving the remaining folders in
                    // place, and is logged.
                    foreach (string temp_dir in p_list_temp_dir)
                    {
                        if (System.IO.Directory.Exists(temp_dir))
                        {
                            System.IO.Directory.Delete(temp_dir, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "clear_TempDirectory", ex);
            }
        }
        /// <summary>
        /// This event occurs when Background worker get done with its process.
        /// The operation that needs to carried out after the process completed is given here.
        /// </summary>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region Clear global variables
                // Runs after the worker ends and repeats the reset done in process_FormClosed;
                // which of the two happens first depends on when the progress form is closed.
                destinationForm = null;
                m_email_files.Clear();
                m_list_of_files.Clear();
                count_status_label.Text = "";
                if (process != null)
                {
                    if (process.m_poolFolders != null)
                        process.m_poolFolders.Clear();
                }
                #endregion

                // The worker was started from the UI thread, so this handler normally runs there
                // and takes the direct branch; Invoke covers a call from any other thread.
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate()
                    {
                        if (m_update_prompt != null)
                            m_update_prompt.ClearGrid();
                    };
                    this.Invoke(method);
                }
                else
                {
                    if (m_update_prompt != null)
                        m_update_prompt.ClearGrid();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "bg_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// This is evant is dispatched when background worker got executing process assigned to it.    
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a thread-pool thread; process must still be set when the wait ends,
                // since StartExporting is called on it directly.
                evenProcessDialogShown.WaitOne();//Waits for the Export progress dialog to get show up then only the process gets started.
                process.StartExporting();
                // Resetting makes the next conversion's worker wait for its own dialog instead of
                // passing straight through an event left set.
                evenProcessDialogShown.Reset();//closes the event
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "bg_DoWork", ex);
                // The event is reset on failure too, so a failed export does not let the next
                // worker start before its dialog appears.
                evenProcessDialogShown.Reset();
                try
                {
                    #region Clear global variables
                    // The failure path clears the same lists and label as the normal completion,
                    // so the screen returns to an empty state.
                    destinationForm = null;
                    if (m_email_files != null)
                        m_email_files.Clear();
                    if (m_list_of_files != null)
                        m_list_of_files.Clear();
                    count_status_label.Text = "";
                    #endregion

                    if (this.InvokeRequired)
                    {
                        MethodInvoker method = delegate()
                        {
                            if (m_update_prompt != null)
                                m_update_prompt.ClearGrid();
                        };
                        this.Invoke(method);
                    }
                    else
                    {
                        if (m_update_prompt != null)
                            m_update_prompt.ClearGrid();
                    }
                }
                catch (Exception e1)
                {
                }
            }
        }

        /// <summary>
        /// This method is invoked when the tool's website link gets clicked.
        /// </summary>
        private void Website_link_box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each link handler builds a Process that runs iexplore with the configured
                // address as its argument and starts it only when that address is non-empty; a
                // start failure is logged.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.CyvaVexWebsite;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.CyvaVexWebsite))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Website_link_box_Click", ex);
            }

        }
        /// <summary>
        /// This method is invoked when the tool's facebook link gets clicked.
        /// </summary>
        private void Facebook_box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same launch pattern, using ProductFacebookLink read in ReadConfigFile.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.ProductFacebookLink;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.ProductFacebookLink))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Facebook_box_Click", ex);
            }
        }
        /// <summary>
        /// This method is invoked when the tool's twitter box gets clicked.
        /// </summary>
        private void Twitter_Box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same launch pattern, using ProductTwitterLink.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.ProductTwitterLink;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.ProductTwitterLink))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Twitter_Box_Click", ex);
            }
        }
        /// <summary>
        /// This method is invoked when the tool's google plus link gets clicked.
        /// </summary>
        private void Google_plus_box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same launch pattern, using ProductGoogleplusLink.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.ProductGoogleplusLink;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.ProductGoogleplusLink))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Google_plus_box_Click", ex);
            }
        }

        /// <summary>
        /// This method is invoked when the tool's youtube link gets clicked.
        /// </summary>
        private void Youtube_box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same launch pattern, using ProductYoutubeLink.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.ProductYoutubeLink;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.ProductYoutubeLink))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Youtube_box_Click", ex);
            }
        }

        /// <summary>
        /// This method is invoked when the tool's contact support link gets clicked.
        /// </summary>
        private void Contact_Support_Box_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same launch pattern, using ContactSupportWebsite.
                Process proc_openBrowser = new Process();
                proc_openBrowser.StartInfo.FileName = "iexplore";
                proc_openBrowser.StartInfo.Arguments = ApplicationSettingInfo.ContactSupportWebsite;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.ContactSupportWebsite))
                {
                    proc_openBrowser.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Contact_Support_Box_Click", ex);
            }
        }

        /// <summary>
        /// This method is invoked when the exit tool is clicked from the file menu.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the parent raises FormClosing, so Exit goes through the same confirmation
            // and process kill as the window's close button.
            ParentForm.Close();
        }

        /// <summary>
        /// This event is invoked whenever add folder option is selected from file menu
        /// </summary>
        private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The dialog only picks an existing folder; creating a new one is not offered.
            fbd.ShowNewFolderButton = false;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // The folder path is wrapped in a one-element array; ProcessUpdate later
                // recognises it as a directory by its attributes.
                string[] filenames = new string[1];
                filenames[0] = fbd.SelectedPath;
                LoadingFilesDetails(filenames);
            }
        }
        #region Drag And Drop Feature
        /// <summary>
        /// This method is used when the drag and drop event occurs. 
        /// it process with the files for valid extension and before that it shows the prompt for loading files if user has selected heavy bunch of 
        /// files - later if found irresspective of files count.
        /// sender is p arent Main_form and event is Drag and Drop.
        /// </summary>
        private void Main_UI_DragDrop(object sender, DragEventArgs e)
        {
            

            #region Check if cursor on Drag_Drop Panel otherwise return
            try
            {
                // e.X and e.Y are screen coordinates, so the point is converted to this control's
                // client space before the hit test.
                Int32 pX = this.PointToClient(new Point(e.X, e.Y)).X;
                Int32 pY = this.PointToClient(new Point(e.X, e.Y)).Y;
                // The bounds include the edges: with the designer's location (23, 226) and size
                // 754 by 192, a point is accepted from 23 to 777 across and 226 to 418 down; a
                // drop outside does nothing.
                if (!(pX < Drag_and_Drop_files_box.Location.X || pX > (Drag_and_Drop_files_box.Location.X + Drag_and_Drop_files_box.Width) ||
                    pY < Drag_and_Drop_files_box.Location.Y || pY > (Drag_and_Drop_files_box.Location.Y + Drag_and_Drop_files_box.Height)))
                {
                    // The dropped paths are read while the drop is being handled: the drop data is
                    // not for use after the handler returns. A failure here leaves the UI as it is.
                    files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Select, dropdown, Convert, the menu and further drops are disabled until
                    // ProcessUpdate finishes and re-enables them.
                    EnableOrDisableUI(false);
                    //thread for doing processing of fetching files
                    Thread thread_process = new Thread(delegate()
                    {

                        // Passing null makes LoadingFilesDetails block on waitForFiles until the
                        // second thread signals that files is ready.
                        LoadingFilesDetails(null);

                    });//outer
                    thread_process.Start();

                    

                    //new thread for showing loading of files details
                    
                    Thread thread_loadfilesdetails = new Thread(delegate()
                   {
                       // The two threads may start in either order: the manual-reset event stays
                       // set until the waiting thread resets it, so the signal is not lost if it
                       // comes first.
                       Start_Processing_Files(e);
                   });

                    thread_loadfilesdetails.Start();

                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Main_UI_DragDrop",ex);
            }
            finally
            {
                // Effect is set to None whether the drop was taken or not.
                e.Effect = DragDropEffects.None;
            }
            #endregion
        }


        /// <summary>
        /// This method is used to assign to global variable and invoke method for loading icon according to the indicator given.
        /// </summary>
        
        private void Start_Processing_Files(DragEventArgs e)
        {
            try
            {
                // This always runs on its own thread, so the loading text goes to the label
                // through Invoke before the waiting loader is released.
                if (this.InvokeRequired)
                {
                    MethodInvoker mi = delegate()
                   {
                       count_status_label.Text = "Loading, Please Wait ...";
                   };
                    this.Invoke(mi);
                }



                
               

                    // The field was assigned in the drop handler, before the event is set, so the
                    // waiting thread in LoadingFilesDetails sees the dropped paths once it wakes.
                    waitForFiles.Set();
                
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "Start_Processing_Files", ex);
            }
        }

        /// <summary>
        /// This method used to close down the UI for the time yielding the process to be perform to allow the tool to process in one steps.
        /// </summary>
        /// <param name="p_value"> True gives indictaor to Enable and False gives indictoor to Disable.</param>
        internal void EnableOrDisableUI(bool p_value)
        {
            try
            {
                // Called from the UI thread when a drop starts and from the ProcessUpdate worker
                // when it ends, so both branches set the same six properties.
                if (this.InvokeRequired)
                {
                    MethodInvoker mi = delegate()
                    {
                        Select_Files_box.Enabled = p_value;
                        Select_Files_Dropdown_box.Enabled = p_value;
                        Select_Files_Dropdown_box_Clicked_panel.Enabled = p_value;
                        Convert_Box.Enabled = p_value;
                        menuStrip1.Enabled = p_value;
                        // AllowDrop is switched too, so a second drop cannot begin while one is
                        // still loading.
                        this.AllowDrop = p_value;
                    };
                    this.Invoke(mi);
                }
                else
                {
                    Select_Files_box.Enabled = p_value;
                    Select_Files_Dropdown_box.Enabled = p_value;
                    Select_Files_Dropdown_box_Clicked_panel.Enabled = p_value;
                    Convert_Box.Enabled = p_value;
                    menuStrip1.Enabled = p_value;
                    this.AllowDrop = p_value;
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "EnableOrDisableUI", ex);
            }
        }    

        /// <summary>
        /// This method is used to give out the drag drop effect prior to the drag and drop event to occur.
        /// </summary>
        private void Main_UI_DragEnter(object sender, DragEventArgs e)
        {
           
            {
                // Every drag is accepted as Move whatever it carries; the payload and drop
                // position are only checked in Main_UI_DragDrop.
                e.Effect = DragDropEffects.Move;
            }
            
        }

        /// <summary>
        /// This method is used to eventually do the processing based on files and appropriate files, it loads the processes dialog which is a update_prompt class
        /// According to taken files , it fetches the file details and load on dialog table.
        /// </summary>
        private void LoadingFilesDetails(string[] p_files)
        {
            try
            {
                m_update_prompt.Visible = false;
                
                // A non-empty array comes from a dialog and replaces files directly; null or an
                // empty array is treated as a drop, and the call waits on waitForFiles until
                // Start_Processing_Files signals that files has been set.
                if (p_files != null)
                {
                    if (p_files.Length != 0)
                    {
                        if (m_list_of_files == null)
                            m_list_of_files = new List<string>();
                        files = p_files;
                    }
                    else
                    {
                        waitForFiles.WaitOne();
                        // Reset right after waking, so the next drop waits again.
                        waitForFiles.Reset();
                    }
                }
                else
                {
                    waitForFiles.WaitOne();
                    waitForFiles.Reset();
                }
                // The modal prompt is opened from another thread because LoadProcessingImage
                // blocks its caller until the prompt closes; the prompt's Shown event then starts
                // ProcessUpdate.
                Thread thread_processDiag = new Thread(delegate()
                {
                    LoadProcessingImage();
                });
                thread_processDiag.Start();

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "LoadingFilesDetails", ex);
            }
        }
        /// <summary>
        /// This method is show the count for the total number of files for which the details are fetched . 
        /// It notify the counts and number of files name on the tooltips that gets loaded on the label of processes
        /// </summary>
        public void ShowTotalCount()
        {
            string count = string.Empty;
            try
            {
                // SingleTier counts matching mail files in m_email_files; every other mode counts
                // the entries of m_list_of_files.
                if (!(ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier))
                {
                    count = m_list_of_files.Count.ToString();
                }
                else
                    count = m_email_files.Count.ToString();
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate
                    {
                        // The label shows 0 whenever m_list_of_files is empty, whichever list
                        // supplied the count.
                        if (m_list_of_files != null && m_list_of_files.Count > 0)
                        {
                            // Counts longer than seven digits are cut to their first five plus
                            // "...": 12345678 shows as "Total File(s) : 12345...".
                            if (count.Length > 7)
                            {
                                string loadStr = count.Substring(0, 5);
                                loadStr += "...";
                                count_status_label.Text = "Total File(s) : " + loadStr;
                            }
                            else
                                count_status_label.Text = "Total File(s) : " + count;
                        }
                        else
                            count_status_label.Text = "Total File(s) : 0";
                        // The old tooltip is disposed and replaced on each refresh, so only one
                        // balloon tip stays attached to the label.
                        if (m_tltip != null)
                        {
                            m_tltip.Dispose();
                            m_tltip = new ToolTip();
                        }
                        m_tltip.ToolTipIcon = ToolTipIcon.None;
                        m_tltip.IsBalloon = true;
                        m_tltip.ShowAlways = true;
                        try
                        {
                            // The tooltip carries the full count with thousands separators, e.g.
                            // 12345678 as "12,345,678"; if parsing fails, the raw string is shown.
                            m_tltip.SetToolTip(this.count_status_label, "Total File(s) : " + string.Format("{0:#,##0}", long.Parse(count)));
                        }
                        catch (Exception ex)
                        {
                            m_tltip.SetToolTip(this.count_status_label, "Total File(s) : " + count);
                        }
                    };
                    this.Invoke(method);
                }
                else
                {
                    // On the UI thread only the plain count is written, without truncation or
                    // tooltip.
                    if (m_list_of_files != null && m_list_of_files.Count > 0)
                        count_status_label.Text = "Total File(s) : " + count;
                    else
                        count_status_label.Text = "Total File(s) : 0";
                }
                
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "ShowTotalCount", ex);
            }
        }

        /// <summary>
        /// Event to handle shown event of Update form
        /// </summary>
        private void m_update_prompt_Shown(object sender, EventArgs e)
        {
            // ProcessUpdate runs off the UI thread so the modal prompt stays responsive while
            // paths are scanned; it reads files, which must already be set when the prompt is
            // shown.
            Thread thread_proc = new Thread(new ThreadStart(ProcessUpdate));
            thread_proc.Start();
        }

        /// <summary>
        /// This method does all proceessing event of wide dynamic range of files selected via drag and drop either directly as it is or includes parent folder inside it.
        /// It read all files and processes all files that matches with the valid extensions, later it shows on the processes dialog for count total files and names.
        /// </summary>
        private void ProcessUpdate()
        {
            bool cancel = false;
            try
            {                
                // files holds the latest batch from a dialog or drop; a path that no longer exists
                // makes GetAttributes throw, which ends the loop and skips the count, but the
                // prompt is still closed and the UI re-enabled.
                foreach (string file in files)
                {
                    FileAttributes attr = System.IO.File.GetAttributes(file);
                    if (!(ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier))
                    {
                        //If Folder Path Recursively go to all inner files and folder & process at least as far as of tool's interest

                        if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // The directory itself is not listed; SearchFiles adds each matching
                            // file found at any depth beneath it.
                            SearchFiles(file,true);
                        }
                        else
                        {
                            // Duplicates are skipped by exact string match, and a file joins the
                            // list only if the grid accepted it.
                            if (!m_list_of_files.Contains(file))
                            {
                                if (CheckForFileExtensionAccordingtoReader(Reader, file))
                                {
                                    if(m_update_prompt.ShowDataonGrid(file))
                                    m_list_of_files.Add(file);
                                }
                            }
                        }
                    }//end if
                    else
                    {
                        if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            // SingleTier folder mode: the wait bar covers the recursive count,
                            // after which the folder path itself, not its files, is added to
                            // m_list_of_files.
                            m_update_prompt.ShowWaitProgressBar(true);
                            TotalFilesCount(file);//for Email/Folder
                            if (!m_list_of_files.Contains(file))
                            {
                                if (m_update_prompt.ShowDataonGrid(file))
                                {
                                    m_list_of_files.Add(file);
                                    m_update_prompt.ShowWaitProgressBar(false);
                                }
                            }
                        }
                        else
                        {
                            if (!m_list_of_files.Contains(file))
                            {
                                if (CheckForFileExtensionAccordingtoReader(Reader, file))
                                {
                                    if (m_update_prompt.ShowDataonGrid(file))
                                    {
                                        // A single file goes into both lists, so dropping folder A
                                        // with two matches plus file z gives three mail files and
                                        // two listed paths, A and z.
                                        m_email_files.Add(file);//for Email/Folder 
                                        m_list_of_files.Add(file);//Just to maintain the fields
                                    }
                                }
                            }
                        }//end else
                    }//end else
                }//end of for each
                // A true result from ProcessCompleted keeps the finally block from closing the
                // prompt.
                cancel=m_update_prompt.ProcessCompleted();
                ShowTotalCount();
             
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "ProcessUpdate", ex);
            }
            finally
            {
                try
                {
                    if (!cancel)
                    {
                        if (this.InvokeRequired)
                        {
                            MethodInvoker method = delegate()
                            {
                               
                                    // Close is marshalled to the UI thread that owns the prompt.
                                    m_update_prompt.Close();
                                

                            };
                            this.Invoke(method);
                        }
                        else
                            m_update_prompt.Close();
                    }
                }
                catch (Exception ex)
                {
                    m_LogObj.LogError("Main_UI", "ProcessUpdate", ex);
                }
            }
            // Reached after every outcome, because the finally block catches its own exceptions.
            EnableOrDisableUI(true);
        }
        #endregion

        #region Prerequisite Methods
        /// <summary>
        /// This method checks files extension against  the reader
        /// </summary>
        /// <param name="Reader">reader to check against</param>
        /// <param name="p_file">file to check against</param>
        /// <returns>returns bool value ; true -> contains else false</returns>
        private bool CheckForFileExtensionAccordingtoReader(RalteVik.Models.Readers Reader, string p_file)
        {
            bool ret_value = false;
            string tmpStr = string.Empty;
            try
            {
                // A null or empty path is rejected before any extension lookup.
                if (string.IsNullOrEmpty(p_file))
                    return false;
                if (ApplicationSettingInfo.ScanExtensionList != null)
                {
                    // Path.GetExtension keeps the dot, so "Mail.EML" gives ".EML", lower-cased to
                    // ".eml" for the lookup; a name without extension gives "", which matches only
                    // when the list holds an empty entry.
                    tmpStr = System.IO.Path.GetExtension(p_file);
                    if (ApplicationSettingInfo.ScanExtensionList.Contains(tmpStr.ToLower()))
                    {
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "CheckForFileExtensionAccordingtoReader", ex);
            }
            return ret_value;
        }

        /// <summary>
        /// This method is used to Load external Form that is An Dialogue that shows for processing files received from drag and drop to give the status bar of processing
        /// in run time to the user to give timeout at the time files are big chunck to process.
        /// </summary>
        private void LoadProcessingImage()
        {
            try
            {
                // Invoke is used because the prompt belongs to the UI thread; it waits for the
                // delegate, so the calling thread stays blocked until the dialog closes.
                if (this.InvokeRequired)
                {
                    MethodInvoker method = delegate()
                       {
                           if (m_update_prompt != null)
                            m_update_prompt.ShowDialog(this); 
                       };
                    this.Invoke(method);
                }
                else
                {
                    m_update_prompt.ShowDialog(this); 
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "LoadProcessingImage", ex);
                try
                {
                    // The exception message text decides this case: a prompt already shown modally
                    // is closed and shown again.
                    if (ex.Message.Contains("Form that is already displayed modally cannot be displayed as a modal dialog box. Close the form before calling showDialog"))
                    {
                        m_update_prompt.Close();
                        m_update_prompt.ShowDialog(this);
                    }
                }
                catch (Exception e1)
                {
                    m_LogObj.LogError("Main_UI", "LoadProcessingImage",ex);
                }
            }
        }

        /// <summary>
        /// This used to go specific to the folder and fetch the interested files that match with extension specific to selected files and than processes the more interested files
        /// that are valid.
        /// Even in the folder and inner folder both.
        /// </summary>
        /// <param name="p_path"> Path of directory whose data can be retrieved.</param>
        /// <param name="show_files"> indicator to show files content true else do not show anything</param>
        /// <returns>True if path is found and process files else no files and return true.</returns>
        private bool SearchFiles(string p_path, bool show_files)
        {
            try
            {
                // Files at this level are handled before any subfolder, so the walk adds entries
                // depth-first in directory order.
                string[] file_path = System.IO.Directory.GetFiles(p_path);
                foreach (string file in file_path)
                {
                    if (!m_list_of_files.Contains(file))
                    {
                        if (CheckForFileExtensionAccordingtoReader(Reader, file))
                        {
                            // Here the grid is updated through Invoke, and the file is added to
                            // the list whatever ShowDataonGrid returns.
                            if (this.InvokeRequired)
                            {
                                MethodInvoker method = delegate
                                {
                                    if (show_files)
                                        m_update_prompt.ShowDataonGrid(file);
                                };
                                this.Invoke(method);
                            }
                            else
                            {
                                if (show_files)
                                    m_update_prompt.ShowDataonGrid(file);
                            }
                            m_list_of_files.Add(file);
                        }
                    }

                }

                string[] dir_path = Directory.GetDirectories(p_path);
                foreach (string dir in dir_path)
                {
                    // A subfolder that cannot be read is logged inside its own call, so its
                    // sibling folders are still searched.
                    SearchFiles(dir, show_files);
                }
            }
            catch (Exception ex)
            {
                // An error ends the walk of this folder only; the method returns true in every
                // case.
                m_LogObj.LogError("Main_UI", "LoadingFilesDetails", ex);
            }

            return true;
        }

        /// <summary>
        /// This method is used to Calculate recursively total number of files 
        /// </summary>
        /// <param name="p_path"></param>
        /// <returns></returns>
        private bool TotalFilesCount(string p_path)
        {
            try
            {
                // A folder already in m_list_of_files is skipped, so dropping the same folder
                // twice does not count its files again.
                if (System.IO.Directory.Exists(p_path))
                {
                    if (m_list_of_files.Contains(p_path))
                        return false;
                }
                string[] file_path = System.IO.Directory.GetFiles(p_path);
                foreach (string file in file_path)
                {
                    if (CheckForFileExtensionAccordingtoReader(Reader, file))
                    {
                        // Only files passing the extension check are counted, at every depth below
                        // the folder.
                        m_email_files.Add(file);//only for Email/Outlook
                    }
                }

                string[] dir_path = Directory.GetDirectories(p_path);
                foreach (string dir in dir_path)
                {
                    TotalFilesCount(dir);
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "TotalFilesCount", ex);
                // Errors and success both return true; only an already listed folder returns
                // false.
                return true;
            }
            return true;
        }

        /// <summary>
        /// This method is used to Check supported file is already exist in Iterator file if yes then return true others false.
        /// </summary>
        /// <returns>bool -> true indicates file is already exist otherwise false file not exist</returns>
        private bool CheckForExisting(string file)
        {
            bool retvalue = false;

            try
            {
                #region Find corresponding datastore according to file obtain from drag and drop
                // Only m_email_files is consulted, so paths held only in m_list_of_files are
                // reported as not existing.
                if (m_email_files.Contains(file))
                {
                    retvalue = true;
                }
                else
                    retvalue = false;
                #endregion
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "CheckForExsistance", ex);
            }

            return retvalue;
        }



        #endregion

        #region	[		LogMachineDetails				]
        /// <summary>
        /// This method used to call logging of machine details.
        /// </summary>
        private void LogMachineDetails()
        {
            try
            {
                m_LogObj.LogMachineDetails();
                m_LogObj.LogProductDetails("************************Product Details**************************");
                // Writes Company, Product and Version between two star lines, using whatever
                // ApplicationSettingInfo holds at call time.
                m_LogObj.LogProductDetails(ApplicationSettingInfo.Company + " " + ApplicationSettingInfo.Product + " " + ApplicationSettingInfo.Version);
                m_LogObj.LogProductDetails("****************************************************************");
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "LogMachineDetails", ex);
            }
        }
        #endregion

        #region[  Menu Methods For Tool]

        /// <summary>
        /// This event gets fired whenever about us option gets selected from help menu. 
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modally with this control as owner; the reference is dropped once it
                // closes.
                About_us objabtus = new About_us(m_LogObj);
                objabtus.ShowDialog(this);
                objabtus = null;

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "aboutToolStripMenuItem_Click", ex);
            }

        }

        #endregion

        #region Form Closing event to handle
        /// <summary>
        /// This method is used to handle the closing formal event for parent form.
        /// </summary>
        private void p_parentform_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Confirm_prompt confirm_prompt_obj = new Confirm_prompt();
                confirm_prompt_obj.ShowPrompt("Do you want to close the application ?", null);
                // Only No or Cancel keep the window open by setting e.Cancel; any other result,
                // such as Yes, goes on to the process kill.
                if (confirm_prompt_obj.DialogResult == DialogResult.No || confirm_prompt_obj.DialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // Kill ends the process at once, so the window's normal close sequence and any
                // later FormClosed handlers do not run.
                KillProcess();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "p_parentform_FormClosing", ex);
            }
        }
        /// <summary>
        /// This method is used to kill process when form get closed to remove all previously loaded static copies of DLLs in memory.
        /// </summary>
        private void KillProcess()
        {
            try
            {

                // GetCurrentProcess refers to this running application itself.
                Process openedProcess = Process.GetCurrentProcess();
                if (openedProcess != null)
                    openedProcess.Kill();
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "KillProcess", ex);
            }
        }
        #endregion


        /// <summary>
        /// event to go to product website by clicking buy now button - 12 Enhancement
        /// </summary>
        private void buymenuitem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same launch pattern as the link handlers, using BuyWebsite; SettingThemes shows
                // this item only in the demo build.
                Process b = new Process();
                b.StartInfo.FileName = "iexplore";
                b.StartInfo.Arguments = ApplicationSettingInfo.BuyWebsite;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.BuyWebsite))
                {
                    b.Start();
                }
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "buymenuitem_Click", ex);
            }
        }

        /// <summary>
        /// event to show the help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same launch pattern, using HelpContent as the address.
                Process b = new Process();
                b.StartInfo.FileName = "iexplore";
                b.StartInfo.Arguments = ApplicationSettingInfo.HelpContent;
                if (!string.IsNullOrEmpty(ApplicationSettingInfo.HelpContent))
                {
                    b.Start();
                }

            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "helpContentToolStripMenuItem_Click", ex);
            }
        }

        /// <summary>
        /// This method is used when the menustrip is clicked.
        /// </summary>
        private void menuStrip1_Click(object sender, EventArgs e)
        {
            // Clicking the menu bar hides an open dropdown, the same reset MainPanel_MouseClick
            // and Convert_Box_Click perform.
            if (this.Select_Files_Dropdown_box_Clicked_panel.Visible == true)
            {
                this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
            }
        }

        /// <summary>
        /// This method is used to check prerequisite - Used for NSF - Lotus notes apis 
        /// </summary>
        /// <returns></returns>
        private bool checkPrerequisite(bool CheckOnce)
        {
            try
            {
                // Common code for App.Config changes - Control Panel Issue
                Requisite objrequisite = new Requisite();
                // Both flags are set before SysUtil.CheckPrerequisite reads this object.
                objrequisite.LotusNotes = true; //Check with Lotus Notes Detection
                objrequisite.NLSXBE = true;     //Extract redist

                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);
                bool bKickstart = false;
                string executingPath = Assembly.GetExecutingAssembly().Location;
                string executingdll_Path = Path.GetDirectoryName(executingPath);
                //Controller - Kickstart at runtime
                string controllerPath = executingdll_Path.TrimEnd('\\') + "\\Controller.exe";
                // KICKSTARTRESULT is cleared before the controller runs, so a PASS left from an
                // earlier run cannot be mistaken for this run's result.
                Settings.AddKeyValueinAppSetting("KICKSTARTRESULT", "");
                Process proc_openController = new Process();
                proc_openController.StartInfo.FileName = controllerPath;
                // Controller.exe is started from the folder of this assembly with the argument
                // "1", and the call blocks until it exits.
                proc_openController.StartInfo.Arguments = "1";
                proc_openController.Start();
                proc_openController.WaitForExit();
                // Only the exact text PASS, after trimming spaces, counts as success; an empty or
                // other value shows the failure prompt and returns false.
                string strControllerResult = Settings.GetSettingValue("KICKSTARTRESULT").Trim(' ');
                if (strControllerResult == "PASS")
                    bKickstart = true;
                if (!bKickstart)
                {
                    //Prompt user about pre-requisite check
                    Prompt_Messages objprompt = new Prompt_Messages(null);
                    objprompt.ShowPrompt("Lotus Notes APIs not able to register.", null);
                    objprompt = null;
                    return false;
                }
                // Reached only after a successful kickstart; an exception here or earlier is
                // logged and returns false.
                SysUtil.CheckPrerequisite(objrequisite, true);
            }
            catch (Exception ex)
            {
                m_LogObj.LogError("Main_UI", "checkPrerequisite", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This event get fired whenever Check Prerequisite get clicked from the help menu
        /// </summary>
        private void checkPrerequisiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Common code for App.Config changes - Control Panel Issue
            Requisite objrequisite = new Requisite();
            objrequisite.LotusNotes = true; //Check with Lotus Notes Detection
            objrequisite.NLSXBE = true;     //Extract redist

            Prerequesite prerequesite = new Prerequesite(objrequisite);
            // The check runs on the same Requisite object the Prerequesite dialog was given,
            // before that dialog is shown.
            SysUtil.CheckPrerequisite(objrequisite, true);
            prerequesite.ShowDialog();
        }



        /// <summary>
        /// Clicking empty space on the main panel closes the dropdown if it is open.
        /// </summary>
        private void MainPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Select_Files_Dropdown_box_Clicked_panel.Visible == true)
            {
                this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
                this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
            }
            
        }
        #endregion



        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the designer container also releases imageList1, which was created inside
            // it, before the base control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_UI));
            this.MainPanel = new System.Windows.Forms.Panel();
            this.count_status_label = new System.Windows.Forms.Label();
            this.Select_Files_Dropdown_box_Clicked_panel_folder = new System.Windows.Forms.PictureBox();
            this.Select_Files_Dropdown_box_Clicked_panel_files = new System.Windows.Forms.PictureBox();
            this.Youtube_box = new System.Windows.Forms.PictureBox();
            this.Google_plus_box = new System.Windows.Forms.PictureBox();
            this.Twitter_Box = new System.Windows.Forms.PictureBox();
            this.Facebook_box = new System.Windows.Forms.PictureBox();
            this.Website_link_box = new System.Windows.Forms.PictureBox();
            this.Convert_Box = new System.Windows.Forms.PictureBox();
            this.Select_Files_Dropdown_box = new System.Windows.Forms.PictureBox();
            this.Select_Files_box = new System.Windows.Forms.PictureBox();
            this.Contact_Support_Box = new System.Windows.Forms.PictureBox();
            this.Select_Files_Dropdown_box_Clicked_panel = new System.Windows.Forms.PictureBox();
            this.Drag_and_Drop_files_box = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buymenuitem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkPrerequisiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel_folder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel_files)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Youtube_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Google_plus_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Twitter_Box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Facebook_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Website_link_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Convert_Box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Contact_Support_Box)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Drag_and_Drop_files_box)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.count_status_label);
            this.MainPanel.Controls.Add(this.Select_Files_Dropdown_box_Clicked_panel_folder);
            this.MainPanel.Controls.Add(this.Select_Files_Dropdown_box_Clicked_panel_files);
            this.MainPanel.Controls.Add(this.Youtube_box);
            this.MainPanel.Controls.Add(this.Google_plus_box);
            this.MainPanel.Controls.Add(this.Twitter_Box);
            this.MainPanel.Controls.Add(this.Facebook_box);
            this.MainPanel.Controls.Add(this.Website_link_box);
            this.MainPanel.Controls.Add(this.Convert_Box);
            this.MainPanel.Controls.Add(this.Select_Files_Dropdown_box);
            this.MainPanel.Controls.Add(this.Select_Files_box);
            this.MainPanel.Controls.Add(this.Contact_Support_Box);
            this.MainPanel.Controls.Add(this.Select_Files_Dropdown_box_Clicked_panel);
            this.MainPanel.Controls.Add(this.Drag_and_Drop_files_box);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 24);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(800, 601);
            this.MainPanel.TabIndex = 18;
            this.MainPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MainPanel_MouseClick);
            // 
            // count_status_label
            // 
            this.count_status_label.AutoSize = true;
            this.count_status_label.BackColor = System.Drawing.Color.Transparent;
            this.count_status_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.count_status_label.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.count_status_label.Location = new System.Drawing.Point(634, 431);
            this.count_status_label.Name = "count_status_label";
            this.count_status_label.Size = new System.Drawing.Size(0, 13);
            this.count_status_label.TabIndex = 13;
            // 
            // Select_Files_Dropdown_box_Clicked_panel_folder
            // 
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.ErrorImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.InitialImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Location = new System.Drawing.Point(273, 409);
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Margin = new System.Windows.Forms.Padding(0);
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Name = "Select_Files_Dropdown_box_Clicked_panel_folder";
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Size = new System.Drawing.Size(254, 46);
            this.Select_Files_Dropdown_box_Clicked_panel_folder.TabIndex = 12;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.TabStop = false;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_folder.Click += new System.EventHandler(this.Select_Files_Dropdown_box_Clicked_panel_folder_Click);
            // 
            // Select_Files_Dropdown_box_Clicked_panel_files
            // 
            this.Select_Files_Dropdown_box_Clicked_panel_files.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Select_Files_Dropdown_box_Clicked_panel_files.ErrorImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel_files.InitialImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel_files.Location = new System.Drawing.Point(274, 361);
            this.Select_Files_Dropdown_box_Clicked_panel_files.Margin = new System.Windows.Forms.Padding(0);
            this.Select_Files_Dropdown_box_Clicked_panel_files.Name = "Select_Files_Dropdown_box_Clicked_panel_files";
            this.Select_Files_Dropdown_box_Clicked_panel_files.Size = new System.Drawing.Size(253, 46);
            this.Select_Files_Dropdown_box_Clicked_panel_files.TabIndex = 11;
            this.Select_Files_Dropdown_box_Clicked_panel_files.TabStop = false;
            this.Select_Files_Dropdown_box_Clicked_panel_files.Visible = false;
            this.Select_Files_Dropdown_box_Clicked_panel_files.Click += new System.EventHandler(this.Select_Files_Dropdown_box_Clicked_panel_files_Click);
            // 
            // Youtube_box
            // 
            this.Youtube_box.BackColor = System.Drawing.Color.Transparent;
            this.Youtube_box.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Youtube_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Youtube_box.ErrorImage = null;
            this.Youtube_box.InitialImage = null;
            this.Youtube_box.Location = new System.Drawing.Point(758, 557);
            this.Youtube_box.Margin = new System.Windows.Forms.Padding(0);
            this.Youtube_box.Name = "Youtube_box";
            this.Youtube_box.Size = new System.Drawing.Size(22, 22);
            this.Youtube_box.TabIndex = 9;
            this.Youtube_box.TabStop = false;
            this.Youtube_box.Click += new System.EventHandler(this.Youtube_box_Click);
            // 
            // Google_plus_box
            // 
            this.Google_plus_box.BackColor = System.Drawing.Color.Transparent;
            this.Google_plus_box.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Google_plus_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Google_plus_box.ErrorImage = null;
            this.Google_plus_box.InitialImage = null;
            this.Google_plus_box.Location = new System.Drawing.Point(726, 557);
            this.Google_plus_box.Margin = new System.Windows.Forms.Padding(0);
            this.Google_plus_box.Name = "Google_plus_box";
            this.Google_plus_box.Size = new System.Drawing.Size(22, 22);
            this.Google_plus_box.TabIndex = 8;
            this.Google_plus_box.TabStop = false;
            this.Google_plus_box.Click += new System.EventHandler(this.Google_plus_box_Click);
            // 
            // Twitter_Box
            // 
            this.Twitter_Box.BackColor = System.Drawing.Color.Transparent;
            this.Twitter_Box.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Twitter_Box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Twitter_Box.ErrorImage = null;
            this.Twitter_Box.InitialImage = null;
            this.Twitter_Box.Location = new System.Drawing.Point(694, 557);
            this.Twitter_Box.Margin = new System.Windows.Forms.Padding(0);
            this.Twitter_Box.Name = "Twitter_Box";
            this.Twitter_Box.Size = new System.Drawing.Size(21, 22);
            this.Twitter_Box.TabIndex = 7;
            this.Twitter_Box.TabStop = false;
            this.Twitter_Box.Click += new System.EventHandler(this.Twitter_Box_Click);
            // 
            // Facebook_box
            // 
            this.Facebook_box.BackColor = System.Drawing.Color.Transparent;
            this.Facebook_box.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Facebook_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Facebook_box.ErrorImage = null;
            this.Facebook_box.InitialImage = null;
            this.Facebook_box.Location = new System.Drawing.Point(660, 557);
            this.Facebook_box.Margin = new System.Windows.Forms.Padding(0);
            this.Facebook_box.Name = "Facebook_box";
            this.Facebook_box.Size = new System.Drawing.Size(21, 22);
            this.Facebook_box.TabIndex = 6;
            this.Facebook_box.TabStop = false;
            this.Facebook_box.Click += new System.EventHandler(this.Facebook_box_Click);
            // 
            // Website_link_box
            // 
            this.Website_link_box.BackColor = System.Drawing.Color.Transparent;
            this.Website_link_box.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Website_link_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Website_link_box.ErrorImage = null;
            this.Website_link_box.InitialImage = null;
            this.Website_link_box.Location = new System.Drawing.Point(21, 560);
            this.Website_link_box.Margin = new System.Windows.Forms.Padding(0);
            this.Website_link_box.Name = "Website_link_box";
            this.Website_link_box.Size = new System.Drawing.Size(182, 14);
            this.Website_link_box.TabIndex = 5;
            this.Website_link_box.TabStop = false;
            this.Website_link_box.Click += new System.EventHandler(this.Website_link_box_Click);
            // 
            // Convert_Box
            // 
            this.Convert_Box.BackColor = System.Drawing.Color.Transparent;
            this.Convert_Box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Convert_Box.ErrorImage = null;
            this.Convert_Box.InitialImage = null;
            this.Convert_Box.Location = new System.Drawing.Point(297, 466);
            this.Convert_Box.Margin = new System.Windows.Forms.Padding(0);
            this.Convert_Box.Name = "Convert_Box";
            this.Convert_Box.Size = new System.Drawing.Size(207, 42);
            this.Convert_Box.TabIndex = 4;
            this.Convert_Box.TabStop = false;
            this.Convert_Box.Click += new System.EventHandler(this.Convert_Box_Click);
            // 
            // Select_Files_Dropdown_box
            // 
            this.Select_Files_Dropdown_box.BackColor = System.Drawing.Color.Transparent;
            this.Select_Files_Dropdown_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Select_Files_Dropdown_box.ErrorImage = null;
            this.Select_Files_Dropdown_box.InitialImage = null;
            this.Select_Files_Dropdown_box.Location = new System.Drawing.Point(496, 313);
            this.Select_Files_Dropdown_box.Margin = new System.Windows.Forms.Padding(0);
            this.Select_Files_Dropdown_box.Name = "Select_Files_Dropdown_box";
            this.Select_Files_Dropdown_box.Size = new System.Drawing.Size(35, 44);
            this.Select_Files_Dropdown_box.TabIndex = 3;
            this.Select_Files_Dropdown_box.TabStop = false;
            this.Select_Files_Dropdown_box.Click += new System.EventHandler(this.Select_Files_Dropdown_box_Click);
            // 
            // Select_Files_box
            // 
            this.Select_Files_box.BackColor = System.Drawing.Color.Transparent;
            this.Select_Files_box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Select_Files_box.ErrorImage = null;
            this.Select_Files_box.InitialImage = null;
            this.Select_Files_box.Location = new System.Drawing.Point(270, 313);
            this.Select_Files_box.Margin = new System.Windows.Forms.Padding(0);
            this.Select_Files_box.Name = "Select_Files_box";
            this.Select_Files_box.Size = new System.Drawing.Size(223, 44);
            this.Select_Files_box.TabIndex = 2;
            this.Select_Files_box.TabStop = false;
            this.Select_Files_box.Click += new System.EventHandler(this.Select_Files_box_Click);
            // 
            // Contact_Support_Box
            // 
            this.Contact_Support_Box.BackColor = System.Drawing.Color.Transparent;
            this.Contact_Support_Box.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Contact_Support_Box.ErrorImage = null;
            this.Contact_Support_Box.InitialImage = null;
            this.Contact_Support_Box.Location = new System.Drawing.Point(651, 22);
            this.Contact_Support_Box.Margin = new System.Windows.Forms.Padding(0);
            this.Contact_Support_Box.Name = "Contact_Support_Box";
            this.Contact_Support_Box.Size = new System.Drawing.Size(126, 30);
            this.Contact_Support_Box.TabIndex = 0;
            this.Contact_Support_Box.TabStop = false;
            this.Contact_Support_Box.Click += new System.EventHandler(this.Contact_Support_Box_Click);
            // 
            // Select_Files_Dropdown_box_Clicked_panel
            // 
            this.Select_Files_Dropdown_box_Clicked_panel.BackColor = System.Drawing.Color.Transparent;
            this.Select_Files_Dropdown_box_Clicked_panel.ErrorImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel.InitialImage = null;
            this.Select_Files_Dropdown_box_Clicked_panel.Location = new System.Drawing.Point(270, 361);
            this.Select_Files_Dropdown_box_Clicked_panel.Margin = new System.Windows.Forms.Padding(0);
            this.Select_Files_Dropdown_box_Clicked_panel.Name = "Select_Files_Dropdown_box_Clicked_panel";
            this.Select_Files_Dropdown_box_Clicked_panel.Size = new System.Drawing.Size(261, 102);
            this.Select_Files_Dropdown_box_Clicked_panel.TabIndex = 10;
            this.Select_Files_Dropdown_box_Clicked_panel.TabStop = false;
            this.Select_Files_Dropdown_box_Clicked_panel.Visible = false;
            // 
            // Drag_and_Drop_files_box
            // 
            this.Drag_and_Drop_files_box.BackColor = System.Drawing.Color.Transparent;
            this.Drag_and_Drop_files_box.Cursor = System.Windows.Forms.Cursors.NoMove2D;
            this.Drag_and_Drop_files_box.ErrorImage = null;
            this.Drag_and_Drop_files_box.InitialImage = null;
            this.Drag_and_Drop_files_box.Location = new System.Drawing.Point(23, 226);
            this.Drag_and_Drop_files_box.Margin = new System.Windows.Forms.Padding(0);
            this.Drag_and_Drop_files_box.Name = "Drag_and_Drop_files_box";
            this.Drag_and_Drop_files_box.Size = new System.Drawing.Size(754, 192);
            this.Drag_and_Drop_files_box.TabIndex = 1;
            this.Drag_and_Drop_files_box.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.buymenuitem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 17;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Click += new System.EventHandler(this.menuStrip1_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFilesToolStripMenuItem,
            this.openFolderToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openFilesToolStripMenuItem
            // 
            this.openFilesToolStripMenuItem.Image = Resources.file;
            this.openFilesToolStripMenuItem.Name = "openFilesToolStripMenuItem";
            this.openFilesToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.openFilesToolStripMenuItem.Text = "Add File(s)";
            this.openFilesToolStripMenuItem.Click += new System.EventHandler(this.openFilesToolStripMenuItem_Click_1);
            // 
            // openFolderToolStripMenuItem
            // 
            this.openFolderToolStripMenuItem.Image = Resources.folder;
            this.openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
            this.openFolderToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.openFolderToolStripMenuItem.Text = "Add Folder";
            this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.openFolderToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.Image")));
            this.exitToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exitToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // buymenuitem
            // 
            this.buymenuitem.Name = "buymenuitem";
            this.buymenuitem.Size = new System.Drawing.Size(39, 20);
            this.buymenuitem.Text = "Buy";
            this.buymenuitem.Click += new System.EventHandler(this.buymenuitem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.checkPrerequisiteToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpContentToolStripMenuItem
            // 
            this.helpContentToolStripMenuItem.Image = Resources.help_content;
            this.helpContentToolStripMenuItem.Name = "helpContentToolStripMenuItem";
            this.helpContentToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.helpContentToolStripMenuItem.Text = "Help Contents";
            this.helpContentToolStripMenuItem.Click += new System.EventHandler(this.helpContentToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = Resources.About_us;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.aboutToolStripMenuItem.Text = "About Us";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkPrerequisiteToolStripMenuItem
            // 
            this.checkPrerequisiteToolStripMenuItem.Image = Resources.chkprerequisite;
            this.checkPrerequisiteToolStripMenuItem.Name = "checkPrerequisiteToolStripMenuItem";
            this.checkPrerequisiteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.checkPrerequisiteToolStripMenuItem.Text = "Check Prerequisite";
            this.checkPrerequisiteToolStripMenuItem.Click += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Main_UI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.menuStrip1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Main_UI";
            this.Size = new System.Drawing.Size(800, 625);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Main_UI_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Main_UI_DragEnter);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel_folder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel_files)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Youtube_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Google_plus_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Twitter_Box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Facebook_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Website_link_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Convert_Box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Contact_Support_Box)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Select_Files_Dropdown_box_Clicked_panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Drag_and_Drop_files_box)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// MainPanel fills the area below the menu strip and carries the background image set in
        /// SettingThemes.
        /// </summary>
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.PictureBox Select_Files_Dropdown_box_Clicked_panel_folder;
        private System.Windows.Forms.PictureBox Select_Files_Dropdown_box_Clicked_panel_files;
        /// <summary>
        /// Backs the two option images; all three are shown and hidden together.
        /// </summary>
        private System.Windows.Forms.PictureBox Select_Files_Dropdown_box_Clicked_panel;
        private System.Windows.Forms.PictureBox Youtube_box;
        private System.Windows.Forms.PictureBox Google_plus_box;
        private System.Windows.Forms.PictureBox Twitter_Box;
        private System.Windows.Forms.PictureBox Facebook_box;
        private System.Windows.Forms.PictureBox Website_link_box;
        private System.Windows.Forms.PictureBox Convert_Box;
        private System.Windows.Forms.PictureBox Select_Files_Dropdown_box;
        private System.Windows.Forms.PictureBox Select_Files_box;
        /// <summary>
        /// Hit-test area for Main_UI_DragDrop; drops elsewhere on the control are ignored.
        /// </summary>
        private System.Windows.Forms.PictureBox Drag_and_Drop_files_box;
        private System.Windows.Forms.PictureBox Contact_Support_Box;
        /// <summary>
        /// Disabled together with the select and convert images while dropped paths load.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Visibility follows Common.IsDemoVersion in SettingThemes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem buymenuitem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Shows the loading text during a drop and the total after ProcessUpdate; both clean-up
        /// handlers empty it.
        /// </summary>
        private System.Windows.Forms.Label count_status_label;
        private System.Windows.Forms.ToolStripMenuItem helpContentToolStripMenuItem;
        /// <summary>
        /// Hidden in the constructor unless SettingThemes chose the NSF reader.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem checkPrerequisiteToolStripMenuItem;
        #endregion
    }
}

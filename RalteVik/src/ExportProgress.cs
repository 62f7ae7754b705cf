/*
 * Exports mail source files through a reader loaded from a dynamic library into a PST or Office365
 * mailbox writer, and shows the progress on this form. A constructor fixes the reader and writer
 * kinds, the destination or the Office365 credentials, and the file list. StartExporting then
 * walks the files in order. For each file it creates a temp folder and a reader, makes a writer
 * either per file or once for a merge, scans the file, fetches pooled folder items and updates the
 * status grid and progress bar. The reader, the writers and the chosen kinds sit in static fields,
 * so a later instance's constructor or export replaces them for every instance. A one-second timer
 * drives the elapsed-time label from a background thread, and two helpers turn file or folder
 * counts into whole-number percentages.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using TORTEZA.MailExaminerCommon;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer.SysWriterCommon;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Reader.Reader2;

using Logger;

using log4net;
using System.ComponentModel.Design;
using System.Linq;

namespace RalteVik
{
    public partial class ExportProgress : Form
    {
        #region private
        /// <summary>
        /// Static, so every instance shares the logger last passed to a constructor; every catch
        /// block in this class writes through it.
        /// </summary>
        private static ExceptionLogger m_LogObj;
        /// <summary>
        /// Per-file temp folder that StartExporting builds as TempFolderPath followed directly by a
        /// fresh GUID.
        /// </summary>
        internal string TempPath;

        /// <summary>
        /// In merge mode this holds only the folder part of the destination; the Office365
        /// constructor never sets it.
        /// </summary>
        internal string DestinationFolderPath;// For Destination Folder path
        private string CurrentFile;
        /// <summary>
        /// Set to null at the end of a completed run, so a later StartExporting call on the same
        /// instance returns false.
        /// </summary>
        private List<string> files;// Source files user selected.
        private string ExportFileExtension;

        /// <summary>
        /// Static and shared across instances. A constructor given null processing attributes keeps
        /// whatever kinds were set before, and StartExporting refuses to run while either kind is
        /// UNKNOWN.
        /// </summary>
        private static Models.Readers Reader = Models.Readers.UNKNOWN;
        private static Models.Writers Writer = Models.Writers.UNKNOWN;

        /// <summary>
        /// Created signalled, so a WaitOne on it passes straight through until Reset is called.
        /// </summary>
        private ManualResetEvent pauseevent = new ManualResetEvent(true); //Using Threads
        private Prompt_Messages message = null;
        private DestinationForm m_objDestinationForm = null;
        /// <summary>
        /// Key of the status-grid row for the current file. Complete and DualTierInfo reports get a
        /// new GUID per file, while SingleTier uses one GUID for all files.
        /// </summary>
        private string m_UniqueId = string.Empty;

        private bool m_isMergePST = false;
        /// <summary>
        /// Set once the merge writer exists and never cleared by StartExporting, so the merge PST
        /// is created only once per instance.
        /// </summary>
        private bool FILE_CREATED = false;
        private bool PAUSED = false;

        private bool STOPED_BUTTON_CLICKED = false;


        private BindingSource bsrc;
        private DataTable dtbl;
        private DataTable fail_dtbl;

        //For Office365
        private String m_UserName;
        private String m_Password;
        private DateTime m_FromDate;
        private DateTime m_ToDate;


        private int m_iCount = 1; 

        /// <summary>
        /// Per-file counter pairs, zeroed at the start of each file in Complete and DualTierInfo
        /// reports. fm_counter is also the count passed to UpdateColumnStatus when a file fails in
        /// a SingleTier report.
        /// </summary>
        private int sm_counter = 0;
        private int fm_counter = 0;

        private int scal_counter = 0;
        private int fcal_counter = 0;

        private int scontc_counter = 0;
        private int fcontc_counter = 0;

        private int stsk_counter = 0;
        private int ftsk_counter = 0;

        private int sjournl_counter = 0;
        private int fjournl_counter = 0;

        private int snotes_counter = 0;
        private int fnotes_counter = 0;

        internal bool isSingleTon = false;
        /// <summary>
        /// Guards the single grid row of a SingleTier report; it is never reset here, so only the
        /// first file of the first run adds a row.
        /// </summary>
        private bool SingleRowAdded = false;
        /// <summary>
        /// Created by StartExporting and stopped on every exit path there.
        /// </summary>
        private System.Timers.Timer aTimer;
        internal List<string> TemporaryLocation = new List<string>();

        private string m_strTempFolderId = null;
        private int m_DemoCounter;
        private int m_tempfolderid;
        private int m_TotalSuccessCount;
        /// <summary>
        /// Counts the files entered in StartExporting for Complete, DualTierInfo and SingleTier
        /// reports. The OLM/PFC branch of CalculatePercentage_Filewise uses it to tell how many
        /// files are already done.
        /// </summary>
        private int m_ExportedFileCount;
        private string m_MailboxName = null;
        private string f_time = null;
        private string m_fileName = null;
        private string m_singlefilename = null;
        private int iFileCnt = 1;
        private string m_objdestformchk = null;

        /// <summary>
        /// Zeroed after each folder's items are fetched during the folder pass of a Complete
        /// report.
        /// </summary>
        private int DEMO_sm_counter = 0;
        private int DEMO_fm_counter = 0;
        private int DEMO_scal_counter = 0;
        private int DEMO_fcal_counter = 0;
        private int DEMO_scontc_counter = 0;
        private int DEMO_fcontc_counter = 0;
        private int DEMO_stsk_counter = 0;
        private int DEMO_ftsk_counter = 0;
        private int DEMO_sjournl_counter = 0;
        private int DEMO_fjournl_counter = 0;
        private int DEMO_snotes_counter = 0;
        private int DEMO_fnotes_counter = 0;

        private object lock_object = new object();
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label Status_Label;
        public System.Windows.Forms.ProgressBar prgBarFinalStatus;
        private System.Windows.Forms.Panel Panel_2;
        public System.Windows.Forms.DataGridView Current_status_grid_1;
        public System.Windows.Forms.Button pausebtn;
        public System.Windows.Forms.Label lblTotalProgress;
        public System.Windows.Forms.Label lblCurrectStatus;
        public System.Windows.Forms.Button resumebtn;
        public System.Windows.Forms.Button savereportbtn;
        public System.Windows.Forms.Button stopbtn;
        public System.Windows.Forms.Button okbtn;
        private System.Windows.Forms.Label percentage_progress;
        public System.Windows.Forms.Label lbl_Destination_Path;
        public System.Windows.Forms.Label lbl_Destination_Status;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_time;
        #endregion
        #region internal

        /// <summary>
        /// Static handles shared by every instance. StartExporting replaces them per file, and the
        /// Release helpers set them back to null.
        /// </summary>
        static internal TORTEZA.Reader.Reader2.IReader2 m_IReaderObj = null;
        static internal TORTEZA.Writer.IWriter m_IWriterObj = null;
        static internal TORTEZA.Writer.IMailboxWriter.IMailboxWriter m_MailBoxWriterObj = null;

        /// <summary>
        /// Static. In non-merge mode it is overwritten with each source file's name before that
        /// file's PST writer is made.
        /// </summary>
        internal static string DestinationFileName = null; // This will be used during merging all selected PST files.
        internal int TotalFilesCount = 0;
        internal Dictionary<FolderID, bool> Folder_items = new Dictionary<FolderID, bool>();

        /// <summary>
        /// Cleared before each PFC file and after the folder pass of a Complete report. After a
        /// successful scan StartExporting walks the folders it holds.
        /// </summary>
        internal Dictionary<string, Folder> m_poolFolders = null; // For PFC

        internal RalteVik.Models.ReaderEvents RdrEvntObj = null;

        #endregion
        #region Constructor
        #region Not_In_Office365
        /// <summary>
        /// Sets up the form for file-to-file export. p_Processing_attributes must hold a Readers
        /// value at index 0 and a Writers value at index 1, or be null to keep the static kinds
        /// already set. In merge mode the destination names one output file; otherwise it names a
        /// folder, and each PST is named after its source file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportProgress(List<string> p_files, ExceptionLogger p_LogObj, object[] p_Processing_attributes
                                ,string p_DestinationPath, bool p_isMerge, bool p_isSingleTon = false)
        {
            InitializeComponent();

            m_isMergePST = p_isMerge;

            if (p_Processing_attributes != null)
            {
               // An element of the wrong type throws InvalidCastException here, and the exception
               // leaves the constructor.
               Reader = (RalteVik.Models.Readers)p_Processing_attributes[0];
               Writer = (RalteVik.Models.Writers)p_Processing_attributes[1];
            }

            m_LogObj = p_LogObj;

            // A null or empty path leaves both destination fields unchanged, and
            // DestinationFileName, being static, keeps any earlier value.
            if (!String.IsNullOrEmpty(p_DestinationPath))
            {
                if (m_isMergePST == true)
                {
                    // In merge mode the path names the single output file. It is split into its
                    // folder and a file name, with the name taken after the last separator.
                    DestinationFolderPath = System.IO.Path.GetDirectoryName(p_DestinationPath);
                    DestinationFileName = System.IO.Path.GetFileName(p_DestinationPath);
                }
                else
                    DestinationFolderPath = p_DestinationPath;
            }           


            // The caller's list is kept by reference. StartExporting later sets this field to null
            // but never changes the list itself.
            files = p_files;

            SettingButtonVisisbilty();
             
            this.pausebtn.Click += new System.EventHandler(this.pausebtn_Click);
            PAUSED = false;
            AddColumnnDatatbl();
            this.isSingleTon = p_isSingleTon;
        }
        #endregion
        #region Only_Office365
        /// <summary>
        /// Sets up the form for export into Office365 mailboxes. p_objList must hold at least four
        /// items: user name, password, from date and to date, in that order. A null user name or
        /// password throws, while Convert.ToDateTime turns a null date into DateTime.MinValue. No
        /// destination is set and merge stays off, so StartExporting takes the per-file writer
        /// branch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportProgress(List<string> p_files, ExceptionLogger p_LogObj, object[] p_Processing_attributes,
            System.Collections.ArrayList p_objList, DestinationForm p_objDestinationForm, bool p_isSingleTon = false)
        {
            InitializeComponent();
            m_objDestinationForm = p_objDestinationForm;

            if (p_Processing_attributes != null)
            { 
                Reader = (RalteVik.Models.Readers)p_Processing_attributes[0];
                Writer = (RalteVik.Models.Writers)p_Processing_attributes[1];
            }

            m_LogObj = p_LogObj;
            m_UserName = p_objList[0].ToString();
            m_Password = p_objList[1].ToString();
            m_FromDate = Convert.ToDateTime(p_objList[2]);
            m_ToDate = Convert.ToDateTime(p_objList[3]);
            files = p_files;

            SettingButtonVisisbilty();

           
            this.pausebtn.Click += new System.EventHandler(this.pausebtn_Click);
            PAUSED = false;            
            AddColumnnDatatbl();

            this.isSingleTon = p_isSingleTon;
        }
        #endregion

        #endregion
        #region Common_Funtions

        /// <summary>
        /// Puts the buttons in their running state: pause and stop shown, resume, save report and
        /// OK hidden. A failure is logged through the static logger, which both constructors set
        /// before calling this.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SettingButtonVisisbilty()
        {
            try
            {
                pausebtn.Visible = true;
                resumebtn.Visible = false;
                stopbtn.Visible = true;
                savereportbtn.Visible = false;
                okbtn.Visible = false;
            }
            catch (Exception e) { m_LogObj.LogError("Export_Progress", "SettingButtonVisisbilty", e); }
        }


        /// <summary>
        /// This function is called when export operation starts
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool StartExporting()
        {
            // Returns false when either kind is UNKNOWN, when the file list is null or empty, or
            // when an exception escapes. Otherwise it returns true, including after a demo limit
            // stops the loop early. Each file passes through a status row, temp folder, reader,
            // writer, scan, folder fetch, progress update and cleanup, and the finally block runs
            // on every path, the early returns included.
            CreateParam objCreateParam = null;
            ReaderScanParam ReaderScanParamObj = null;
            CreateWriterParams writerParams = null;

            object objArgument = null;
            string RdllClass = String.Empty;
            string WdllClass = String.Empty;

            message = new Prompt_Messages(null);// Creating  Object For MessageBoxHandler
            DateTime StartTime = new DateTime();
            DateTime EndTime = new DateTime();
            String Duration = String.Empty;
            int fileIndex = 0;

            STOPED_BUTTON_CLICKED = false;
            m_ExportedFileCount = 0;

            // Set before the timer starts, so the timer's first tick records the base time for the
            // elapsed label.
            Models.Common.TIMECHECK = true;
            try
            {
                if (Reader == Models.Readers.UNKNOWN || Writer == Models.Writers.UNKNOWN)
                   return false;

                if (files == null || files.Count == 0)
                    return false;

                // Example: a DynamicDllPath of D:\lib\ becomes D:\lib, then Company and
                // InstallerVersion are appended as two further folder levels.
                string location = Models.Common.DynamicDllPath.TrimEnd('\\') + @"\" + ApplicationSettingInfo.Company + @"\" + ApplicationSettingInfo.InstallerVersion;

                // These calls write the library paths into the static ApplicationSettingInfo
                // fields, which are then copied to the locals below.
                GetClassNameFromReaderXMLFile(out RdllClass, out ApplicationSettingInfo.RDll_Path, location);
                GetClassNameFromWriterXMLFile(out WdllClass, out ApplicationSettingInfo.WDll_Path, location);

                string sReaderDllPath = ApplicationSettingInfo.RDll_Path;
                string sWriterDllPath = ApplicationSettingInfo.WDll_Path;

                // args has two slots and is handed to CreateScanParams before GetReader uses it;
                // wargs has one slot that is reused for every writer created.
                object[] args = new object[2];
                object[] wargs = new object[1];

                StartTime = System.DateTime.Now;

                //----------------------

                aTimer = new System.Timers.Timer();
                //Allow the timer to raise events every second (1000 milliseconds).
                aTimer.Interval = 1000;

                // Set up an event handler for the timer. 
                aTimer.Elapsed += OnTimedEvent;

                // Make it loop
                aTimer.AutoReset = true;

                // In demo builds the limit information is given before the timer starts and before
                // any file is read.
                if (Models.Common.IsDemoVersion)
                {
                    /*demo limitation */
                    GiveDemoLimitationCountInfo();
                }

                // Start the timer
                aTimer.Enabled = true;

                //-------------------------

                foreach (String SourceFilePath in files)
                {
                    // Complete and DualTierInfo reports get one grid row per file with fresh
                    // counters, and SingleTier gets one row for the whole run. Other report types
                    // add no row and do not advance m_ExportedFileCount.
                    if(ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete  || ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                    {
                        sm_counter = 0;
                        fm_counter = 0;

                        scal_counter = 0;
                        fcal_counter = 0;

                        scontc_counter = 0;
                        fcontc_counter = 0;

                        stsk_counter = 0;
                        ftsk_counter = 0;

                        sjournl_counter = 0;
                        fjournl_counter = 0;

                        snotes_counter = 0;
                        fnotes_counter = 0;

                        m_ExportedFileCount++;
                        m_UniqueId = Guid.NewGuid().ToString();
                        AddRowStatus(SourceFilePath, m_UniqueId, fileIndex);
                    }
                    else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier)
                    {
                        m_ExportedFileCount++;
                        if (!SingleRowAdded)
                        {
                            m_UniqueId = Guid.NewGuid().ToString();
                            AddRowStatus(SourceFilePath, m_UniqueId, fileIndex);
                            SingleRowAdded = true;
                        }
                    }

                    // Folders pooled for the previous PFC file are dropped, so the pass after the
                    // scan sees only this file's folders.
                    if (Reader == Models.Readers.PFC)
                    {
                        if (m_poolFolders != null)
                        {
                            m_poolFolders.Clear();
                        }
                    }

                    CurrentFile = SourceFilePath;
                    // The GUID is appended with no separator, so TempFolderPath must already end
                    // with one.
                    Models.Common.AppDir_Guid = Guid.NewGuid().ToString();
                    this.TempPath = Models.Common.TempFolderPath + Models.Common.AppDir_Guid;

                    if (TemporaryLocation != null)
                        TemporaryLocation.Add(this.TempPath);

                    if (!System.IO.Directory.Exists(this.TempPath))
                        System.IO.Directory.CreateDirectory(this.TempPath);

                    ReaderScanParamObj = new ReaderScanParam();

                    ReaderScanParamObj.FILE_PATH = SourceFilePath;
                    ReaderScanParamObj.EXTRA_FILE_PATH = null;
                    ReaderScanParamObj.DESERIALIZE_FILE_PATH = null;
                    ReaderScanParamObj.READER_TYPE = null;

                    CreateScanParams(ReaderScanParamObj, ref objCreateParam, objArgument, args);

                    TORTEZA.ReaderManager.ReaderManager ReaderManagerClass = new TORTEZA.ReaderManager.ReaderManager();

                    // An exception from the first attempt is logged and then handled like a null
                    // reader.
                    try
                    {
                        m_IReaderObj = (IReader2)ReaderManagerClass.GetReader(sReaderDllPath, RdllClass, args);
                    }
                    catch (Exception e)
                    {
                        m_LogObj.LogError("m_IReaderObj is NULL", "", e);
                        m_IReaderObj = null;
                    }

                    // A new events object is made for each file and wired to the reader, which may
                    // still be null at this point.
                    RdrEvntObj = new RalteVik.Models.ReaderEvents();
                    this.RegisterCntrlEvents(m_IReaderObj, RdrEvntObj);

                    if (null == m_IReaderObj)
                    {
                        // This second attempt sits outside the inner try, so if it throws, the
                        // outer catch ends the whole export and returns false.
                        m_IReaderObj = (IReader2)ReaderManagerClass.GetReader(sReaderDllPath, RdllClass, args);
                        if (null == m_IReaderObj)
                        {
                            m_LogObj.LogError("", "", "Corrupted Headers");
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete) {
                                Failed(m_UniqueId);
                            } else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier) {
                                // In demo builds StopExportIfDemo may end the loop before the row
                                // is updated. fm_counter is passed before it is incremented, so
                                // the first failed file reports 0.
                                if (Models.Common.IsDemoVersion) {
                                    if (StopExportIfDemo())
                                    {
                                        break;
                                    }
                                    UpdateColumnStatus(fm_counter, m_UniqueId, 2, SourceFilePath);
                                } else {
                                    UpdateColumnStatus(fm_counter, m_UniqueId, 2, SourceFilePath);
                                }
                                fm_counter++;
                            }
                            // The skip path must do the same cleanup and increment fileIndex as a
                            // normal pass. Otherwise the progress arithmetic below would lag by
                            // one file.
                            ReleaseReaderResources();
                            ClearTempFiles(this.TempPath, ApplicationSettingInfo.RDll_Path);
                            fileIndex++;
                            continue;
                        }

                    }
                    else
                    {
                        // Merge mode makes one PST writer, named by DestinationFileName, for the
                        // first file that has a reader and keeps it for all later files. A non-PST
                        // writer kind creates nothing here.
                        if (m_isMergePST == true) //only merge
                        {
                            if (FILE_CREATED == false)
                            {
                                if (Writer == Models.Writers.PST)
                                {
                                    TORTEZA.WriterManager.WriterManager WriterManagerObj = new TORTEZA.WriterManager.WriterManager();

                                    writerParams = CreateWriterParameters(Writer, DestinationFileName);

                                    wargs[0] = writerParams;

                                    m_IWriterObj = (IWriter)WriterManagerObj.GetWriter(sWriterDllPath, WdllClass, wargs);
                                    m_IWriterObj.DiskFullContinue = true;// Set to true for continue after disk full.

                                    FILE_CREATED = true;
                                }

                            }
                        }
                        else
                        {
                            if (Writer == Models.Writers.PST)
                            {
                                TORTEZA.WriterManager.WriterManager WriterManagerObj = new TORTEZA.WriterManager.WriterManager();

                                // Example: the source C:\in\a.pst gives DestinationFileName a.pst,
                                // overwriting the static field for each file.
                                DestinationFileName = System.IO.Path.GetFileName(SourceFilePath);
                                
                                writerParams = CreateWriterParameters(Writer, DestinationFileName);

                                wargs[0] = writerParams;
                                
                                m_IWriterObj = (IWriter)WriterManagerObj.GetWriter(sWriterDllPath, WdllClass, wargs);
                                m_IWriterObj.DiskFullContinue = true;// Set to true for continue after disk full.
                            }
                            else if (Writer == Models.Writers.Office365EWSWriter) // Only for Office365
                            {
                                TORTEZA.WriterManager.WriterManager WriterManagerObj = new TORTEZA.WriterManager.WriterManager();

                                // The same credentials go into both the writer parameters and the
                                // Exchange user info, with impersonation off in both. The mailbox
                                // writer's temp files go into this file's temp folder.
                                CreateMailboxWriterParams mailboxWparam = new CreateMailboxWriterParams();
                                mailboxWparam.ISOffice365UserImpersonation = false;
                                mailboxWparam.UserAdmin = new Credentials(m_UserName, m_Password);


                                ExchangeUserCredentials userCreds = new ExchangeUserCredentials();
                                userCreds.ExchangeVersion = ExchangeVersion.Exchange2007;
                                userCreds.UserAdmin = new Credentials(m_UserName, m_Password);
                                userCreds.UseImpersonation = false;

                                mailboxWparam.userInfo = userCreds;
                                mailboxWparam.tempPath = this.TempPath;

                                wargs[0] = mailboxWparam;

                                m_MailBoxWriterObj = (IMailboxWriter)WriterManagerObj.GetWriter(sWriterDllPath, WdllClass, wargs);
                                m_MailBoxWriterObj.DiskFullContinue = true;// Set to true for continue after disk full.
                            }
                        }

                    }


                    // Only one writer kind is active per file, so the PST writer wins when both
                    // are set. The handler is attached to each file's new writer, and only once
                    // to a merge writer that serves every file.
                    if (m_IWriterObj != null)
                    {
                        m_IWriterObj.OnExportDriveFull -= new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                        m_IWriterObj.OnExportDriveFull += new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                    }
                    else if (m_MailBoxWriterObj != null)
                    {
                        m_MailBoxWriterObj.OnExportDriveFull -= new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                        m_MailBoxWriterObj.OnExportDriveFull += new ExportDriveFull(m_IWriterObj_OnExportDriveFull);
                    }
                    
                    // All item kinds are selected, and SetGetParamAccoringToReader then adjusts
                    // the fetch parameters for the current reader kind.
                    CheckItemType objCheckItemType = new CheckItemType();
                    
                    objCheckItemType.bChkAll = true;

                    GetParams objGetParam = new GetParams();
                    objGetParam.AttachFilter = new TORTEZA.MailExaminerCommon.AttachFilterOptions();

                    this.SetGetParamAccoringToReader(ref objGetParam);

                    ScanParams objScanParam = null;

                    // Demo builds use FOLDER_WISE_SCAN for Complete or DualTierInfo reports and
                    // for OLM, and WHOLE_SCAN otherwise. Full builds use FOLDER_WISE_SCAN for OLM,
                    // WHOLE_SCAN for Complete, and FOLDER_WISE_SCAN for the rest. Example: a
                    // full-version PST export with a Complete report scans whole, then still
                    // fetches pooled folders.
                    if (Models.Common.IsDemoVersion)
                    {
                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete || ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo)
                        {
                            objScanParam = new ScanParams(ScanType.FOLDER_WISE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                        }
                        else if (Reader == Models.Readers.OLM)
                        {
                            objScanParam = new ScanParams(ScanType.FOLDER_WISE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                        }
                        else
                            objScanParam = new ScanParams(ScanType.WHOLE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                       
                    }
                    else
                    {
                        if (Reader == Models.Readers.OLM)
                        {
                            objScanParam = new ScanParams(ScanType.FOLDER_WISE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                        }
                        else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                        {
                            objScanParam = new ScanParams(ScanType.WHOLE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                        }
                        else
                            objScanParam = new ScanParams(ScanType.FOLDER_WISE_SCAN, 1, Mode.UI_Mode, objCheckItemType, objGetParam);
                    }


                    // A break here skips this file's cleanup and jumps to the end-of-run steps
                    // after the loop, while the finally block still releases the reader and
                    // writer.
                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier && StopExportIfDemo())
                    {
                        break;
                    }

                    if (m_IReaderObj != null)
                    {
                        // A failed scan marks the row as completed, not failed, in Complete and
                        // DualTierInfo reports; in SingleTier only the full version counts it as a
                        // failure.
                        if (!m_IReaderObj.Scan(objScanParam)) //Scan failed
                        {
                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete || ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo) {
                                Completion(m_UniqueId);
                            } else if (ApplicationSettingInfo.ReportTypeInfo == ReportType.SingleTier) {
                                if (!Models.Common.IsDemoVersion) {
                                    UpdateColumnStatus(fm_counter, m_UniqueId, 2, SourceFilePath);
                                    fm_counter++;
                                } else {
                                    if (StopExportIfDemo())
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // OLM sources get no per-folder fetch after the scan.
                            if (Reader != Models.Readers.OLM)
                            {
                                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                {
                                    int i = 0;

                                    if (m_poolFolders != null)
                                    {
                                        // Each pooled folder's items are fetched, and the reader
                                        // is reset before the next folder. With one source file
                                        // the bar tracks folders: folder 3 of 4 shows 3 * 100 / 4
                                        // = 75.
                                        foreach (KeyValuePair<string, Folder> entry in m_poolFolders)
                                        {
                                            TORTEZA.SysMessagingItems.Folder value = entry.Value;

                                            if (value != null)
                                            {
                                                m_IReaderObj.GetFolderItems(objGetParam, value.m_objFolderID);
                                                m_IReaderObj.Reset();

                                                DEMO_sm_counter = 0;
                                                DEMO_fm_counter = 0;
                                                DEMO_scal_counter = 0;
                                                DEMO_fcal_counter = 0;
                                                DEMO_scontc_counter = 0;
                                                DEMO_fcontc_counter = 0;
                                                DEMO_stsk_counter = 0;
                                                DEMO_ftsk_counter = 0;
                                                DEMO_sjournl_counter = 0;
                                                DEMO_fjournl_counter = 0;
                                                DEMO_snotes_counter = 0;
                                                DEMO_fnotes_counter = 0;
                                            }

                                            if (files.Count == 1)
                                            {
                                                i++;
                                                float j = CalculatePercentage_Folderwise(i, m_poolFolders.Count);

                                                this.UpdateProgressbar(j);
                                            }
                                        }
                                    }
                                    // Emptying the pool here means the pass below finds no folders
                                    // for a Complete report, so each folder is fetched only once.
                                    m_poolFolders.Clear();
                                }

                                // MSG and DBX readers get no folder pass.
                                if (Reader != Models.Readers.MSG && Reader != Models.Readers.DBX)
                                {
                                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                                    {
                                        // For DualTierInfo reports this is the only folder pass,
                                        // and only DEMO_sm_counter and DEMO_fm_counter are zeroed
                                        // after each folder.
                                        int i = 0;
                                        foreach (KeyValuePair<string, Folder> entry in m_poolFolders)
                                        {

                                            TORTEZA.SysMessagingItems.Folder value = entry.Value;

                                            if (value != null)
                                            {
                                                m_IReaderObj.GetFolderItems(objGetParam, value.m_objFolderID);
                                                m_IReaderObj.Reset();
                                                DEMO_sm_counter = 0;
                                                DEMO_fm_counter = 0;
                                            }

                                            if (files.Count == 1)
                                            {
                                                i++;
                                                float j = CalculatePercentage_Folderwise(i, m_poolFolders.Count);

                                                this.UpdateProgressbar(j);
                                            }
                                        }
                                    }
                                }
                            }

                            if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete) {
                                Completion(m_UniqueId);
                            }
                        }
                    }

                    // SingleTier reports get no per-file progress here. A Complete report of one
                    // file is skipped too, because the folder pass already moved its bar.
                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                    {
                        if (ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo || files.Count > 1)
                        {
                            // Passes fileIndex + 1 over the file count, so the result is
                            // (fileIndex + 1) * 100 / files.Count whichever branch the helper
                            // takes. Example: with 4 files, after the second file fileIndex is 1
                            // and the bar shows 2 * 100 / 4 = 50; a single file shows 100.
                            float j = this.CalculatePercentage_Folderwise(fileIndex + 1, files.Count);
                            this.UpdateProgressbar(j);
                        }
                    }

                    // Per-file cleanup, the same as on the skip path; the temp folder is cleared
                    // together with the reader library path.
                    ReleaseReaderResources();

                    ClearTempFiles(this.TempPath, ApplicationSettingInfo.RDll_Path);

                    fileIndex++;

                    // Without merge, each file's writer is released here; a merge writer stays
                    // open until after the loop.
                    if (m_isMergePST == false)
                        ReleaseWriterResources();
                    
                    // Complete and DualTierInfo clear the row key so the next file gets a new one,
                    // while SingleTier keeps its one shared key for the whole run.
                    if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete || ApplicationSettingInfo.ReportTypeInfo == ReportType.DualTierInfo) {
                        m_UniqueId = null;
                    } else { }

                }

                EndTime = System.DateTime.Now;

                aTimer.Stop();  
              
                // The duration is computed from the string forms of the two times.
                Duration = CalculateDuration(StartTime.ToString(), EndTime.ToString());

                // The total run time is recorded through the error-log call of the class's only
                // logger.
                m_LogObj.LogError("", "", "TOTAL TIME REQUIRED FOR EXPORT => " + Duration);

                // The bar ends at 100 whether the loop ran to the end or was stopped by a break.
                UpdateProgressbar(100);

                ReleaseWriterResources();

                // With the list gone, a later StartExporting call on this instance returns false,
                // and the percentage helpers return -1 through their catch blocks.
                files = null;
            }
            catch (Exception Ex)
            {
                m_LogObj.LogError("Export_Progress", "StartExporting", Ex);
                return false;
            }
            finally
            {
                // When this method runs off the UI thread, Invoke with an empty delegate blocks
                // until the UI thread has run it.
                if (this.InvokeRequired)
                {
                    MethodInvoker methodInvokerDelegate = delegate ()
                    {
                    };
                    this.Invoke(methodInvokerDelegate);
                }

                // Resources are released on every exit path, including an early return or an
                // exception. Releasing twice is harmless because both helpers null-check. The
                // elapsed timer stops on every exit too; the form disposes it.
                ReleaseReaderResources();
                ReleaseWriterResources();
                if (aTimer != null)
                    aTimer.Stop();
            }
            return true;

        }



        /// <summary>
        /// No SynchronizingObject is set, so this runs on a thread-pool thread each second. The
        /// first tick after TIMECHECK is set stores its own time, and every tick shows the time
        /// since then, so the label counts from the first tick, not from StartTime. Example: a
        /// first tick at 10:00:01 and a tick at 10:00:05 show 0h:0m:4s:0ms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            if (Models.Common.TIMECHECK == true)
            {
                this.f_time = e.SignalTime.ToString();
                Models.Common.TIMECHECK = false;
            }

            // Both times pass through ToString and back, and the default format keeps whole
            // seconds, so the difference has no millisecond part.
            DateTime d1 = Convert.ToDateTime(this.f_time);
            DateTime d2 = Convert.ToDateTime(e.SignalTime.ToString());
            TimeSpan ts = d2.Subtract(d1);
            // The label is written only through Invoke; a tick for which no invoke is required
            // shows nothing.
            if (this.InvokeRequired)
            {
                MethodInvoker methodInvokerDelegate = delegate ()
                {
                    this.label_time.Text = String.Format("{0}h:{1}m:{2}s:{3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                };
                this.Invoke(methodInvokerDelegate);
            }
        }




        /// <summary>
        /// Only drops the static reader reference; no release call is made on the reader itself.
        /// Being static, it affects whichever instance holds the reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ReleaseReaderResources()
        {
            if (m_IReaderObj != null)
            {
                m_IReaderObj = null;
               
            }
        }

        /// <summary>
        /// Releases at most one writer per call, checking the PST writer first. If both handles are
        /// set, a later call releases the mailbox writer. A call with neither handle set does
        /// nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ReleaseWriterResources()
        {
            if (m_IWriterObj != null)
            {
                m_IWriterObj.Release();
                m_IWriterObj = null;
            }
            else if (m_MailBoxWriterObj != null)
            {
                m_MailBoxWriterObj.Release();
                m_MailBoxWriterObj = null;
            }
        }

        /// <summary>
        /// CalculatePercentage
        /// </summary>
        /// <param name="current_file_counter"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CalculatePercentage_Folderwise(int current_file_counter, int fileCounter)
        {
            // Returns an integer percentage of current_file_counter. With exactly one source file
            // the divisor is fileCounter, such as a folder count. With more files fileCounter is
            // ignored and files.Count is used, so 3 of 4 files gives 75. A negative counter
            // returns -1, and so does any logged exception, such as a zero divisor or a null file
            // list.
            string strFunctionName = "CalculatePercentage";
            try
            {
                if (current_file_counter > -1)
                {
                    if (files.Count == 1)
                    {
                        int percentageprogress = current_file_counter * 100 / (fileCounter);
                        return percentageprogress;
                    }
                    else
                    {
                        int percentageprogress = current_file_counter * 100 / (files.Count);
                        return percentageprogress;
                    }
                }
            }
            catch (Exception exp)
            {
                m_LogObj.LogError("Export_Progress", strFunctionName, exp);
                return -1;
            }
            return -1;
           
        }

        /// <summary>
        /// CalculatePercentage
        /// </summary>
        /// <param name="success_count"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CalculatePercentage_Filewise(int success_count)
        {
            // OLM and PFC readers get the whole files already done plus this file's share, both by
            // integer division. Example: with 4 files, m_ExportedFileCount 2 and success_count 40,
            // the result is 100 / 4 + 40 / 4 = 25 + 10 = 35. Other readers get success_count * 100
            // / TotalFilesCount, so 3 of 12 gives 25, and 0 of a single file reports 100.
            string strFunctionName = "CalculatePercentage";
            try
            {
                if (Reader == Models.Readers.OLM || Reader == Models.Readers.PFC)
                {
                    int percentageprogress = (m_ExportedFileCount-1) * 100 / (files.Count);
                    percentageprogress += success_count / (files.Count);
                    return percentageprogress;
                }
                else
                {
                    // On this branch a negative success_count returns -1 without logging, and a
                    // zero TotalFilesCount ends in the catch block, which also returns -1.
                    if (success_count > -1)
                    {
                        if (success_count == 0 && TotalFilesCount == 1)
                        {
                            return 100;
                        }
                        else
                        {
                            int percentageprogress = success_count * 100 / TotalFilesCount;
                            return percentageprogress;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                m_LogObj.LogError("Export_Progress", strFunctionName, exp);
                return -1;
            }
            return -1;
        }
        #endregion
    }
}

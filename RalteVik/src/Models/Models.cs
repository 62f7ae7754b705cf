using System;
using System.IO;

namespace RalteVik.Models
{
    public enum Readers { UNKNOWN, MBOX, EML, MSG, DBX, DXL, OST, NSF, EDB, PFC, OLM }

    public enum Writers { UNKNOWN, PST, Office365EWSWriter }

    /// <summary>
    /// Values the whole program shares while it runs.
    /// </summary>
    public static class Common
    {
        public static bool IsDemoVersion = true;
        /// <summary>
        /// The folder under which the plug-ins lie, in Company\InstallerVersion: the program's own.
        /// </summary>
        public static string DynamicDllPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        public static long PST_MAX_SIZE = 50000000000;
        public static bool GET_NXTGRD_MESSAGE_PROPERTIES = false;
        public static bool Login_Button_Click = false;
        public static bool IsFail = false;
        public static bool TIMECHECK = false;
        public static string AppDir_Guid = string.Empty;
        public static string TempFolderPath = Path.GetTempPath();
        public static string ReaderXMLTagName = "Reader";
        public static string WriterXMLTagName = "Writer";
        public static bool ISCOMPLETED = false;
    }

    /// <summary>
    /// Handed to ExportProgress.RegisterCntrlEvents with each reader.
    /// </summary>
    public class ReaderEvents
    {
    }
}

namespace RalteVik
{
    public enum ReportType { None, SingleTier, DualTierInfo, Complete, SmartTransfer }
}

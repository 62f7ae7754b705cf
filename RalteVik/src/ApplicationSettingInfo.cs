/*
 * Holds application-wide settings as static, mutable fields that any code in the assembly can read
 * or overwrite directly. Nothing here assigns them after startup, so each starts as an empty
 * string except CyvaVexWebsite, GacMode (false), ReportTypeInfo (None) and the empty
 * ScanExtensionList. A reader sees whatever value was stored last.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RalteVik
{
    class ApplicationSettingInfo
    {
        internal static string Company = "";
        internal static string Product = "";
        internal static string ProductExeName = "";
        internal static string Version = "";
        internal static string VersionSequence = "";
        internal static string ProductWebsite = "";
        internal static string BuyWebsite = "";
        internal static string HelpWebsite = "";
        internal static string ScanFileExt = "";
        internal static string ReaderName = "";
        internal static string WriterName = "";
        internal static string RDll_Path = "";        
        internal static string WDll_Path = "";        
        internal static string ContactSupportWebsite = "";
        internal static string ProductFacebookLink = "";
        internal static string ProductTwitterLink = "";
        internal static string ProductGoogleplusLink = "";
        internal static string ProductYoutubeLink = "";
        /// <summary>
        /// String.Empty is the same value as the "" used by the other fields.
        /// </summary>
        internal static string Temp_Path = String.Empty;

        internal static string CyvaVexWebsite = "www.vendor.example";
        internal static string TempPathForDownloadUpdate = "";
        internal static string UpdateLink = "";
        internal static string ReportIssueLink = "";
        internal static bool GacMode = false;
        internal static string HelpContent = "";
        internal static string InstallerVersion = "";
        /// <summary>
        /// None is the starting value until other code sets a report type.
        /// </summary>
        internal static ReportType ReportTypeInfo = ReportType.None;

        /// <summary>
        /// ArrayList is untyped, so callers get elements back as object and must cast them.
        /// </summary>
        internal static ArrayList ScanExtensionList = new ArrayList();

       
    }
}

/*
 * Part of the export form: it finds the reader and writer plugin classes, builds their parameters,
 * picks PST output names and handles the events a reader raises while it scans a source. Plugin
 * class and DLL names come from the embedded Reader and Writer XML resources, and CreateScanParams
 * and CreateWriterParameters fill the objects those plugins take. RegisterCntrlEvents wires the
 * reader's events to the handlers at the end of the class. Folder events are cached in
 * m_poolFolders by folder ID and, for a PST writer that is not in single-folder mode, passed to
 * m_IWriterObj. Mail events go through ExportItem and then wait on pauseevent. The handlers share
 * Reader, Writer, CurrentFile, isSingleTon and m_poolFolders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using Independentsoft.Exchange;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using RalteVik.Models;
using TORTEZA.Reader.Reader2;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Reader;
using TORTEZA.Writer.SysWriterCommon;
using TORTEZA.Writer;
using TORTEZA.MailExaminerCommon;
using Folder = TORTEZA.SysMessagingItems.Folder;
using Mailbox = TORTEZA.SysMessagingItems.Mailbox;
using TORTEZA.SysMessagingItems;
using System.Net.Mail;

namespace RalteVik
{
    public partial class ExportProgress : Form
    {

        private string CalculateDuration(string Start_Time, string End_Time)
        {
            TimeSpan time_diff = new TimeSpan();
            string duration = string.Empty;
            int hour = 0, day = 0;
            try
            {
                // An empty or null End_Time returns an empty string at once, so an export that has
                // not finished shows no duration.
                if (!string.IsNullOrEmpty(End_Time))
                {
                    DateTime dt_start = Convert.ToDateTime(Start_Time);
                    DateTime dt_end = Convert.ToDateTime(End_Time);

                    // Subtracting the start from the end gives a TimeSpan, and its Days, Hours,
                    // Minutes and Seconds parts are read out separately.
                    time_diff = dt_end - dt_start;
                    day = time_diff.Days;
                    hour = time_diff.Hours;

                    // The parts are joined with no zero padding. For example, a start of 10:00:00
                    // and an end of 12:05:07 on the next day give "1:2:5:7".
                    duration = day + ":" + hour + ":" + time_diff.Minutes + ":" + time_diff.Seconds;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                // If either time cannot be parsed, the error is logged and duration is still
                // empty, so the caller gets an empty string.
                m_LogObj.LogError("Export_Progress", "CalculateDuration", e);
            }
            return duration;
        }

        private static double CalculateSize(FileInfo fileinfo)
        {
            double size = 0.0;
            string fsize = string.Empty;
            try
            {
                // The size is given in kilobytes and formatted to at most two decimals. For
                // example, 1536 bytes gives 1.5, and 1048576 bytes gives 1024.
                if (fileinfo.Length >= 1024)
                    fsize = String.Format("{0:##.##}", fileinfo.Length / 1024.0);
                else
                    fsize = String.Format("{0:##.##}", "1");

                if (!string.IsNullOrEmpty(fsize))
                {
                    // The formatted text is parsed back into a double, so the two-decimal rounding
                    // is carried into the returned value. Both steps use the current culture.
                    size = Convert.ToDouble(fsize);
                }
            }
            catch (Exception e)
            {
                // If formatting or parsing fails, the error is logged and 0.0 is returned.
                m_LogObj.LogError("Export_Progress", "CalculateSize", e);
            }
            return size;
        }

        internal void ClearTempFiles(string p_path, string p_readerPath)
        {
            string[] fileList;
            try
            {
                // aTimer is stopped before anything is deleted.
                aTimer.Stop();
                if (Directory.Exists(p_path))
                {
                    fileList = Directory.GetFiles(p_path);
                    // Each file is deleted inside its own try block, so a locked file is logged
                    // and the loop goes on to the next file.
                    for (int counter = 0; counter < fileList.Length; counter++)
                    {
                        try
                        {
                            if (File.Exists(fileList[counter])) File.Delete(fileList[counter]);
                        }
                        catch (Exception err)
                        {
                            m_LogObj.LogError("Export_Progress", "ClearTempFiles", err);
                        }
                    }
                }
                // The recursive delete removes any subfolders that are left. If it throws, the
                // outer catch logs the error and the sibling folders next to the reader path are
                // not cleared.
                if (Directory.Exists(p_path)) Directory.Delete(p_path, true);
                // The folders searched are the siblings inside the folder that holds p_readerPath,
                // not folders inside p_readerPath itself.
                string path = Path.GetDirectoryName(p_readerPath);
                DirectoryInfo folder = new DirectoryInfo(path);
                DirectoryInfo[] folders = folder.GetDirectories();

                for (int counter = 0; counter < folders.Length; counter++)
                {
                    // Only the sibling folders named exactly "temp" or "TORTEZA_Temp" next to the
                    // reader path are cleared. The comparison is case-sensitive.
                    if (folders[counter].Name.Equals("temp") || folders[counter].Name.Equals("TORTEZA_Temp"))
                    {
                        fileList = Directory.GetFiles(folders[counter].FullName);
                        for (int inCount = 0; inCount < fileList.Length; inCount++)
                        {
                            try
                            {
                                if (File.Exists(fileList[inCount])) File.Delete(fileList[inCount]);
                            }
                            catch (Exception err)
                            {
                                m_LogObj.LogError("Export_Progress", "ClearTempFiles", err);
                            }
                        }
                        // Once its files are removed one by one, the matching folder is deleted
                        // recursively together with its subfolders.
                        Directory.Delete(folders[counter].FullName, true);
                    }
                }
            }
            catch (Exception err)
            {
                m_LogObj.LogError("Export_Progress", "ClearTempFiles", err);
            }
        }

        /// <summary>
        /// get details from Reader.xml
        /// </summary>
        /// <param name="p_FactoryClassName"></param>
        /// <param name="p_DllName"></param>
        private static void GetClassNameFromReaderXMLFile(out string p_FactoryClassName, out string p_DllName, string p_DynamicDllPath)
        {
            // Both out values start empty, so an error or a missing match leaves empty strings,
            // apart from the path handling further down.
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            XmlNodeList nodeList = null;
            XmlDocument objXMLDocument = null;
            string readerName = string.Empty, extList = string.Empty;
            string readerAssemblyInfo = string.Empty;
            try
            {
                // The first configured scan extension gets a leading "*". For example, ".pst"
                // becomes "*.pst", which is then looked for as a case-insensitive substring of a
                // node's Extensions attribute.
                extList = "*" + ApplicationSettingInfo.ScanExtensionList[0].ToString();
                readerName = ApplicationSettingInfo.ReaderName;
                string strXML = RalteVik.Properties.Resources.Reader.ToString();

                if (!string.IsNullOrEmpty(strXML))
                {
                    objXMLDocument = new XmlDocument();
                    objXMLDocument.LoadXml(strXML);
                    // The XML is read from the embedded Reader resource, so no file on disk is
                    // needed for the lookup.
                    nodeList = objXMLDocument.GetElementsByTagName(Common.ReaderXMLTagName);
                    if (nodeList != null && nodeList.Count > 0)
                    {
                        foreach (XmlNode node in nodeList)
                        {
                            // A node is considered only if it has Name, ClassName and Dll
                            // attributes. ReaderAssemblyInfo is read from the node that matches.
                            if (node != null && node.Name.ToLower() == Common.ReaderXMLTagName.ToLower() && node.Attributes["Name"] != null && node.Attributes["ClassName"] != null && null != node.Attributes["Dll"])
                            {
                                if (!string.IsNullOrEmpty(extList))
                                {
                                    // A configured reader name takes priority and is matched
                                    // case-insensitively. The extension is only compared when no
                                    // reader name is set.
                                    if (!string.IsNullOrEmpty(readerName))
                                    {
                                        if (readerName.ToLower() == node.Attributes["Name"].Value.ToLower())
                                        {
                                            p_FactoryClassName = node.Attributes["ClassName"].Value;
                                            p_DllName = node.Attributes["Dll"].Value;
                                            readerName = node.Attributes["Name"].Value;
                                            readerAssemblyInfo = node.Attributes["ReaderAssemblyInfo"].Value;
                                            // The first node that matches wins, and the loop
                                            // stops.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (node.Attributes["Extensions"].Value.ToLower().Contains(extList.ToLower()))
                                        {
                                            p_FactoryClassName = node.Attributes["ClassName"].Value;
                                            p_DllName = node.Attributes["Dll"].Value;
                                            readerName = node.Attributes["Name"].Value;
                                            readerAssemblyInfo = node.Attributes["ReaderAssemblyInfo"].Value;
                                            break;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(readerName))
                                {
                                    if (node.Attributes["Name"].Value.ToLower() == readerName.ToLower())
                                    {
                                        p_FactoryClassName = node.Attributes["ClassName"].Value;
                                        p_DllName = node.Attributes["Dll"].Value;
                                        readerName = node.Attributes["Name"].Value;
                                        readerAssemblyInfo = node.Attributes["ReaderAssemblyInfo"].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // If the DLL is found in p_DynamicDllPath, its full path is returned. For example,
                // "C:\Plugins\" and "R.dll" give "C:\Plugins\R.dll".
                if (!File.Exists(p_DynamicDllPath.TrimEnd('\\') + "\\" + p_DllName))
                {
                    // If the DLL is not in that folder and GAC mode is on, the ReaderAssemblyInfo
                    // value is returned in place of a file name. Otherwise the bare Dll value is
                    // left.
                    if (ApplicationSettingInfo.GacMode) p_DllName = readerAssemblyInfo;
                }
                else
                {
                    p_DllName = p_DynamicDllPath.TrimEnd('\\') + "\\" + p_DllName;
                }
            }
            catch (Exception e)
            {
                // Errors are logged, and the out values keep whatever had been assigned before the
                // failure.
                m_LogObj.LogError("Export_Progress", "GetClassNameFromReaderXMLFile", e);
            }
            finally
            {
                objXMLDocument = null;
                nodeList = null;
            }
        }

        /// <summary>
        /// get details from Writer.XML
        /// </summary>
        /// <param name="p_FactoryClassName"></param>
        /// <param name="p_DllName"></param>
        private static void GetClassNameFromWriterXMLFile(out string p_FactoryClassName, out string p_DllName, string p_DynamicDllPath)
        {
            p_FactoryClassName = string.Empty;
            p_DllName = string.Empty;
            XmlDocument objXMLDocument = null;
            XmlNodeList nodeList = null;
            string writerName = string.Empty;
            string writerAssemblyInfo = string.Empty;
            try
            {
                // Writers are matched only by the configured writer name, compared
                // case-insensitively. There is no extension fallback as there is for readers.
                writerName = ApplicationSettingInfo.WriterName;
                string strXML = RalteVik.Properties.Resources.Writer.ToString();

                if (!string.IsNullOrEmpty(strXML))
                {
                    objXMLDocument = new XmlDocument();
                    objXMLDocument.LoadXml(strXML);
                    nodeList = objXMLDocument.GetElementsByTagName(Common.WriterXMLTagName);

                    foreach (XmlNode node in nodeList)
                    {
                        // A node must have Name, Dll and ClassName attributes. WriterAssemblyInfo
                        // is read from the node that matches.
                        if (node != null && node.Name.ToLower() == Common.WriterXMLTagName.ToLower() && node.Attributes["Name"] != null && node.Attributes["Dll"] != null && null != node.Attributes["ClassName"])
                        {
                            if (node.Attributes["Name"].Value.ToLower() == writerName.ToLower())
                            {
                                p_FactoryClassName = node.Attributes["ClassName"].Value;
                                p_DllName = node.Attributes["Dll"].Value;
                                writerAssemblyInfo = node.Attributes["WriterAssemblyInfo"].Value;
                                break;
                            }
                        }
                    }
                }
                // The DLL name is resolved the same way as for the reader: the full path if the
                // file exists, or else the assembly info in GAC mode.
                if (!File.Exists(p_DynamicDllPath.TrimEnd('\\') + "\\" + p_DllName))
                {
                    if (ApplicationSettingInfo.GacMode) p_DllName = writerAssemblyInfo;
                }
                else
                {
                    p_DllName = p_DynamicDllPath.TrimEnd('\\') + "\\" + p_DllName;
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "GetClassNameFromWriterXMLFile", e);
            }
            finally
            {
                objXMLDocument = null;
                nodeList = null;
            }
        }

        private static Object[] GetReaderDetails(Readers p_Reader)
        {
            // The array always has four slots. If the enum member has no Description attribute,
            // all four stay null.
            Object[] readerDetails = new Object[4];
            try
            {
                String enumResult = p_Reader.ToString();
                // The enum member's field is found by its name, so the Description attribute on
                // that member can be read.
                FieldInfo fi = p_Reader.GetType().GetField(enumResult);

                DescriptionAttribute[] attr = (DescriptionAttribute[])
                                   fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attr != null && attr.Length > 0)
                {
                    // The description is split on ';' into four parts. For example, "A;B;C;D"
                    // fills the slots with A, B, C and D. If there are fewer than four parts, the
                    // indexing throws and the method returns null.
                    String[] custParam = attr[0].Description.Split(new char[] { ';' });
                    readerDetails[0] = custParam[0];
                    readerDetails[1] = custParam[1];
                    readerDetails[2] = custParam[2];
                    readerDetails[3] = custParam[3];
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "GetReaderDetails", e);
                // Null, not an empty array, tells the caller that the lookup failed.
                return null;
            }
            return readerDetails;
        }

        private static Object[] GetWriterDetails(Writers p_Writer)
        {
            // Works like GetReaderDetails, but reads the Description attribute of a Writers
            // member.
            Object[] writerDetails = new Object[4];
            try
            {
                String enumResult = p_Writer.ToString();
                FieldInfo fi = p_Writer.GetType().GetField(enumResult);

                DescriptionAttribute[] attr = (DescriptionAttribute[])
                                   fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attr != null && attr.Length > 0)
                {
                    // The description must have at least four ';'-separated parts. Otherwise the
                    // method logs the error and returns null.
                    String[] custParam = attr[0].Description.Split(new char[] { ';' });
                    writerDetails[0] = custParam[0];
                    writerDetails[1] = custParam[1];
                    writerDetails[2] = custParam[2];
                    writerDetails[3] = custParam[3];
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "GetWriterDetails", e);
                return null;
            }
            return writerDetails;
        }

        private void CreateScanParams(ReaderScanParam p_objReaderScanParam, ref CreateParam p_objGenCreateParam, Object p_objFileObject, Object[] p_objParams)
        {
            MethodBase m = MethodInfo.GetCurrentMethod();
            try
            {
                // An NSF reader gets the NSFCreateParam type, and every other reader gets the base
                // CreateParam.
                if (Reader == Readers.NSF)
                {
                    p_objGenCreateParam = new NSFCreateParam();
                }
                else
                    p_objGenCreateParam = new CreateParam();

                if (p_objGenCreateParam != null)
                {
                    string destinationPath = Guid.NewGuid().ToString();
                    // Source, deserialise, extra-file and type values are copied from the scan
                    // parameters. The destination is always the form's TempPath.
                    p_objGenCreateParam.m_strSourcePath = p_objReaderScanParam.FILE_PATH;
                    p_objGenCreateParam.m_strDeSerialiseFilePath = p_objReaderScanParam.DESERIALIZE_FILE_PATH;
                    p_objGenCreateParam.m_ExtraFilesPath = p_objReaderScanParam.EXTRA_FILE_PATH;
                    p_objGenCreateParam.m_strFileType = p_objReaderScanParam.READER_TYPE;
                    p_objGenCreateParam.m_strDestinationPath = TempPath;
                }
                if (p_objGenCreateParam != null && !string.IsNullOrEmpty(p_objGenCreateParam.m_strDestinationPath))
                {
                    // The temporary destination folder is created before the reader is given the
                    // parameters.
                    Directory.CreateDirectory(p_objGenCreateParam.m_strDestinationPath);
                }
                // p_objParams must have at least two slots: slot 0 gets the create parameters and
                // slot 1 gets a fixed identifier string.
                p_objParams[0] = p_objGenCreateParam;
                p_objParams[1] = "{01B5D572-D8B6-4ae0-95A2-01AA812F54B4}";
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", m.Name, e);
            }
        }

        private CreateWriterParams CreateWriterParameters(Writers Writer, string p_filename)
        {
            CreateWriterParams dynWriterParm = null;
            try
            {
                // Only a PST writer gets its fields filled here. Any other writer gets a
                // CreateWriterParams with its default values.
                dynWriterParm = new CreateWriterParams();
                if (Writer == Writers.PST)
                {
                    SetPSTExprtParams(DestinationFolderPath, p_filename, ref dynWriterParm);
                    // ExportFileExtension is set to ".pst" after the destination path and
                    // DestinationFileName have been worked out.
                    ExportFileExtension = ".pst";
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "CreateWriterParameters", e);
            }
            return dynWriterParm;
        }

        #region Setting PST Export Parameters

        private static bool SetPSTExprtParams(string p_strDestPath, string File_name, ref CreateWriterParams p_writerParam)
        {
            string destPath = string.Empty;

            // A null parameter object returns false before any name processing.
            if (p_writerParam == null)
                return false;

            try
            {
                int index;
                // MBOX names are cut at the last ".pst". For example, "box.pst" becomes "box". An
                // empty name gets a fixed default.
                if (Reader == Readers.MBOX)
                {
                    if (!string.IsNullOrEmpty(File_name))
                    {
                        if (File_name.Contains(".pst"))
                        {
                            index = File_name.LastIndexOf(".pst");
                            if (index >= 0)
                                File_name = File_name.Substring(0, index);
                        }
                    }
                    else
                        File_name = "CyvaVex";
                }
                else if (Reader == Readers.EML || Reader == Readers.MSG)
                {
                    // EML and MSG names lose their extension only if they contain ".eml" or
                    // ".msg". For example, "a.msg" becomes "a".
                    if (!string.IsNullOrEmpty(File_name))
                    {
                        if (File_name.Contains(".eml") || File_name.Contains(".msg"))
                        {
                            File_name = Path.GetFileNameWithoutExtension(File_name);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // For other readers, everything from the last dot on is removed. For
                        // example, "archive.v2.nsf" becomes "archive.v2".
                        if (File_name.Contains("."))
                        {
                            index = File_name.LastIndexOf(".");
                            if (index >= 0)
                                File_name = File_name.Substring(0, index);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while cutting the name falls back to
                        // Path.GetFileNameWithoutExtension.
                        File_name = Path.GetFileNameWithoutExtension(File_name);
                    }
                }

                // A name that still contains ".pst" is used as it is. For example, EML "x.pst.eml"
                // becomes "x.pst", which gives "dest\x.pst". Any other name gets ".pst" added.
                if (File_name.Contains(".pst"))
                {
                    destPath = p_strDestPath.TrimEnd('\\') + "\\" + File_name;
                }
                else
                {
                    destPath = p_strDestPath.TrimEnd('\\') + "\\" + File_name + ".pst";
                }

                // If the target already exists, a free "name(n).pst" is chosen. For example,
                // "dest\box.pst" becomes "dest\box(1).pst". DestinationFileName is set from the
                // final path in both cases.
                if (File.Exists(destPath))
                {
                    destPath = GetNewFilePathIfFileAlreadyExists(destPath);
                    DestinationFileName = Path.GetFileName(destPath);
                }
                else
                {
                    DestinationFileName = Path.GetFileName(destPath);
                }

                // PST output is written in ANSI mode with no subtype.
                p_writerParam.objMode = Mode.ANSI;
                p_writerParam.p_strPath = destPath;
                p_writerParam.objWriterSubTypes = WriterSubTypes.None;
                // Common.PST_MAX_SIZE is used when it is not zero. Otherwise the size limit falls
                // back to 50000000000.
                if (Common.PST_MAX_SIZE != default(long)) p_writerParam.SizeLimit = Common.PST_MAX_SIZE;
                else
                    p_writerParam.SizeLimit = 50000000000;
            }
            catch (Exception e)
            {
                // Any failure is logged and returns false, and the fields set before the failure
                // stay as they are.
                m_LogObj.LogError("Export_Progress", "SetPSTExprtParams", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// To get the new file path if file already exists 
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        internal static string GetNewFilePathIfFileAlreadyExists(string DestinationFilePath)
        {
            string NewFilePath = null;
            try
            {
                string tempDestPath = DestinationFilePath;
                // A null or empty path returns null before any lookup.
                if (string.IsNullOrEmpty(DestinationFilePath))
                {
                    return null;
                }
                // GetNewFileName returns only a file name. The folder part is taken from the
                // original path, up to its last backslash, and joined to it.
                string NewFileName = GetNewFileName(tempDestPath);
                NewFilePath = tempDestPath.Substring(0, tempDestPath.LastIndexOf('\\'));
                NewFilePath = NewFilePath + "\\" + NewFileName;
                bool isLongPath = IsLongFilePath(NewFilePath);
                // If the new path is over the length limit, the base name is shortened by the
                // number of characters the suffix added. A free name is then searched for again,
                // which can add a new "(n)" suffix.
                if (isLongPath)
                {
                    // The trim count is the new path length minus the old one. For example, "(1)"
                    // adds 3, so 3 characters come off the base name.
                    NewFileName = TrimNCharsInFileName(NewFileName, NewFilePath.Length - tempDestPath.Length);
                    NewFilePath = tempDestPath.Substring(0, tempDestPath.LastIndexOf('\\'));
                    NewFilePath = NewFilePath + "\\" + NewFileName;
                    NewFileName = GetNewFileName(NewFilePath);
                    NewFilePath = tempDestPath.Substring(0, tempDestPath.LastIndexOf('\\'));
                    NewFilePath = NewFilePath + "\\" + NewFileName;
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "GetNewFilePathIfFileAlreadyExists", e);
            }
            return NewFilePath;
        }

        /// <summary>
        /// To get the new file Name if file already exists 
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        internal static string GetNewFileName(string FilePath)
        {
            string RetVal = null;
            int counter = 0;
            string path = null, FileName = null, FileExt = null, NewFileName = null, NewFilePath = null;
            try
            {
                // The folder part is found by the last backslash. A path with no backslash makes
                // Substring throw, and the method returns null after logging the error.
                path = FilePath.Substring(0, FilePath.LastIndexOf('\\'));
                path = path.TrimEnd('\\');
                FileName = Path.GetFileNameWithoutExtension(FilePath);
                FileExt = Path.GetExtension(FilePath);
                if (!string.IsNullOrEmpty(FileExt))
                {
                    if (!FileExt.Contains("."))
                    {
                        FileExt = "." + FileExt;
                    }
                }
                NewFileName = FileName;
                RetVal = FileName;
                NewFilePath = path.TrimEnd('\\') + "\\" + NewFileName + FileExt;
                // The counter starts at 1 and goes up until no file with that name exists. For
                // example, "a.pst", "a(1).pst" and "a(2).pst" existing gives "a(3).pst".
                while (File.Exists(NewFilePath))
                {
                    counter += 1;
                    NewFileName = FileName + "(" + counter + ")";
                    NewFilePath = path.TrimEnd('\\') + "\\" + NewFileName + FileExt;
                }
                // The result is the file name with its extension, without the folder. If the
                // original name is free, it comes back unchanged.
                RetVal = NewFileName + FileExt;
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "GetNewFileName", e);
            }
            return RetVal;
        }

        /// <summary>
        /// To return if the file path is long or not based on the path length 
        /// </summary>
        /// <param name="DestinationFilePath"></param>
        /// <returns></returns>
        internal static bool IsLongFilePath(string DestinationFilePath)
        {
            bool RetVal = false;
            try
            {
                // Null or empty input returns false.
                if (!string.IsNullOrEmpty(DestinationFilePath))
                {
                    if (DestinationFilePath.Length > 254)  // The actual file path size for destination file path should be 255 so, the last value string "\0" will not be counted in path size
                    {
                        RetVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "IsLongFilePath", e);
            }
            finally
            {
                DestinationFilePath = null;
            }
            return RetVal;
        }

        /// <summary>
        /// To remove the x number of characters from the FileName , here x refers the NumOfCharsToTrim  
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="NumOfCharsToTrim"></param>
        /// <returns></returns>
        private static string TrimNCharsInFileName(string FileName, int NumOfCharsToTrim)
        {
            string RetVal = null;
            try
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    // The name is split at its last dot, so the extension stays and only the base
                    // name is shortened.
                    string ext = FileName.Substring(FileName.LastIndexOf('.'));
                    string temp = FileName.Substring(0, FileName.LastIndexOf('.'));
                    // Characters are removed from the end of the base name. For example,
                    // "report(1).pst" with 3 gives "report.pst". A name with no dot, or a trim
                    // longer than the base name, throws, and the method returns null after logging
                    // the error.
                    FileName = temp.Substring(0, temp.Length - NumOfCharsToTrim);
                    RetVal = FileName + ext;
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "TrimNCharsInFileName", e);
            }
            return RetVal;
        }
        #endregion

        private void RegisterCntrlEvents(IReader2 p_IReaderObj, ReaderEvents p_RdrEvents)
        {
            if (null != p_IReaderObj)
            {
                // Each handler is removed before it is added again, so calling this twice on the
                // same reader does not make those handlers run twice per event.
                p_IReaderObj.eGetMail -= new MailFound(p_IReaderObj_eGetMail);
                p_IReaderObj.eventCalendarFound -= new CalendarFound(p_IReaderObj_eventCalendarFound);
                p_IReaderObj.eventContactFound -= new ContactFound(p_IReaderObj_eventContactFound);
                p_IReaderObj.eventJournalFound -= new JournalFound(p_IReaderObj_eventJournalFound);
                p_IReaderObj.eventTaskFound -= new TaskFound(p_IReaderObj_eventTaskFound);
                p_IReaderObj.eventNoteFound -= new NoteFound(p_IReaderObj_eventNoteFound);
                p_IReaderObj.eventDistListFound -= new DistributionListFound(p_IReaderObj_eventDistListFound);
                p_IReaderObj.eGetFolder -= new FolderFound(p_IReaderObj_eGetFolder);
                p_IReaderObj.eGetPercentage -= new UpdatePercentage(p_IReaderObj_eGetPercentage);

                p_IReaderObj.eGetMail += new MailFound(p_IReaderObj_eGetMail);
                p_IReaderObj.eventCalendarFound += new CalendarFound(p_IReaderObj_eventCalendarFound);
                p_IReaderObj.eventContactFound += new ContactFound(p_IReaderObj_eventContactFound);
                p_IReaderObj.eventJournalFound += new JournalFound(p_IReaderObj_eventJournalFound);
                p_IReaderObj.eventTaskFound += new TaskFound(p_IReaderObj_eventTaskFound);
                p_IReaderObj.eventNoteFound += new NoteFound(p_IReaderObj_eventNoteFound);
                p_IReaderObj.eventDistListFound += new DistributionListFound(p_IReaderObj_eventDistListFound);
                p_IReaderObj.eGetFolder += new FolderFound(p_IReaderObj_eGetFolder);
                p_IReaderObj.eGetPercentage += new UpdatePercentage(p_IReaderObj_eGetPercentage);
                // eGetMailbox is added without being removed first, so each call to this method
                // adds the handler again.
                p_IReaderObj.eGetMailbox += new MailboxFound(p_IReaderObj_eGetMailbox);
            }
        }

        private void p_IReaderObj_eGetMailbox(object p_obj)
        {
            // The event object is cast to Mailbox, and its name is kept in m_MailboxName for later
            // use.
            Mailbox objMailbox = (Mailbox)p_obj;
            m_MailboxName = objMailbox.m_strMailboxName;
        }

        private void p_IReaderObj_eGetPercentage(int p_iPercentatge)
        {
            // Only OLM and DBX readers move the progress bar from this event. Other readers'
            // percentages are ignored here.
            if (Reader == Readers.OLM || Reader == Readers.DBX)
            {
                // With a single source file, the bar is set to a fixed 50, whatever the reported
                // value.
                if (files.Count == 1)
                {
                    this.UpdateProgressbar(50);
                }
                else
                {
                    if (Reader == Readers.DBX)
                    {
                        // For DBX with several files, the first event moves the bar to 10.
                        // Incrementing m_iCount makes this step happen only once.
                        if (m_iCount == 1)
                        {
                            this.UpdateProgressbar(10);
                            m_iCount++;
                        }

                    }

                    // The reader's percentage for the current file is turned into overall progress
                    // across all the files before the bar is updated.
                    int iPercentage = this.CalculatePercentage_Filewise(p_iPercentatge);
                    this.UpdateProgressbar(iPercentage);
                }
            }
        }

        private void p_IReaderObj_eGetFolder(Object p_obj)
        {
            string pathEML = string.Empty, pathNSF = string.Empty;
            Folder objFolder = null;
            try
            {
                // The folder pool is created on first use and is kept across events, so parent
                // folders seen earlier can be looked up.
                if (m_poolFolders == null) m_poolFolders = new Dictionary<string, Folder>();

                // In Complete report mode, the folder path is kept from the reader, apart from the
                // EDB to Office 365 case below.
                if (ApplicationSettingInfo.ReportTypeInfo == ReportType.Complete)
                {
                    if (p_obj != null)
                    {
                        TORTEZA.SysMessagingItems.Folder objReaderFolder = (TORTEZA.SysMessagingItems.Folder)p_obj;

                        if (Reader == Readers.EDB && Writer == Writers.Office365EWSWriter)
                        {
                            // The loop keeps only the last path segment of CurrentFile. For
                            // example, "D:\data\store.edb" gives "store.edb", and then "store".
                            string[] temp = CurrentFile.Split('\\');
                            for (int i = 1; i <= temp.Length; i++)
                            {
                                if (i == temp.Length)
                                {
                                    m_fileName = temp[i - 1];
                                }
                            }

                            m_fileName = Path.GetFileNameWithoutExtension(m_fileName);
                            // The source file name is put in front of the folder path. For
                            // example, "\Inbox" becomes "\store\Inbox", so each EDB gets its own
                            // top folder.
                            objReaderFolder.m_folderPath = '\\' + m_fileName + '\\' + objReaderFolder.m_folderPath.TrimStart('\\');
                        }

                        if (objFolder == null) objFolder = new Folder();

                        // The reader's folder is cloned into a new Folder, and that new object is
                        // the one pooled and later changed.
                        objFolder.Clone(objReaderFolder);
                        // Only folders with a non-empty ID are pooled. For a duplicate ID, the
                        // first folder stays and later ones are not pooled.
                        if (objReaderFolder.m_objFolderID != null && !string.IsNullOrEmpty(objReaderFolder.m_objFolderID.m_strFolderID))
                        {
                            if (!m_poolFolders.ContainsKey(objReaderFolder.m_objFolderID.m_strFolderID))
                            {
                                m_poolFolders.Add(objReaderFolder.m_objFolderID.m_strFolderID, objFolder);
                            }
                        }
                    }
                }
                else
                {
                    if (p_obj != null)
                    {
                        TORTEZA.SysMessagingItems.Folder objReaderFolder = (TORTEZA.SysMessagingItems.Folder)p_obj;
                        if (objFolder == null) objFolder = new Folder();

                        objFolder.Clone(objReaderFolder);
                        if (objReaderFolder.m_objFolderID != null && !string.IsNullOrEmpty(objReaderFolder.m_objFolderID.m_strFolderID))
                        {
                            if (Reader == Readers.MBOX)
                            {
                                // MBOX folders keep only their last path segment. For example,
                                // "\a\b\Inbox" becomes "\Inbox".
                                if (!string.IsNullOrEmpty(objFolder.m_folderPath)) pathEML = Path.GetFileName(objFolder.m_folderPath);

                                if (!string.IsNullOrEmpty(pathEML)) objFolder.m_folderPath = "\\" + pathEML;
                            }
                            else
                                if (Reader == Readers.EML || Reader == Readers.MSG || Reader == Readers.DXL)
                                {
                                    // In single-folder mode, every EML, MSG or DXL folder maps to
                                    // "\All Mails".
                                    if (isSingleTon)
                                    {
                                        //This code is added since for multiple files in a folder system does the writing of emails in a single folder in PST.
                                        objFolder.m_folderPath = "\\All Mails";
                                    }
                                    else
                                    {
                                        // When CurrentFile is a file, the folder is named after
                                        // the directory that holds it. For example,
                                        // "C:\mails\x.eml" gives "\mails". A file at a drive root
                                        // gives the root instead.
                                        if (!Directory.Exists(CurrentFile))
                                        {
                                            if (Reader == Readers.EML || Reader == Readers.MSG || Reader == Readers.DXL)
                                            {
                                                DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(CurrentFile));
                                                if (string.IsNullOrEmpty(dirInfo.Name))
                                                {
                                                    objFolder.m_folderPath = "\\" + Path.GetPathRoot(CurrentFile);
                                                }
                                                else
                                                {
                                                    objFolder.m_folderPath = "\\" + dirInfo.Name;
                                                }
                                            }
                                            else
                                            {
                                                DirectoryInfo dirInfo = new DirectoryInfo(objFolder.m_folderPath);
                                                if (string.IsNullOrEmpty(dirInfo.Name))
                                                {
                                                    objFolder.m_folderPath = "\\" + Path.GetPathRoot(CurrentFile);
                                                }
                                                else
                                                {
                                                    objFolder.m_folderPath = "\\" + dirInfo.Name;
                                                }

                                            }
                                        }
                                        else
                                        {
                                            // When CurrentFile is a directory, a path that
                                            // contains the mailbox name is rebuilt from the pooled
                                            // parent's path plus the last segment of the folder
                                            // name, so nested directories keep their structure.
                                            if (objFolder.m_folderPath.Contains(objFolder.m_strMailboxName))
                                            {
                                                string folderPath = string.Empty;
                                                if (Reader == Readers.EML || Reader == Readers.MSG || Reader == Readers.DXL)
                                                {
                                                    // The parent must already be pooled, so it must have
                                                    // been reported earlier. Otherwise the folder is
                                                    // placed at the top level as "\name".
                                                    if (m_poolFolders.ContainsKey(objFolder.m_parentFolderID))
                                                    {
                                                        Folder temp = null;
                                                        m_poolFolders.TryGetValue(objFolder.m_parentFolderID, out temp);
                                                        folderPath = temp.m_folderPath;
                                                        DirectoryInfo dirInfo = new DirectoryInfo(objFolder.m_strFolderName);

                                                        folderPath = folderPath.TrimEnd('\\') + "\\" + dirInfo.Name;
                                                    }
                                                    else
                                                    {
                                                        DirectoryInfo dirInfo = new DirectoryInfo(objFolder.m_strFolderName);

                                                        folderPath = "\\" + dirInfo.Name;
                                                    }
                                                }
                                                else
                                                    folderPath = ProcessFolderStructure_EML_MSG(objFolder);

                                                if (!string.IsNullOrEmpty(folderPath))
                                                {
                                                    objFolder.m_folderPath = folderPath;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (Reader == Readers.DBX)
                                {
                                    // DBX folder paths are rebuilt by ProcessFolderStructure_DBX.
                                    // An empty result keeps the cloned path.
                                    string folderPath = ProcessFolderStructure_DBX(objFolder);

                                    if (!string.IsNullOrEmpty(folderPath))
                                    {
                                        objFolder.m_folderPath = folderPath;
                                    }
                                }
                            // Any folder that still has an empty path falls back to "\All Mails".
                            if (string.IsNullOrEmpty(objFolder.m_folderPath))
                            {
                                objFolder.m_folderPath = "\\All Mails";
                            }

                            if (objReaderFolder.m_objFolderID != null && !string.IsNullOrEmpty(objReaderFolder.m_objFolderID.m_strFolderID))
                            {
                                if (!m_poolFolders.ContainsKey(objReaderFolder.m_objFolderID.m_strFolderID))
                                {
                                    m_poolFolders.Add(objReaderFolder.m_objFolderID.m_strFolderID, objFolder);
                                }
                            }
                        }
                    }
                }

                // Folders are added to the writer at once only for a PST writer when not in
                // single-folder mode.
                if (Writer == Writers.PST)
                {
                    if (!isSingleTon)
                    {

                        m_IWriterObj.AddFolder(objFolder);
                        // The local reference is cleared once the writer has the folder. The
                        // pooled entry still refers to the same object.
                        objFolder = null;
                    }
                }
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eGetFolder", e);
            }
        }

        private void p_IReaderObj_eGetMail(Object p_obj)
        {
            try
            {
                // The item is exported inside the reader's event before control goes back to the
                // reader.
                ExportItem(p_obj);
                // After each item, the handler waits on pauseevent, so while the export is paused
                // the reader stays blocked inside this callback.
                pauseevent.WaitOne();
            }
            catch (Exception e)
            {
                m_LogObj.LogError("Export_Progress", "p_IReaderObj_eGetFolder", e);
            }
        }
    }
}

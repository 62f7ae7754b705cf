// Plain stand-in for the maker's PST writer plug-in. No served package writes PST files, and a
// PST engine would outgrow everything that calls it, so this writer does not produce the PST
// format: it creates the file at the path it is given and records in it, as readable lines,
// every folder it is asked to add and every item it is given. When the file reaches the size
// limit, it goes on in a numbered next file ("name_1.pst", "name_2.pst", ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.PstWriter
{
    public class PstWriter : IWriter
    {
        private readonly string m_strPath;
        private readonly long m_lSizeLimit;
        private readonly HashSet<string> m_folders = new HashSet<string>();
        private StreamWriter m_writer;
        private int m_iPart;

        public event ExportDriveFull OnExportDriveFull;

        public bool DiskFullContinue { set; private get; }

        public PstWriter(CreateWriterParams p_objParams)
        {
            m_strPath = p_objParams.p_strPath;
            m_lSizeLimit = p_objParams.SizeLimit > 0 ? p_objParams.SizeLimit : long.MaxValue;
            Open(m_strPath);
        }

        private void Open(string p_strPath)
        {
            m_writer = new StreamWriter(new FileStream(p_strPath, FileMode.CreateNew, FileAccess.Write), new UTF8Encoding(false));
            m_writer.AutoFlush = true;
            m_writer.WriteLine("PST stand-in file " + Path.GetFileName(p_strPath));
        }

        public bool AddFolder(Folder p_objFolder)
        {
            if (p_objFolder == null || m_writer == null || !m_folders.Add(p_objFolder.m_folderPath ?? string.Empty))
                return false;
            return Record("FOLDER\t" + p_objFolder.m_folderPath);
        }

        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            GenericMessageItem item = p_objParams == null ? null : p_objParams.objGenericMsgItem;
            if (p_objFolder == null || item == null || m_writer == null)
                return false;
            Mail mail = item as Mail;
            DateTime received = mail != null ? mail.ReceivedDateTime : item.SentOn;
            string attachments = string.Join(";", item.Attachments.Select(a => a.FileName));
            return Record(string.Join("\t", "ITEM", p_objFolder.m_folderPath, item.GetType().Name, Clean(item.Subject),
                mail == null ? string.Empty : Clean(mail.SenderEmailAddress), received.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), Clean(attachments)));
        }

        private static string Clean(string p_text)
        {
            return (p_text ?? string.Empty).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        private bool Record(string p_strLine)
        {
            try
            {
                if (m_writer.BaseStream.Length + Encoding.UTF8.GetByteCount(p_strLine) + 2 > m_lSizeLimit)
                {
                    m_writer.Dispose();
                    m_iPart++;
                    Open(Path.Combine(Path.GetDirectoryName(m_strPath), Path.GetFileNameWithoutExtension(m_strPath) + "_" + m_iPart + Path.GetExtension(m_strPath)));
                }
                m_writer.WriteLine(p_strLine);
                return true;
            }
            catch (IOException)
            {
                OnExportDriveFull?.Invoke();
                return false;
            }
        }

        public void Release()
        {
            if (m_writer != null)
                m_writer.Dispose();
            m_writer = null;
        }
    }
}

using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.ExchangeEwsWriter
{
    /// <summary>
    /// The Office 365 writer plug-in: signs in to the mailbox when it is created, then puts each
    /// folder and item it is given into that mailbox through EwsEngine.
    /// </summary>
    public class Office365EwsWriter : IMailboxWriter
    {
        private EwsEngine m_objEngine;
        private readonly bool m_bLoggedIn;

        public event ExportDriveFull OnExportDriveFull;

        public bool DiskFullContinue { set; private get; }

        public Office365EwsWriter(CreateMailboxWriterParams p_objParams)
        {
            m_objEngine = new EwsEngine(p_objParams.tempPath, true);
            if (p_objParams.ISOffice365UserImpersonation)
                m_bLoggedIn = m_objEngine.LoginO365MailBox(p_objParams.userInfo);
            else
                m_bLoggedIn = m_objEngine.LoginO365MailBox(p_objParams.userInfo, false);
        }

        public bool AddFolder(Folder p_objFolder)
        {
            if (p_objFolder == null || !m_bLoggedIn || m_objEngine == null)
                return false;
            // The folder is looked up in the mailbox only once: EwsEngine.AddFolder asks the
            // service every time.
            if (m_objEngine.getFolderID(p_objFolder.m_folderPath) != null)
                return true;
            return m_objEngine.AddFolder(p_objFolder);
        }

        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            if (p_objFolder == null || p_objParams == null || !AddFolder(p_objFolder))
                return false;
            ItemInfo objItemInfo = new ItemInfo();
            return m_objEngine.addItem(m_objEngine.getFolderID(p_objFolder.m_folderPath), p_objParams.objGenericMsgItem, ref objItemInfo);
        }

        public void Release()
        {
            m_objEngine = null;
        }
    }
}

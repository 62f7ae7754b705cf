/*
 * Lazily creates one shared instance that owns a single ExceptionLogger, so every caller of
 * GetInstance logs through the same logger object.
 */
using System.Windows.Forms;
using Logger;

namespace RalteVik
{
    internal class CyvaVexComponentCommonStructure
    {
        static CyvaVexComponentCommonStructure m_objCommonStructures;
        ExceptionLogger m_objLogger;

        #region "Constructor"

        private CyvaVexComponentCommonStructure()
        {
            // The logger is tagged with this class's name once, here, and is never replaced.
            m_objLogger = new ExceptionLogger("CyvaVexComponentCommonStructure");
        }
        #endregion "Constructor"

        #region "public functions"
        internal static CyvaVexComponentCommonStructure GetInstance()
        {
            // The first call builds the instance, and later calls return the same one.
            if (null == m_objCommonStructures)
                m_objCommonStructures = new CyvaVexComponentCommonStructure();
            return m_objCommonStructures;
        }
        internal ExceptionLogger GetLoggerInstance()
        {
            return m_objLogger;
        }
        #endregion "public functions"
    }
}

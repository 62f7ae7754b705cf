/*
 * Wraps one named log4net logger. Errors go out at Error level under a "Class.Method" prefix, with
 * either an exception or a message, and machine and product details go out at Info level.
 */
using System;
using log4net;

namespace Logger
{
    /// <summary>
    /// Writes what it is given to the program's log through log4net, which the program configures
    /// from its config file.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly ILog m_log;

        public ExceptionLogger(string p_strName)
        {
            // A null or empty name falls back to "ExceptionLogger", so all such instances write
            // through the same logger.
            m_log = LogManager.GetLogger(string.IsNullOrEmpty(p_strName) ? "ExceptionLogger" : p_strName);
        }

        public void LogError(string p_strClass, string p_strMethod, Exception p_ex)
        {
            // The exception goes in log4net's exception argument, so the layout can write its
            // stack trace; the message reads, for example, "Update_prompt.OnOwnThread".
            m_log.Error(p_strClass + "." + p_strMethod, p_ex);
        }

        public void LogError(string p_strClass, string p_strMethod, string p_strMessage)
        {
            m_log.Error(p_strClass + "." + p_strMethod + ": " + p_strMessage);
        }

        public void LogMachineDetails()
        {
            // Everything is written as one Info line.
            m_log.Info("Machine: " + Environment.MachineName + ", OS: " + Environment.OSVersion + ", CLR: " + Environment.Version
                + ", 64-bit: " + Environment.Is64BitProcess + ", user: " + Environment.UserName);
        }

        public void LogProductDetails(string p_strText)
        {
            m_log.Info(p_strText);
        }
    }
}

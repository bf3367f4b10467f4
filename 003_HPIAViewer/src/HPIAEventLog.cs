/*
 * Writes application messages to a Windows event log through one lazily created shared instance
 * reached via Instance. The private constructor registers the event source if it is missing, opens
 * the log and reads three app-setting flags that gate error, information and warning entries; any
 * failure along the way turns all three off. Error, Info and Warning format their message with
 * string.Format and swallow every exception, so logging never throws into callers. Close releases
 * the log and clears the shared instance so the next Instance read builds a fresh one, while
 * Dispose only releases the log.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Configuration;

namespace HPIA_Viewer
{
    /// <summary>
    /// Instances come only from the Instance property, since the constructor is private.
    /// </summary>
    class HPIAEventLog : IDisposable
    {
        private const string c_strEventLogName = "IXVEVO QuickLook";
        private const string c_strAppName = "IXVEVO QuickLook";
        private const int c_intMaxRetention = 7;
        private const OverflowAction c_enumOverflowAction = OverflowAction.OverwriteAsNeeded;

        private EventLog i_log;
        /// <summary>
        /// Shared instance; created by the first Instance read and reset to null by Close.
        /// </summary>
        private static HPIAEventLog g_HPIAEventLog = null;
        private bool i_blnLogError;
        private bool i_blnLogInfo;
        private bool i_blnLogWarning;

        private HPIAEventLog()
        {
            try
            {
                // The source has to be registered before the log object can write under it.
                if (!EventLog.SourceExists(c_strAppName))
                    EventLog.CreateEventSource(c_strAppName, c_strEventLogName);

                i_log = new EventLog(c_strEventLogName);
                i_log.Source = c_strAppName;
                i_log.ModifyOverflowPolicy(c_enumOverflowAction, c_intMaxRetention);

                // A missing setting reaches Convert.ToBoolean as a null string and yields false;
                // any value other than "true" or "false" throws, and the catch then disables all
                // three kinds.
                i_blnLogError = Convert.ToBoolean(ConfigurationManager.AppSettings["LogError"]);
                i_blnLogInfo = Convert.ToBoolean(ConfigurationManager.AppSettings["LogInfo"]);
                i_blnLogWarning = Convert.ToBoolean(ConfigurationManager.AppSettings["LogWarning"]);
            }
            //if logging is wrong, just disable it
            catch (Exception) 
            {
                i_blnLogError = false;
                i_blnLogInfo = false;
                i_blnLogWarning = false;
            }
        }

        public void Error(Exception ex, string strAppMessage, params object[] values)
        {
            try
            {
                // Allow to return with no action if logging disabled
                if (!i_blnLogError)
                    return;

                // With ex null only the description is written; otherwise message, source, stack
                // trace and any inner exception follow, separated by blank lines.
                strAppMessage = string.Format(strAppMessage, values);

                StringBuilder sb = new StringBuilder();
                sb.Append("Description = " + strAppMessage);
                if (ex != null)
                {
                    sb.Append("\n\nError = " + ex.Message);
                    sb.Append("\n\nError Source = " + ex.Source);
                    sb.Append("\n\nStack Trace = " + ex.StackTrace);
                    if (ex.InnerException != null)
                        sb.Append("\nInnerException Trace = " + ex.InnerException);
                }

                i_log.WriteEntry(sb.ToString(), EventLogEntryType.Error);
            }
            catch (Exception) { }   // Ignore any log failures!
        }

        public void Info(string strMessage, params object[] values)
        {
            try
            {
                // Unlike Error, the message is formatted before the flag is checked, so a bad
                // format string is caught here even when information logging is off.
                strMessage = string.Format(strMessage, values);

                if (i_blnLogInfo)
                    i_log.WriteEntry(strMessage, EventLogEntryType.Information);
            }
            catch (Exception) { }   // Ignore any log failures!
        }

        public void Warning(string strMessage, params object[] values)
        {
            try
            {
                strMessage = string.Format(strMessage, values);

                if (i_blnLogWarning)
                    i_log.WriteEntry(strMessage, EventLogEntryType.Warning);
            }
            catch (Exception) { }   // Ignore any log failures!
        }

        /// <summary>
        /// After Close, i_log is null, so a second Close throws inside the try and is ignored.
        /// </summary>
        public void Close()
        {
            try
            {
                i_log.Close();
                i_log.Dispose();
                i_log = null;
                g_HPIAEventLog = null;
            }
            catch (Exception) { }   // Ignore any log failures!
        }

        public void Dispose()
        {
            try
            {
                // Dispose leaves the shared instance set, so Instance keeps returning this object.
                if (i_log != null) 
                {
                    i_log.Close();
                    i_log.Dispose();
                }
            }
            catch (Exception) { }   // Ignore any log failures!
        }

        /// <summary>
        /// The first read, and the first read after Close, constructs a new instance.
        /// </summary>
        public static HPIAEventLog Instance
        {
            get
            {
                if (g_HPIAEventLog == null)
                    g_HPIAEventLog = new HPIAEventLog();           

                return g_HPIAEventLog;
            }
        }
    }
}

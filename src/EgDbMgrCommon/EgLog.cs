/*
 * Appends text lines to a file built from a shared folder, a name and an extension, and a
 * diagnostics switch decides whether level 0 messages are kept.
 */
using System;
using System.IO;

namespace EgDbMgrCommon
{
    // a log file <UserPath>/<name>.<ext>; UserPath is one folder shared by every log
    public class EgLog
    {
        private static string m_szUserPath = Directory.GetCurrentDirectory();
        private string m_szLogFile;
        private bool m_bDiagnostics;

        public EgLog(bool bNew, string szName, string szExt)
        {
            // The folder is read once here, so setting UserPath later affects only logs
            // constructed afterwards.
            m_szLogFile = Path.Combine(m_szUserPath, szName + "." + szExt);
            if (bNew)
            {
                File.WriteAllText(m_szLogFile, "");
            }
        }

        public string UserPath
        {
            get { return m_szUserPath; }
            // Sets the static folder for every instance, not just this one.
            set { m_szUserPath = value; }
        }

        public bool Diagnostics
        {
            get { return m_bDiagnostics; }
            set { m_bDiagnostics = value; }
        }

        // level 0 lines are written only while Diagnostics is on
        public void LogMsg(string szMsg, int nLevel)
        {
            // Any nonzero level is always written, whatever Diagnostics holds.
            if (nLevel == 0 && !m_bDiagnostics)
            {
                return;
            }
            File.AppendAllText(m_szLogFile, szMsg + Environment.NewLine);
        }
    }
}

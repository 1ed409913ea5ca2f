using System;
using System.IO;

namespace ViewSign_Console
{
    /// <summary>
    /// Appends time-stamped lines to ViewSign_Console.log in the program's folder. It is called
    /// from catch blocks on the UI thread and on worker threads, so writes are serialized and a
    /// failure to write is swallowed.
    /// </summary>
    internal static class WriteLog
    {
        internal static readonly string LOG_FILE_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ViewSign_Console.log");

        private static readonly object m_LogLock = new object();

        public static void Write_Log(string message)
        {
            try
            {
                lock (m_LogLock)
                {
                    File.AppendAllText(LOG_FILE_PATH, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}

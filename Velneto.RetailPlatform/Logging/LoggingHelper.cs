/*
 * Each instance appends time-stamped lines to one file named after its category, in a folder read
 * from the settings when the instance is made. A static lock serializes writes within the process.
 * Any failure to create the folder or to append is swallowed, and the line is lost.
 */
using System;
using System.IO;
using Velneto.RetailPlatform.Config;

namespace Velneto.RetailPlatform.Logging
{
    /// <summary>
    /// Writes time-stamped lines to &lt;category&gt;.log in the folder the settings name (Logging\LogFolder).
    /// A message-only call is written as it is; only calls with arguments are formatted.
    /// </summary>
    public class LoggingHelper
    {
        private static readonly object _lock = new object();
        private readonly string _file;

        public LoggingHelper(string category)
        {
            // A relative folder, such as the default Logs, is resolved against the current
            // directory at write time, not the program's folder.
            _file = Path.Combine(Cfg.GetString(@"Logging", "LogFolder", "Logs"), category + ".log");
        }

        public void LogDebug(string message) { Write("DEBUG", message); }
        public void LogInfo(string message) { Write("INFO", message); }
        /// <summary>
        /// string.Format runs before Write, so a format that does not fit its arguments throws to
        /// the caller.
        /// </summary>
        public void LogInfo(string format, params object[] args) { Write("INFO", string.Format(format, args)); }
        public void LogWarn(string message) { Write("WARN", message); }
        public void LogWarn(string format, params object[] args) { Write("WARN", string.Format(format, args)); }
        public void LogErr(string message) { Write("ERROR", message); }
        public void LogErr(string format, params object[] args) { Write("ERROR", string.Format(format, args)); }

        private void Write(string level, string message)
        {
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_file)));
                    File.AppendAllText(_file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

/*
 * Appends each log line to a file named after the current day in a Logs folder beside the program,
 * as tab-separated time, level, thread, class.method and message; a lock orders writers across
 * threads and any write error is dropped.
 */
using System;
using System.IO;

namespace DetectorThinClient
{
    /// <summary>
    /// Writes the program's log lines to a daily log file.
    /// </summary>
    public class LogManager
    {
        public const int WARNING_SEVERITY = 3;

        public enum LOGMESSAGETYPE_SEVERITY { INFO = 1, WARNING = 3, ERROR = 4, CRITICAL = 5 }

        public enum Log_Levels { LOG_INFO = 1, LOG_WARNING = 3, LOG_ERROR = 4, LOG_CRITICAL = 5 }

        public string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");

        /// <summary>
        /// Per instance, so it orders only the writers that share this LogManager.
        /// </summary>
        private readonly object fileLock = new object();

        /// <summary>
        /// Appends a line to the log file of the day.
        /// </summary>
        public void AddLine2LogFile(string message, string className, string methodName, int level, string threadName)
        {
            try
            {
                lock (fileLock)
                {
                    // Does nothing when the folder exists, and recreates it if it was removed
                    // while running.
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(Path.Combine(LogFolder, "DetectorThinClient_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + level + "\t" + threadName + "\t" + className + "." + methodName + "\t" + message + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Writes timestamped, level-tagged lines to a per-day log file in a folder under the user's
 * application data directory, through one shared Logger instance. Creating that instance runs
 * RegenLogFile. It creates the folder and chooses today's file name. Only when that file is new
 * does it write a header and prune old logs. It then adds a start entry, and the finalizer adds a
 * closing one. Each write reopens the file in append mode, and Write swallows any exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ActMailmerge.Logging
{
    public enum LogLevel
    {
        DEBUG,   // for low level debugging
        INFO,    // for storing general logging information
        WARNING, // for warnings of possible issues
        ERROR,   // for non critical, but still dangerous errors (no loss of data)
        FATAL    // for critical exceptions that might have data loss potential
    }

    public sealed class Logger {
        /// <summary>
        /// Set by RegenLogFile. Write appends to whatever path this holds, so the day in the name
        /// stays fixed until RegenLogFile runs again.
        /// </summary>
        private static string logFilePath; 

        private static string sAddonTitle = "ActMailmerge";
        /// <summary>
        /// Age limit in days that DeleteOldFiles compares against each file's creation time.
        /// </summary>
        private static int iDaysToKeep = 30;
        private static string logFileFolderPath = $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\{sAddonTitle}\Logs";
        /// <summary>
        /// Static initializers run in textual order, so logFileFolderPath is already set when this
        /// runs the constructor.
        /// </summary>
        private static readonly Logger instance = new Logger();

        public static Logger Instance
        {
            get {
                return instance;
            }
        }

        #region Constructors

        private Logger() {
            RegenLogFile();
        }

        public string GetLogFolderPath() => logFileFolderPath;

        public void RegenLogFile()
        {
            try
            {
                if (!Directory.Exists(logFileFolderPath))
                {
                    Directory.CreateDirectory(logFileFolderPath);
                }

                // Day and month are not zero-padded, so file names do not sort in date order.
                logFilePath = $@"{logFileFolderPath}\{GenerateLogFileName()}";
                
                if (!File.Exists(logFilePath))
                {
                    File.Create(logFilePath).Close();

                    string logStartText = $"\r\n------------- {sAddonTitle} Log File -------------\r\n\r\n";

                    File.WriteAllText(logFilePath, logStartText, System.Text.Encoding.UTF8);
                    // Pruning runs only when today's file did not exist yet.
                    DeleteOldFiles();
                }
                
                // A blank line separates each run's entries from the previous run's.
                File.AppendAllText(logFilePath, "\r\n", System.Text.Encoding.UTF8);

                Write("Program Started.", LogLevel.INFO);
            }
            catch { }
        }

        ~Logger() {
            Write("Program Closed.", LogLevel.INFO);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Iterates all files. If any file has creation datetime > 30 days, remove it
        /// </summary>
        private void DeleteOldFiles()
        {
            foreach (string file in Directory.GetFiles(logFileFolderPath))
            {
                DateTime creationDate = File.GetCreationTime(file);
                string fileName = Path.GetFileName(file);

                try {
                    // A file is removed only if it is both older than iDaysToKeep and starts with
                    // the log prefix, compared ignoring case. Other files in the folder are left
                    // alone.
                    if (creationDate < DateTime.Now - TimeSpan.FromDays(iDaysToKeep) && fileName.StartsWith($"{sAddonTitle}_LogFile_", true, new CultureInfo("en-US")))
                    {
                        File.Delete(file);
                    }
                }
                catch {
                    //Failure to delete old log file causes no issue
                }
            }
        }
        
        /// <summary>
        /// Generates a filename for the current logfile.
        /// </summary>
        /// <returns>Logfile name</returns>
        private string GenerateLogFileName()
        {
            string result = "";

            try
            {
                DateTime now = DateTime.Now;
                result = $"{sAddonTitle}_LogFile_{now.Date.Month}-{now.Date.Day}-{now.Date.Year}.log";
            }
            catch  {
            }

            return result;
        }
        #endregion

        #region Logging Methods

        private void Write(string text, LogLevel level)
        {
            try
            {
                // Null becomes empty, so the line still carries a timestamp and level.
                if (text == null || text == string.Empty) {
                    text = "";
                }

                // Bare newlines become CRLF to match the header's line endings.
                text = text.Replace("\n", "\r\n");

                DateTime now = DateTime.Now;
                string sLogLevel = $"[-{level.ToString()}-]: ";
                // Both parts use the current culture, giving lines like "[date time]:\t[-INFO-]:
                // Program Started.".
                string sLogTime = $"[{now.ToShortDateString()} {now.ToLongTimeString()}]:\t";

                // Opening and closing the writer on each call leaves no handle held between
                // entries.
                StreamWriter sw = new StreamWriter(logFilePath, true, System.Text.Encoding.UTF8);
                sw.WriteLine(sLogTime + sLogLevel + text);
                sw.Close();
            }
            catch  {
                //Another problem that causes an exception is not critical and can be discarded
            }
        }

        public void Log(string text)
        {
            // Defaults to INFO.
            Write(text, LogLevel.INFO);
        }

        public void Log(string text, LogLevel level)
        {
            Write(text, level);
        }

        #endregion
    }
}

using System;
using System.IO;

namespace SPAInternal
{
    /// <summary>
    /// The application's log: timestamped lines in a file of the folder that it is given.
    /// </summary>
    public class SPLog
    {
        private readonly string logFile;
        private readonly LogType logType;

        public SPLog(string folder, LogType logType)
        {
            // Every SPLog given the same folder appends to the same SPA.log.
            this.logFile = Path.Combine(folder, "SPA.log");
            this.logType = logType;
        }

        public void Write(string message)
        {
            // AppendAllText creates a missing file but not a missing folder; a missing folder
            // throws.
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + logType + " " + message + Environment.NewLine);
        }
    }
}

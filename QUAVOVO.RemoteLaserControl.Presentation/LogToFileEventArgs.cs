/*
 * Event data for the two file-logging events: LogToFileErrorArgs carries the message a user sees
 * when logging fails or stops, and LogToFileEventArgs carries a chosen log file name.
 */
using System;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class LogToFileErrorArgs : EventArgs
    {
        private string errorMessage;

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// LogToFile builds these with text that already explains the cause.
        /// </summary>
        public LogToFileErrorArgs(string errorMessage)
        {
            this.errorMessage = errorMessage;
        }
    }

    public class LogToFileEventArgs : EventArgs
    {
        private string logFileName;

        public string LogFileName
        {
            get { return logFileName; }
            set { logFileName = value; }
        }

        public LogToFileEventArgs(string logFileName)
        {
            this.logFileName = logFileName;
        }
    }
}

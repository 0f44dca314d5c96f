/*
 * Contract for timed logging of device properties to a file, with failures reported through
 * LogToFileErrorEvent rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public interface ILogToFile
    {
        void LogObjectToFile();
        void StartLogging();
        void StopLogging();
        List<string> LogPropertiesList { get; set; }
        void GetLogFile(string logFileName);

        event EventHandler<LogToFileErrorArgs> LogToFileErrorEvent;
        double Interval { set; }
    }
}

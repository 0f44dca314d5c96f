using System;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Screen contract for file logging. The interval arrives as text, so it has to be parsed
    /// before it is given to ILogToFile.Interval, which must be greater than 0.
    /// </summary>
    public interface IFormLogToFile
    {
        /// <summary>
        /// The interval in which data needs to be logged in a file.
        /// </summary>
        string Interval { get; }

        /// <summary>
        /// When the user clicks on start logging "true" has to be passed to this property.
        /// </summary>
        bool IsStartedLogging { get; set; }

        /// <summary>
        /// When the user clicks on stop logging "true" has to be passed to this property.
        /// </summary>
        bool IsStoppedLogging { get; set; }

        bool IsUpdateIntervalEnabled { get; set; }
        bool IsBrowseEnabled { get; set; }

        /// <summary>
        /// The name of the file log data to.
        /// </summary>
        string LogFileName { get; set; }

        #region Events
        event EventHandler<LoggingEventArgs> LoggingEvent;
        #endregion

        /// <summary>
        /// To specify the current interval that to_log file is using.
        /// </summary>
        string CurrentInterval { get; set; }

        /// <summary>
        /// Tells the user why logging could not start or has stopped.
        /// </summary>
        void ShowError(string caption, string errorText);
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Logs the default device's numeric properties to a CSV file at the interval the user typed.
    /// Errors from LogToFile arrive on its timer thread or the device's threads; they stop the
    /// logging and are shown to the user.
    /// </summary>
    public class FormLogToFilePresenter : IDisposable
    {
        private const string errorCaption = "Log To File";

        private IFormLogToFile view;
        private IDevice device;
        private LogToFile logToFile;
        private volatile bool isLogging;
        private volatile bool isStarting;
        private volatile bool startFailed;

        public FormLogToFilePresenter(IFormLogToFile view)
        {
            this.view = view;
            try
            {
                device = DeviceHost.Instance.GetDeviceById(ConfigurationService.GetConfigurationOptionById("DefaultDevice"));
                logToFile = new LogToFile(device);
                logToFile.LogToFileErrorEvent += new EventHandler<LogToFileErrorArgs>(logToFile_LogToFileErrorEvent);
            }
            catch (ArgumentOutOfRangeException)
            {
                device = null;
            }
            showLogging(false);
        }

        public void StartLogging()
        {
            if (device == null || !device.IsConnected)
            {
                view.ShowError(errorCaption, "Please connect to the laser before logging.");
                return;
            }

            double interval;
            if (!double.TryParse(view.Interval, NumberStyles.Float, CultureInfo.InvariantCulture, out interval))
            {
                view.ShowError("Invalid Interval", "The interval must be a number of milliseconds greater than 0.");
                return;
            }
            try
            {
                logToFile.Interval = interval;
            }
            catch (Exception e) when (e is InvalidDataException || e is ArgumentException)
            {
                // ArgumentException: the timer refuses values such as NaN or past Int32.MaxValue.
                view.ShowError("Invalid Interval", e.Message);
                return;
            }

            if (string.IsNullOrEmpty(view.LogFileName))
            {
                view.ShowError(errorCaption, "Please choose the file to log to.");
                return;
            }

            // The list is set before GetLogFile, which writes it as the header row.
            logToFile.LogPropertiesList = device.Info.Properties
                .Where(p => p.Info.DataType == typeof(float))
                .Select(p => p.Id.Id)
                .ToList();

            startFailed = false;
            isStarting = true;
            logToFile.GetLogFile(view.LogFileName);
            isStarting = false;
            if (startFailed)
            {
                return;
            }

            isLogging = true;
            logToFile.StartLogging();
            showLogging(true);
            view.CurrentInterval = interval.ToString(CultureInfo.InvariantCulture) + " ms";
        }

        public void StopLogging()
        {
            isLogging = false;
            if (logToFile != null)
            {
                logToFile.StopLogging();
            }
            showLogging(false);
        }

        private void showLogging(bool logging)
        {
            view.IsStartedLogging = logging;
            view.IsStoppedLogging = !logging;
            view.IsUpdateIntervalEnabled = !logging;
            view.IsBrowseEnabled = !logging;
            if (!logging)
            {
                view.CurrentInterval = "Not logging";
            }
        }

        private void logToFile_LogToFileErrorEvent(object sender, LogToFileErrorArgs e)
        {
            // LogToFile reports a disconnect even after the user has stopped logging; that is
            // not an error any more.
            if (!isLogging && !isStarting)
            {
                return;
            }
            startFailed = true;
            StopLogging();
            view.ShowError(errorCaption, e.ErrorMessage);
        }

        public void Dispose()
        {
            if (logToFile != null)
            {
                StopLogging();
                logToFile.LogToFileErrorEvent -= logToFile_LogToFileErrorEvent;
            }
        }
    }
}

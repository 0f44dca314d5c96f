/*
 * Writes device property values to a comma-separated text file on a timer. GetLogFile picks the
 * file, replaces any existing one and writes a header built from LogPropertiesList. StartLogging
 * then starts the timer, and each tick appends one timestamped row through LogObjectToFile. A
 * disconnected device, a failed file creation or a failed row write stops the timer and raises
 * LogToFileErrorEvent with a message instead of throwing. The header is built from the list as it
 * is when GetLogFile runs and rows from the list at each tick, so the list must not change between
 * them or the columns stop matching.
 */
using System;
using System.Collections.Generic;
using QUAVOVO.LaserTest4.Devices;
using System.Timers;
using System.IO;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class LogToFile : ILogToFile
    {
        private bool isLogging = false;
        public bool IsLogging
        {
            get { return isLogging; }
            set { isLogging = value; }
        }

        private string logFileName;
        public string LogFileName
        {
            get { return logFileName; }
            set { logFileName = value; }
        }

        public List<string> LogPropertiesList
        {
            get { return logPropertiesList; }
            set { logPropertiesList = value; }
        }

        /// <summary>
        /// Starts empty, so until a list is given, the header is just "Timestamp" and each row
        /// holds only the time.
        /// </summary>
        private List<string> logPropertiesList = new List<string>();

        private IDevice device;
        /// <summary>
        /// System.Timers.Timer repeats until stopped and raises Elapsed on pool threads; it also
        /// serves as the lock object for ticks.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// The timer is created stopped and keeps its default period until Interval is set.
        /// </summary>
        public LogToFile(IDevice device)
        {
            this.device = device;
            timer = new Timer();
            timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
        }

        /// <summary>
        /// Attached by StartLogging; stops the ticks and tells listeners why logging ended.
        /// </summary>
        private void Device_Disconnected(object sender, EventArgs e)
        {
            timer.Stop();
            OnLogToFileErrorEvent(new LogToFileErrorArgs("Logging To File is stopped because the device got disconnected"));
        }

        /// <summary>
        /// The list given here is used directly, so later changes the caller makes to it change the
        /// logged columns.
        /// </summary>
        public LogToFile(IDevice device, string logFileName, List<string> logPropertiesList):this(device)
        {
            this.logFileName = logFileName;
            this.logPropertiesList = logPropertiesList;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks run on pool threads: one that fires while the previous one still writes waits
            // for it, so the file is never opened twice at once.
            lock (timer)
            {
                LogObjectToFile();
            }
        }

        /// <summary>
        /// Builds one row from the device's current values and appends it; also callable directly,
        /// outside the timer lock.
        /// </summary>
        public void LogObjectToFile()
        {
            // Logging is stopped and reported, and no row is written for this call.
            if (!device.IsConnected)
            {
                StopLogging();
                OnLogToFileErrorEvent(new LogToFileErrorArgs("Device Not Connected. Please Connect to the device before logging"));
                return;
            }


            // No file chosen yet: the row is dropped silently and the timer keeps running.
            if (logFileName == null)
            {
                return;
            }
            try
            {
                // Each row is the timestamp followed by one comma-separated value per entry of
                // logPropertiesList, in list order. The format uses a 24-hour clock, so 01:00 and
                // 13:00 print as "01" and "13".
                string textToLog = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss.fff");
                // Example: with list {A, B}, A reading 1.5 and B not on the device, the row ends
                // ",1.5, 0"; the value must unbox as a float, or the cast throws and the catch
                // below stops logging.
                foreach (string propertyName in logPropertiesList)
                {
                    if (device[propertyName] != null)
                    {
                        textToLog = textToLog + "," + (float)device[propertyName].Value;

                    }
                    else
                    {
                        textToLog = textToLog + ", 0";
                    }
                }

                timer.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
                // Append mode adds the row after the header and earlier rows, creating the file if
                // it does not exist.
                using (StreamWriter writer = new StreamWriter(logFileName, true))
                {

                    writer.WriteLine(textToLog);
                    writer.Flush();
                    writer.Close();

                }
                timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);

            }
            catch (Exception e)
            {
                timer.Elapsed -= new ElapsedEventHandler(Timer_Elapsed);
                timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                // Any exception from building or writing the row ends logging; the message is the
                // exception text followed by a hint about the file.
                StopLogging();
                OnLogToFileErrorEvent(new LogToFileErrorArgs(string.Format("{0} {1}Please close the file.", e.Message, Environment.NewLine)));
            }
        }

        /// <summary>
        /// A null name is ignored and keeps the previous file; otherwise the name is stored, so
        /// later rows go to this file.
        /// </summary>
        public void GetLogFile(string logFileName)
        {
            if (logFileName == null)
            {
                return;
            }
            this.logFileName = logFileName;
            try
            {
                // An existing file is deleted, so earlier logged rows in it are lost. Example:
                // list {A, B} gives the header "Timestamp, A, B".
                if (File.Exists(logFileName))
                {
                    File.Delete(logFileName);
                }
                string headerText;
                headerText = "Timestamp";
                foreach (string propertyName in logPropertiesList)
                {
                    headerText = headerText + ", " + propertyName;
                }
                using (StreamWriter writer = new StreamWriter(logFileName, true))
                {

                    writer.WriteLine(headerText);
                }
            }
            catch (Exception e)
            {
                StopLogging();
                OnLogToFileErrorEvent(new LogToFileErrorArgs(string.Format("File Could not be created. {0}", e.Message)));
            }
        }

        /// <summary>
        /// Calling this while already logging simply restarts the timer.
        /// </summary>
        public void StartLogging()
        {
            StopLogging();
            // Removing before adding keeps a single Disconnected handler however often logging is
            // started.
            device.Disconnected -= Device_Disconnected;
            device.Disconnected += Device_Disconnected;
            timer.Start();
        }

        public void StopLogging()
        {
            timer.Stop();
        }

        public event EventHandler<LogToFileErrorArgs> LogToFileErrorEvent;

        /// <summary>
        /// When raised from a tick, handlers run on the timer's pool thread, not the UI thread.
        /// </summary>
        private void OnLogToFileErrorEvent(LogToFileErrorArgs logToFileErrorArgs)
        {
            if (LogToFileErrorEvent != null)
            {
                LogToFileErrorEvent(this, logToFileErrorArgs);
            }
        }

        /// <summary>
        /// Milliseconds, per System.Timers.Timer; zero or negative values are rejected before
        /// reaching the timer.
        /// </summary>
        public double Interval
        {
            set
            {
                if (value <= 0)
                {
                    throw new InvalidDataException("Log interval can have only numeric values greater than 0.");
                }
                timer.Interval = value;
            }
        }
    }
}

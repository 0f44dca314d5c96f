using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Presentation;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    // The Tools menu windows (terminal, diagnostic report, log to file) through their
    // presenters, on the default device answered by the laser stand-in's logic.
    public class ToolWindowTests
    {
        /// <summary>
        /// Registers the laser, makes its id the DefaultDevice option and connects it; each test
        /// passes its own id because the device host is process-wide and these lasers stay
        /// registered.
        /// </summary>
        private static TestLaser ConnectDefaultLaser(string id)
        {
            var laser = new TestLaser(id);
            DeviceHost.Instance.Register(laser);
            ConfigurationService.SetConfigurationOptionById("DefaultDevice", id);
            laser.Connect();
            return laser;
        }

        [Fact]
        public void TerminalAnswersRawCommandsAndPropertyQueries()
        {
            var laser = ConnectDefaultLaser("ToolWindows.Terminal");
            laser.Laser.PowerSetpoint = 150;
            var view = new TerminalView();
            using (var presenter = new FormTerminalPresenter(view))
            {
                // The laser is already connected, so the presenter reports a connected state as
                // soon as it is created.
                Assert.True(view.Connected);

                // A raw command goes out at the next polling pass and its answer comes back.
                presenter.SendCommand("SERIAL?");
                laser.Poll();
                Assert.Equal(new[] { "SN0001" }, view.Responses);
                // Options saved again rebind the terminal; an answer is still shown once.
                TestLaser.SaveConfiguration();
                presenter.SendCommand("SERIAL?");
                laser.Poll();
                // A count of two shows that rebinding after the save did not add a second copy of
                // the answer.
                Assert.Equal(2, view.Responses.Count);

                // A property query gets its answer without a polling pass: the setpoint of 150 is
                // shown as "150mW".
                presenter.SendCommand(".PowerSetpoint");
                Assert.Equal("150mW", view.Responses.Last());

                laser.Disconnect();
                Assert.False(view.Connected);
            }
            // Once closed, the terminal follows neither the laser nor the options.
            laser.Connect();
            TestLaser.SaveConfiguration();
            // After the presenter is disposed, neither reconnecting the laser nor saving options
            // changes the view.
            Assert.False(view.Connected);
        }

        [Fact]
        public void DiagnosticReportHoldsTheLasersValuesOnceThePollingThreadBuildsIt()
        {
            var laser = ConnectDefaultLaser("ToolWindows.Report");
            laser.Laser.SerialNumber = "SN-REPORT-7";
            laser.Laser.PowerSetpoint = 250;
            // As in the program: the device polls itself, so the report is built at the next pass.
            laser.Info.AutoUpdate = true;
            var view = new ReportView();
            using (new FormLaserReportPresenter(view))
            {
                // With AutoUpdate on, the report is not ready when the presenter is created; it is
                // built during the Poll below.
                Assert.DoesNotContain("SN-REPORT-7", view.ReportHtml);
                laser.Poll();
            }
            // These checks run after disposal and still find the values, so the report was
            // delivered during the Poll inside the using block.
            Assert.Contains("<td>SN-REPORT-7</td>", view.ReportHtml);
            Assert.Contains("<td>532nm DPSS</td>", view.ReportHtml);
            Assert.Contains("<td>250mW</td>", view.ReportHtml);
            Assert.Contains("<td>MPC6000-A-1.0.0</td>", view.ReportHtml);
        }

        [Fact]
        public void LogToFileWritesRowsOfTheNumericPropertiesAndRejectsBadIntervals()
        {
            var laser = ConnectDefaultLaser("ToolWindows.Log");
            laser.Laser.PowerSetpoint = 321;
            for (int i = 0; i < 5; i++)
            {
                laser.Poll();
            }
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            var view = new LogView { LogFileName = file };
            using (var presenter = new FormLogToFilePresenter(view))
            {
                // An interval of zero and a non-numeric one are both refused with "Invalid
                // Interval"; logging does not start and no file is created.
                foreach (string bad in new[] { "0", "abc" })
                {
                    view.Interval = bad;
                    presenter.StartLogging();
                    Assert.False(view.IsStartedLogging);
                }
                Assert.Equal(new[] { "Invalid Interval", "Invalid Interval" }, view.Errors.Select(e => e.Item1));
                Assert.False(File.Exists(file));

                // A valid interval of 20 is shown back as "20 ms".
                view.Interval = "20";
                presenter.StartLogging();
                Assert.True(view.IsStartedLogging);
                Assert.Equal("20 ms", view.CurrentInterval);
                var watch = Stopwatch.StartNew();
                // Waits up to five seconds for a header and three rows, but the check later needs
                // only a header and two rows, which leaves room for slow timers.
                while (File.ReadAllLines(file).Length < 4 && watch.ElapsedMilliseconds < 5000)
                {
                    Thread.Sleep(20);
                }
                presenter.StopLogging();
                Assert.False(view.IsStartedLogging);
            }
            // The error count is still two, so the valid start and the stop added no errors.
            Assert.Equal(2, view.Errors.Count);

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            // Property ids are kept in lower case.
            string[] header = lines[0].Split(',').Select(h => h.Trim().ToLowerInvariant()).ToArray();
            Assert.Equal("timestamp", header[0]);
            Assert.Contains("powersetpoint", header);
            Assert.Contains("lasertemperature", header);
            // Only numeric properties are logged, so laserenable is absent from the header while
            // the setpoint and temperature are present.
            Assert.DoesNotContain("laserenable", header);
            Assert.True(lines.Length >= 3, "rows written: " + (lines.Length - 1));
            foreach (string row in lines.Skip(1))
            {
                string[] cells = row.Split(',');
                // Every row has exactly one cell per header column, so a column can be found by
                // its header position.
                Assert.Equal(header.Length, cells.Length);
                Assert.Equal("321", cells[Array.IndexOf(header, "powersetpoint")]);
                // A 24-hour clock: afternoon rows don't read as morning ones.
                DateTime time = DateTime.ParseExact(cells[0], "dd-MM-yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);
                // ParseExact throws on any other timestamp pattern, and the five-minute window
                // shows that each timestamp is the current time.
                Assert.True(Math.Abs((DateTime.Now - time).TotalMinutes) < 5, row);
            }
        }

        private class TerminalView : IFormTerminal
        {
            public bool Connected;
            public readonly List<string> Responses = new List<string>();
            public bool ConnectionState { set { Connected = value; } }
            public string CommandText { get { return string.Empty; } }
            public string Response { set { Responses.Add(value); } }
        }

        private class ReportView : IFormLaserReport
        {
            public string ReportHtml { get; set; }
        }

        private class LogView : IFormLogToFile
        {
            public readonly List<Tuple<string, string>> Errors = new List<Tuple<string, string>>();
            public string Interval { get; set; }
            public bool IsStoppedLogging { get; set; }
            public bool IsUpdateIntervalEnabled { get; set; }
            public bool IsBrowseEnabled { get; set; }
            public string LogFileName { get; set; }
            public string CurrentInterval { get; set; }
            public bool IsStartedLogging { get; set; }
            /// <summary>
            /// The event is declared only to satisfy the interface; the fake view never raises it.
            /// </summary>
            public event EventHandler<LoggingEventArgs> LoggingEvent;

            public void ShowError(string caption, string errorText)
            {
                Errors.Add(Tuple.Create(caption, errorText));
            }
        }
    }
}

using System;
using QUAVOVO.LaserTest4.Data;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Services;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Fills the report view with the default device's diagnostic report. With the device polling
    /// itself the report is built at the polling thread's next pass, so ReportHtml may be set from
    /// that thread; otherwise it is built at once.
    /// </summary>
    public class FormLaserReportPresenter : IDisposable
    {
        private IFormLaserReport view;
        private IDevice device;
        private IProperty report;

        public FormLaserReportPresenter(IFormLaserReport view)
        {
            this.view = view;
            try
            {
                device = DeviceHost.Instance.GetDeviceById(ConfigurationService.GetConfigurationOptionById("DefaultDevice"));
                report = device["DiagnosticReport"];
            }
            catch (ArgumentOutOfRangeException)
            {
                device = null;
            }

            if (report != null)
            {
                ((IUpdateableProperty)report).Updated += new EventHandler<EventArgs>(report_Updated);
            }
            RefreshReport();
        }

        /// <summary>
        /// Asks the device for a new report. Until it arrives the view shows a short message.
        /// </summary>
        public void RefreshReport()
        {
            if (report == null)
            {
                view.ReportHtml = message("This laser has no diagnostic report.");
                return;
            }
            if (!device.IsConnected)
            {
                view.ReportHtml = message("The laser is not connected.");
                return;
            }

            view.ReportHtml = message("Building the report...");
            ((IUpdateableProperty)report).Update((Device)device, true);
        }

        private void report_Updated(object sender, EventArgs e)
        {
            view.ReportHtml = (string)report.Value;
        }

        private static string message(string text)
        {
            return "<html><body><p>" + text + "</p></body></html>";
        }

        public void Dispose()
        {
            if (report != null)
            {
                ((IUpdateableProperty)report).Updated -= report_Updated;
            }
        }
    }
}

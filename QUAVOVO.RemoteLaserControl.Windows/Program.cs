using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if true
            if (args.Length > 0)
            {
                createApplicationDataFolder();
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "/remote")
                    {
                        int port;
                        if (args.Length - 1 > i)
                        {
                            if (int.TryParse(args[i + 1], out port))
                            {
                                Application.Run(new FormRemoteConnectionHost(args[i + 1]));
                                return;
                            }
                            else
                            {
                                Application.Run(new FormRemoteConnectionHost());
                                return;
                            }
                        }
                        else
                        {
                            Application.Run(new FormRemoteConnectionHost());
                            return;
                        }

                    }
                }
            }
#endif

            FormLaserSafetyDisclaimer disclaimer = new FormLaserSafetyDisclaimer();
            if (disclaimer.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            createApplicationDataFolder();

            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
                Application.Run(new FormMain());
            }
            catch (Exception e)
            {
                MessageBox.Show("There was a problem starting the program! Please check .NET 3.5 is installed correctly!\r\nDetails: " + e.Message + ", " + (e.InnerException != null ? e.InnerException.Message : string.Empty), "Startup Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show("Application Error!\r\n" +
                "Details: " +
            e.ExceptionObject.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        static void createApplicationDataFolder()
        {
            string root = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\Example Instruments Ltd\RemoteApp Laser Control";
            if (!System.IO.Directory.Exists(root))
                try
                {
                    System.IO.Directory.CreateDirectory(root);
                }
                catch { }
        }


    }
}

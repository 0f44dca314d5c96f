/*
 * Runs the program's real entry point on its own STA thread, once per disclaimer answer. A
 * WinForms timer created on that thread checks the open forms every 100 ms: it records each new
 * form type, answers the disclaimer and closes the main window so that Main can return.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Services;
using QUAVOVO.RemoteLaserControl.Windows.UI;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// The program's start: the safety disclaimer comes first; Cancel ends the program and
    /// Accept opens the main window.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void DisclaimerCancelEndsTheProgramAndAcceptOpensTheMainWindow()
        {
            // This is set before either run because the configuration is process-wide, so both
            // runs start with it off.
            ConfigurationService.SetConfigurationOptionById("AllowIncomingConnections", "False");

            Assert.Equal(new[] { "FormLaserSafetyDisclaimer" }, runProgram(DialogResult.Cancel));
            Assert.Equal(new[] { "FormLaserSafetyDisclaimer", "FormMain" }, runProgram(DialogResult.OK));
        }

        /// <summary>
        /// Runs Program.Main, answering the disclaimer and closing every other window it opens,
        /// and returns the windows seen in the order they opened.
        /// </summary>
        private static string[] runProgram(DialogResult answer)
        {
            List<string> windows = new List<string>();
            Thread program = new Thread(() =>
            {
                // A Forms timer ticks on the thread running the message loop, here the loop Main
                // starts, so the handler can touch the forms directly.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // FormOptions is left out of the record and is neither answered nor
                        // closed.
                        if (!windows.Contains(window.GetType().Name) && window.GetType().Name != "FormOptions")
                        {
                            windows.Add(window.GetType().Name);
                        }
                        if (window is FormLaserSafetyDisclaimer)
                        {
                            // Setting DialogResult on a modal form closes it and makes ShowDialog
                            // return this answer.
                            window.DialogResult = answer;
                        }
                        else if (window is FormMain)
                        {
                            window.Close();
                        }
                    }
                };
                timer.Start();
                typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
                timer.Stop();
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            // The test fails if Main has not returned within 60 seconds, for example because a
            // window stayed open.
            Assert.True(program.Join(60000));
            return windows.ToArray();
        }
    }
}

using System;
using System.Windows.Forms;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    /// <summary>
    /// Presenters update their views from other threads too: the device's polling thread, the
    /// connecting thread, timers and network links. These pass such work to the control's UI
    /// thread without waiting for it, and drop it once the control is gone.
    /// </summary>
    static class UiThread
    {
        /// <summary>
        /// Returns false, doing nothing, when called on the UI thread; otherwise passes the work on.
        /// </summary>
        private static bool Post(Control control, MethodInvoker action)
        {
            if (!control.InvokeRequired)
            {
                return false;
            }
            try
            {
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    control.BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
                // The handle was destroyed between the check and the call.
            }
            return true;
        }

        /// <summary>
        /// Runs the work at once on the UI thread, or passes it on from any other.
        /// </summary>
        public static void Run(Control control, MethodInvoker action)
        {
            if (!Post(control, action) && !control.IsDisposed)
            {
                action();
            }
        }
    }
}

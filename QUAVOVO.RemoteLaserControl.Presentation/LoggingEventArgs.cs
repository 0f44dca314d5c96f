/*
 * Event data telling listeners whether logging is being switched on or off.
 */
using System;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    public class LoggingEventArgs : EventArgs
    {
        private bool isLogging;

        public bool IsLogging
        {
            get { return isLogging; }
            set { isLogging = value; }
        }

        public LoggingEventArgs(bool isLogging)
        {
            this.isLogging = isLogging;
        }
    }
}

using System;

namespace QUAVOVO.LaserTest4.Devices.Remote
{
    /// <summary>
    /// Event Args class for the DeviceServices.Connect event
    /// </summary>
    public class ClientConnectedEventArgs : EventArgs
    {
        private string address;
        private string port;
        private DateTime connectionTime;

        public DateTime ConnectionTime
        {
            get { return connectionTime; }
            set { connectionTime = value; }
        }

        /// <summary>
        /// Kept as text; the service fills it from the integer endpoint port.
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="address">The address of the newly connected client.</param>
        /// <param name="port">The port that the new client is connecting on.</param>
        public ClientConnectedEventArgs(string address, string port)
        {
            this.address = address;
            this.port = port;
            // Stamped with the local clock when the args are built, which happens in the service
            // constructor.
            this.connectionTime = DateTime.Now; // When the client connected
        }
    }
}

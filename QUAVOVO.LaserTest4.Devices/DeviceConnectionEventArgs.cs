/*
 * Event arguments that carry a text description of a device connection, set by the constructor and
 * replaceable through the property.
 */
using System;

namespace QUAVOVO.LaserTest4.Devices
{
    public class DeviceConnectionEventArgs:EventArgs
    {
        private string connectionDetails;
        public string ConnectionDetails { get { return connectionDetails; } set { connectionDetails = value; } }

        public DeviceConnectionEventArgs(string connectionDetails)
        {
            this.connectionDetails = connectionDetails;
        }
    }
}

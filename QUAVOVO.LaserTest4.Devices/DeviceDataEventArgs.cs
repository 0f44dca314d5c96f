/*
 * Event arguments carrying one piece of device data as a string, which handlers may also replace.
 */
using System;

namespace QUAVOVO.LaserTest4.Devices
{
    public class DeviceDataEventArgs : EventArgs
    {
        private string data;
        public string Data { get { return data; } set { data = value; } }
        public DeviceDataEventArgs(string data)
        {
            this.data = data;
        }
    }
}

using System.IO.Ports;

namespace QUAVOVO.LaserTest4.Devices.Serial
{
    /// <summary>
    /// Specialised DeviceInfo for unknown serial devices
    /// </summary>
    public sealed class UnknownSerialDeviceInfo : UnknownDeviceInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownSerialDeviceInfo"/> class.
        /// </summary>
        public UnknownSerialDeviceInfo()
        {
            // Defaults are 19200 baud, one stop bit and no parity, stored as text through the enum
            // names.
            SetOption("BaudRate", "19200");
            SetOption("StopBits", StopBits.One.ToString());
            SetOption("Parity", Parity.None.ToString());
        }
    }
}

/*
 * Fallback device info for a device whose model and firmware match no definition, offering only a
 * user command property and an acquisition rate property.
 */
namespace QUAVOVO.LaserTest4.Devices
{
	using Data;
	using DeviceProperties;

    public class UnknownDeviceInfo : DeviceInfo
    {
        public UnknownDeviceInfo() : base("Unknown", "XX-X-0.0.0")
        {
            IProperty up = new UserCommandProperty(this);
            IProperty arp = new AcquisitionRateProperty(this);

            this.Properties.Add(up.Id, up);
            this.Properties.Add(arp.Id, arp);
        }
    }
}

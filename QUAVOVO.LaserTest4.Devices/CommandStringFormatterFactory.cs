/*
 * Turns a formatter name read from a device info file into a command string formatter, falling
 * back to CRLF.
 */
using QUAVOVO.LaserTest4.Devices.CommandFormatters;

namespace QUAVOVO.LaserTest4.Devices
{
    public static class CommandStringFormatterFactory
    {
        public static IDeviceCommandStringFormatter CreateFormatter(string formatterName)
        {
            switch (formatterName)
            {
                case "CRLF": return new CRLFFormatter();
                case "STXETX": return new STXETXFormatter();
                // Any other name, including null or a differently cased spelling, also gets the
                // CRLF formatter.
                default: return new CRLFFormatter();
            }
        }
    }
}

namespace QUAVOVO.LaserTest4.Devices.CommandFormatters
{
    /// <summary>
    /// Frames each command between start-of-text (0x02) and end-of-text (0x03) characters.
    /// </summary>
    public class STXETXFormatter : IDeviceCommandStringFormatter
    {
        /// <summary>
        /// A command may not hold the framing characters of its own.
        /// </summary>
        public bool CheckCommandFormat(string command)
        {
            return command != null && command.IndexOfAny(new char[] { '\x02', '\x03' }) < 0;
        }

        public bool TryFormat(string command, out string formattedCommand)
        {
            formattedCommand = "\x02" + command + "\x03";
            return CheckCommandFormat(command);
        }
    }
}

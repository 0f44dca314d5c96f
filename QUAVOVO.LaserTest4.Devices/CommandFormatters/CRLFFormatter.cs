namespace QUAVOVO.LaserTest4.Devices.CommandFormatters
{
    /// <summary>
    /// Terminates each command with a carriage return and line feed.
    /// </summary>
    public class CRLFFormatter : IDeviceCommandStringFormatter
    {
        /// <summary>
        /// A command may not hold line breaks of its own, since they would end it early.
        /// </summary>
        public bool CheckCommandFormat(string command)
        {
            return command != null && command.IndexOfAny(new char[] { '\r', '\n' }) < 0;
        }

        public bool TryFormat(string command, out string formattedCommand)
        {
            formattedCommand = command + "\r\n";
            return CheckCommandFormat(command);
        }
    }
}

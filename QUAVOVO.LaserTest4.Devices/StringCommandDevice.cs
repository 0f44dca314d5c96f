namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Represents a device that can execute a command in a single string form and return the result.
    /// </summary>
    public abstract class StringCommandDevice : Device, IStringCommandDevice
    {
        public StringCommandDevice(DeviceConfiguration deviceOptions) : base(deviceOptions) 
        { 
        }

        public StringCommandDevice(DeviceConfiguration deviceOptions, DeviceInfo deviceInfo) : base(deviceOptions, deviceInfo) { }

        /// <summary>
        /// Executes a command and gets the result.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="responseLines">The number of responses lines to expect.</param>
        /// <returns>true if the command was successful; otherwise false</returns>
        public bool ExecuteCommand(string command, int responseLines, out string response)
        {
            // This overload always applies command formatting. Call the four-argument form to pass
            // false for applyCommandFormatting.
            return ExecuteCommand(command, responseLines, true, out response);
        }

        /// <summary>
        /// Executes a command and gets the result.
        /// </summary>
        /// <param name="command">The command to execute.</param>
        /// <returns>true if the command was successful, or false if the command was unsuccessful.</returns>
        public bool ExecuteCommand(string command, out string response)
        {
            // Expects a single response line, with command formatting applied.
            return ExecuteCommand(command, 1, out response);
        }

        /// <summary>
        /// Implemented by each instrument. responseLines is the number of reply lines to expect,
        /// and applyCommandFormatting chooses whether command formatting is applied.
        /// </summary>
        public abstract bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response);
    }
}

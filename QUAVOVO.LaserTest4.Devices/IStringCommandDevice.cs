namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// the contract for devices accepting and responding to string commands
    /// </summary>
    public interface IStringCommandDevice:IDevice
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="responseLines">The response lines.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response);

        /// <summary>
        /// Executes the command using command formatting by default
        /// </summary>
        /// <param name="command"></param>
        /// <param name="responseLines"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        bool ExecuteCommand(string command, int responseLines, out string response);

        /// <summary>
        /// Executes the command on this device
        /// </summary>
        /// <param name="command"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        bool ExecuteCommand(string command, out string response);
    }
}

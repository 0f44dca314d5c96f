namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Used for user command properties, where the command text is editable
    /// </summary>
    public interface IUserDeviceCommand:IDeviceCommand
    {
        /// <summary>
        /// Gets or sets the command text.
        /// </summary>
        /// <value>The command text.</value>
        string CommandText
        {
            // Editable text, so the command run by Execute can change between calls.
            get;set;
        }

    }
}

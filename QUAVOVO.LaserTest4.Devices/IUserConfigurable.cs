using System;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// User can reconfigure the object by changing the properties defined in this interface
    /// </summary>
    public interface IUserConfigurable
    {
        /// <summary>
        /// Notifies when the configuration is changed
        /// <example>
        /// <remarks>Confiugurable properties use this event to notify the parent device when the configuration changes.</remarks>
        /// </example>
        /// </summary>
        event EventHandler<EventArgs> ConfigurationChanged;
    }

}

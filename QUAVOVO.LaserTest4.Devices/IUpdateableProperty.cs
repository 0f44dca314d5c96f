using System;
using System.Linq;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// In order to update itself, a property must implement this interface
    /// </summary>
    public interface IUpdateableProperty
    {
        /// <summary>
        /// updates this device property from the specified device passed in
        /// </summary>
        void Update(Device device, bool forceUpdate); 


        /// <summary>
        /// Occurs when the value in this property is updated
        /// </summary>
        event EventHandler<EventArgs> Updated;
    }
}

/*
 * Event arguments that pass an updated device property to handlers; the constructor stores it and
 * the setter can replace it.
 */
using System;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices
{
    public class DevicePropertyUpdatedEventArgs : EventArgs
    {
        private IProperty updatedProperty;
        public IProperty UpdatedProperty { get { return updatedProperty; } set { updatedProperty = value; } }
        public DevicePropertyUpdatedEventArgs(IProperty updatedProperty)
        {
            this.updatedProperty = updatedProperty;
        }
    }
}

using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// CalculationDeviceProperty allows you to do basic arithmetic on numric device properties.
    /// The two properties passed become read only versions of this property. These read only
    /// properties can be retrieved using the .Properties[...]
    /// </summary>
    public class CalculationDeviceProperty : NumericDeviceProperty
    {
        /// <summary>
        /// The value of this property is always derived from prop1 and prop2 through this action.
        /// </summary>
        private CalculationAction action;
        private NumericDeviceProperty prop1, prop2;
        

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationDeviceProperty"/> class.
        /// </summary>
        /// <param name="info">property info for this property</param>
        /// <param name="propertyUpdater">The type of updater we want to use</param>
        /// <param name="prop1">The first numeric property</param>
        /// <param name="prop2">The second numeric property</param>
        /// <param name="action">The calculation action to perform on the value</param>
        public CalculationDeviceProperty(IDevicePropertyInfo info, IDevicePropertyUpdater propertyUpdater, NumericDeviceProperty prop1, NumericDeviceProperty prop2, CalculationAction action)
            : base(info, propertyUpdater)
        {
            this.prop1 = prop1;
            this.prop2 = prop2;
            this.action = action;
            // This sets the flag on the info object passed in, so every other holder of that
            // object sees it as virtual too.
            info.IsVirtual = true;
        }
        /// <summary>
        /// Overrides the update method. Simply calls the base method to do the update and then
        /// calls the method to calculate the value based on the numeric values.
        /// </summary>
        /// <param name="device">The device this property belongs to</param>
        /// <param name="forceUpdate">Whether to force the update</param>
        public override void Update(Device device,bool forceUpdate)
        {
            // The base update runs first; the calculation runs only while connected, so a
            // disconnected device keeps the last calculated value.
            base.Update(device,forceUpdate);
            if (device.IsConnected)
            {
                performCalculation();
            }
        }

        /// <summary>
        /// Calculates the current value
        /// </summary>
        private void performCalculation()
        {
            switch (action)
            {
                case(CalculationAction.Subtract):
                    // The operands are read as they stand; prop1 and prop2 are not updated here,
                    // so the result uses whatever values they last received.
                    value = prop1.NumericValue - prop2.NumericValue;
                    break;
                case (CalculationAction.Add):
                    value = prop1.NumericValue + prop2.NumericValue;
                    break;
                case (CalculationAction.Multiply):
                    value = prop1.NumericValue * prop2.NumericValue;
                    break;
                case (CalculationAction.Divide):
                    // With a zero divisor the previous value is kept, e.g. 10 / 0 leaves the last
                    // result in place.
                    if (prop2.NumericValue != 0)
                        value = prop1.NumericValue / prop2.NumericValue;
                    break;
            }
            // OnUpdate fires for every action, including a skipped division where the value did
            // not change.
            OnUpdate();
        }

    }
}

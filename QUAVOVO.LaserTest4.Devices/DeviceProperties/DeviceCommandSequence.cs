/*
 * Runs a numbered list of SequenceProperty steps as one command, and its Boolean value tells
 * whether the last run succeeded. Execute marks it pending, and Update then calls each step's
 * Update with forceUpdate true, in order 1, 2, 3 and so on. Updated is raised only after every
 * step finishes without an exception.
 */
using System;
using System.Collections.Generic;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public class DeviceCommandSequence : Property<Boolean>, IUpdateableProperty, IDeviceCommand
    {
        private bool isReadyToExecute;
        private Dictionary<int, SequenceProperty> properties = new Dictionary<int, SequenceProperty>();

        public DeviceCommandSequence(IPropertyInfo info)
            : base(info)
        { }

        public void AddPropertyToSequence(int order, SequenceProperty sequenceProperty)
        {
            // If a step already holds this order number, the new step is ignored and the first one
            // kept.
            if (!properties.ContainsKey(order))
            {
                properties.Add(order, sequenceProperty);
            }
        }

        #region IDeviceCommand Members

        public void Execute()
        {
            isReadyToExecute = true;
        }

        #endregion

        #region IUpdateableProperty Members

        public void Update(Device device, bool forceUpdate)
        {            
            if (isReadyToExecute | forceUpdate)
            {
                try
                {
                    // Reset first so that a failure part way through leaves the value false.
                    value = false;
                    if (Id.Id == "getloginfo")
                    {
                        Console.WriteLine("Log!!");
                    }
                    // Looks steps up by key 1 to Count, so the keys must run from 1 with no gaps;
                    // with keys 1 and 3, looking up 2 throws and the run is recorded as failed.
                    for (int i = 1; i <= properties.Count; i++)
                    {                       
                        //always force this command to execute at all costs... this only happens if the device is polling
                        //whilst we are executing...
                        properties[i].Update(device, true);
                    }
                    isReadyToExecute = false;
                    value = true;
                }
                catch
                {
                    // isReadyToExecute stays set here, so a failed sequence runs again on the next
                    // Update.
                    value = false;
                }
                if (value && Updated != null)
                {
                    Updated(this, new EventArgs());
                }
            }            
        }

        public event EventHandler<EventArgs> Updated;

        #endregion
    }
}

/*
 * Holds a command text and the device's last reply to it. Execute only marks the command as
 * pending. The next Update sends CommandText to the device, stores the reply as Value, clears the
 * mark and raises Updated. If the send fails, the mark stays set, so the command is tried again on
 * the next Update.
 */
using System;
using QUAVOVO.LaserTest4.Data;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    public class DeviceCommand : Property<String>, IUserDeviceCommand, IDeviceCommand, IUpdateableProperty
    {
        private bool isReadyToExecute;

        public DeviceCommand(IPropertyInfo info)
            : base(info)
        {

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
            string result;
            // Either flag is enough to send: forceUpdate sends even when Execute was never called.
            if (isReadyToExecute | forceUpdate)//send if execute command at any other time except during device polling
            {
                
                // The device must be a StringCommandDevice, or the cast throws; a false return
                // leaves Value unchanged and isReadyToExecute set.
                if (((StringCommandDevice)device).ExecuteCommand(CommandText, 50, out result))
                {                    
                    Value = result;
                    isReadyToExecute = false;
                    if (Updated != null)
                    {
                        Updated(this, new EventArgs());
                    }
                }
            }
        }

        #endregion

        #region IUserDeviceCommand Members

        public string CommandText
        {
            get
            {
                // The text is kept in the info's communication strings under the key
                // "CommandText", so replacing Info also replaces the command.
                return ((IDevicePropertyInfo)Info).GetCommunicationStringById("CommandText");
            }
            set
            {
                ((IDevicePropertyInfo)Info).SetCommunicationString("CommandText", value);
            }
        }

        #endregion

        #region IUpdateableProperty Members

        public event EventHandler<EventArgs> Updated;

        #endregion
    }
}

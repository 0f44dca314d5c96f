using System;

namespace QUAVOVO.LaserTest4.Devices.DeviceProperties
{
    /// <summary>
    /// Kind of value or action a device property represents.
    /// </summary>
    public enum DevicePropertyType
    {
        /// <summary>
        /// a numeric value (i.e. voltage, speed, position etc)
        /// </summary>
        Numeric,

        /// <summary>
        /// a calculated value (i.e. powerPump = a * voltagePump )
        /// </summary>
        Calculation,

        /// <summary>
        /// a boolean condition (i.e. isMoving)
        /// </summary>
        Boolean,

        /// <summary>
        /// a string value  (i.e. MaterialName)
        /// </summary>
        String,

        /// <summary>
        /// a command that can be executed
        /// </summary>
        Command,

        /// <summary>
        /// a sequence of string commands to be executed on an IStringCommandDevice
        /// </summary>
        CommandSequence
    }
}

using System;
namespace QUAVOVO.LaserTest4.Devices
{
    /// <summary>
    /// Represents a device firmware version
    /// </summary>
    public class Firmware : IComparable<Firmware>
    {
        /// <summary>
        /// The code version packs major, minor and patch into one comparable number.
        /// </summary>
        private int codeVersion;
        private string firmwareString;
        private string pcbModel = string.Empty, pcbVersion = string.Empty, comments = string.Empty;

        /// <summary>
        /// Creates a new firmware object using the specified firmware string
        /// </summary>
        /// <param name="firmwareString">The firmware string to parse</param>
        public Firmware(string firmwareString)
        {
            this.firmwareString = firmwareString;
            // Parse failures are swallowed. Fields already set keep their values and the rest keep
            // their defaults.
            try { parseFirmwareString(this.firmwareString); }
            catch { }
        }

        /// <summary>
        /// Gets the PCB model
        /// </summary>
        public string PCBModel { get { return pcbModel; } }

        /// <summary>
        /// Gets the PCB version
        /// </summary>
        public string PCBVersion { get { return pcbVersion; } }

        /// <summary>
        /// Gets the code version
        /// </summary>
        public int CodeVersion { get { return codeVersion; } }

        /// <summary>
        /// The general form is model-version-a.b.c with optional trailing comments, for example
        /// "AB-2-1.2.3".
        /// </summary>
        private void parseFirmwareString(string firmwareString)
        {
            string[] tokens, versionTokens;
            // replace weird ' - '
            if (firmwareString.Contains("SMD12 "))
            {
                firmwareString = firmwareString.Replace("- ", "");
                tokens = firmwareString.Split(' ');
                pcbModel = tokens[0];
                pcbVersion = tokens[2].Remove(0, 1);
                //also remove the leading C
                tokens[3] = tokens[3].Remove(0, 1);
                versionTokens = tokens[3].Split('.');
                if (tokens.Length > 4) comments = tokens[4];
            }
            else
            {
                tokens = firmwareString.Split('-');
                pcbModel = tokens[0];
                pcbVersion = tokens[1];
                versionTokens = tokens[2].Split('.');
                if (tokens.Length > 3) comments = tokens[3];
            }
            // Example: "1.2.3" gives 100000*1 + 1000*2 + 3 = 102003. A minor or patch value of
            // 1000 or more spills into the next field.
            codeVersion = 100000 * int.Parse(versionTokens[0]) + 1000 * int.Parse(versionTokens[1]) + int.Parse(versionTokens[2]);
        }

        /// <summary>
        /// Checks if this firmware object is compatible with the other one.
        /// </summary>
        /// <param name="other"></param>
        /// <returns>A boolean indicating whether or not this firmware object is compatible with the other</returns>
        public bool CheckCompatibility(Firmware other)
        {
            // Not symmetric: "other" must be at least as new as this firmware on the same PCB
            // model and version.
            return ((this.pcbModel == other.pcbModel) && (this.pcbVersion == other.pcbVersion) && (other.codeVersion >= this.codeVersion));
        }

        /// <summary>
        /// Converts this firmware object to a string
        /// </summary>
        /// <param name="f">The firmware object to convert</param>
        /// <returns>A string representation of this firmware object</returns>
        public static implicit operator string(Firmware f)
        {
            return f.firmwareString;
        }

        /// <summary>
        /// Compares two firmware objects
        /// </summary>
        /// <param name="other">The other firmware object</param>
        /// <returns>A value indicating whether this firmware object is greater than, less than, or the same as the other one</returns>
        public int CompareTo(Firmware other)
        {
            // Orders by PCB model, then PCB version, using culture-sensitive string comparison,
            // then numeric code version.
            if (this.pcbModel.CompareTo(other.pcbModel) == 0)
            {
                if (this.pcbVersion.CompareTo(other.pcbVersion) == 0)
                {
                    return this.codeVersion.CompareTo(other.codeVersion);
                }
                else return pcbVersion.CompareTo(other.pcbVersion);
            }
            else return pcbModel.CompareTo(other.pcbModel);

        }

        /// <summary>
        /// Gets the firmware object's string representation
        /// </summary>
        /// <returns>A string representation of the object</returns>
        public override string ToString()
        {
            return firmwareString;
        }
    }
}

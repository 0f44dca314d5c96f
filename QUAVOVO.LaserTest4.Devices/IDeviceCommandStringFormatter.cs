/*
 * Declares how command strings are checked and formatted before sending.
 */
namespace QUAVOVO.LaserTest4.Devices
{
    public interface IDeviceCommandStringFormatter
    {
        bool CheckCommandFormat(string command);
        bool TryFormat(string command, out string formattedCommand);
    }
}

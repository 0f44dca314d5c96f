using System.Collections.Generic;

namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Options screen contract. Serial and network connections each keep their own PSU type and
    /// firmware selection, and IsSerialConnection picks which pair applies.
    /// </summary>
    public interface IFormOptions
    {
        string[] PortNames { set;}
        string SelectedPort { get; set; }
        string[] PSUTypes { set;}

        string[] AvailablePowers { set;}
        string SelectedPowerVersion { get; set;}
        
        string[] BaudRates { set;}
        string SelectedBaudRate { get; set;}
        
        string NetworkAddress { get; set;}
        string NetworkPort { get; set;}
        
        // Switching between serial and network
        bool IsSerialConnection { get; set;}

        /// <summary>
        /// When incoming connections are allowed, IncomingConnectionPort is the port used to listen
        /// for them.
        /// </summary>
        bool AllowIncomingConnection { get; set; }
        string IncomingConnectionPort { get; set; }

        string SelectedSerialFirmware { get; set; }
        void ShowError(string caption, string ErrorText);
        string Status { set; }
       /// <summary>
        /// This is the string for PSu type selected.
        /// Note: On serial connection. For network connection see "SelectedNetworkPSUType" 
       /// </summary>
        string SelectedSerialPSUType { get; set; }

        /// <summary>
        /// This is the string for PSu type selected.
        /// Note: On network connection. For Serial connection see "SelectedSerialPSUType" 
        /// </summary>
        string SelectedNetworkPSUType { get; set; }

        /// <summary>
        /// List of available laser firmware versions for serial connection.
        /// Note: For network connection see "NetworkFirmwares" 
        /// </summary>
        string[] SerialFirmwares { set; }

        /// <summary>
        /// List of available laser firmware versions for network connection.
        /// Note: For Serial connection see "SerialFirmwares"
        /// </summary>
        string[] NetworkFirmwares { set; }

        /// <summary>
        /// Selected Netowrk laser firmware version.
        /// Note: For Serial connection see "SelectedSerialFirmware"
        /// </summary>
        string SelectedNetworkFirmwareVersion { get; set; }
    }
}

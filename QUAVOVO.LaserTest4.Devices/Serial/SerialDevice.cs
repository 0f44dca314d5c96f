using System;
using System.IO;
using System.IO.Ports;

namespace QUAVOVO.LaserTest4.Devices.Serial
{
    public class SerialDevice : StringCommandDevice
    {
        private SerialPort serial = new SerialPort();
        private Stream commStream;
        private readonly object commandLock = new object();

        /// <summary>
        /// The baud rate goes into Info, which initialise uses unless Configuration holds its own
        /// BaudRate.
        /// </summary>
        public SerialDevice(String portName, String baudRate) : this()
        {
            Configuration.SetOption("PortName", portName);
            Info.SetOption("BaudRate", baudRate);
        }

        public SerialDevice()
            : this(new DeviceConfiguration(), new UnknownSerialDeviceInfo())
        {
            // COM1 is the port used until another PortName is configured.
            Configuration.SetOption("PortName", "COM1");
        }

        public SerialDevice(DeviceConfiguration deviceConfiguration, DeviceInfo deviceInfo)
            : base(deviceConfiguration, deviceInfo)
        { }

        public SerialDevice(DeviceConfiguration deviceConfiguration) : this(deviceConfiguration, new UnknownSerialDeviceInfo()) { }
        
        public override bool IsConnected
        {
            get { return serial.IsOpen; }
        }

        protected override void initialise()
        {
            // A new SerialPort is built on each initialise, so every setting below is applied
            // again each time.
            serial = new SerialPort(Configuration.GetOption("PortName"));
            serial.DataBits = 8;
            // ReadLine splits on this, and getResponse joins the lines it reads with the same
            // "\r\n".
            serial.NewLine = "\r\n";
            // Each line may take up to 200 ms; a line that never arrives ends in the
            // TimeoutException handled in getResponse.
            serial.ReadTimeout = 200;
            serial.WriteTimeout = 100;

            // Parity and StopBits are enum names such as "None" or "One"; a missing or unknown
            // name throws here.
            serial.Parity = (Parity)Enum.Parse(typeof(Parity), Info.GetOption("Parity"));
            serial.StopBits = (StopBits)Enum.Parse(typeof(StopBits), Info.GetOption("StopBits"));

            // The configured rate wins unless it is absent or "Default", in which case the device
            // type's rate is used. A non-numeric rate makes int.Parse throw.
            if (Configuration.GetOption("BaudRate") != null)
            {
                if (Configuration.GetOption("BaudRate") == "Default")
                {
                    serial.BaudRate = int.Parse(Info.GetOption("BaudRate"));
                }
                else
                {
                    serial.BaudRate = int.Parse(Configuration.GetOption("BaudRate"));
                }
            }
            else
            {
                serial.BaudRate = int.Parse(Info.GetOption("BaudRate"));
            }
            
        }

        public override bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response)
        {
            // One command and its answer at a time: the polling thread and the windows share the port.
            lock (commandLock)
            try
            {
                // A null command sends nothing and only reads a reply.
                if (command == null || sendCommand(command, applyCommandFormatting))//try to send the command to the device if a command is supplied.
                {
                    if (getResponse(out response, responseLines))//if sending the command was OK, then try and get a response
                    {
                        if (command != null)
                        {
                            Console.WriteLine("Tx: " + command + " Rx: " + response);
                        }
                        return true;
                    }
                }
            }
            catch
            {

            }
            //otherwise return an empty response
            response = string.Empty;
            // Any failure reports an empty response, even if some lines were read.
            return false;
        }

        private bool sendCommand(string command, bool applyCommandFormatting)
        {
            try
            {
                if (applyCommandFormatting)
                {
                    // If the formatter rejects the command, nothing is sent.
                    if (!Info.CommandFormatter.TryFormat(command, out command))
                    {
                        return false;
                    }
                }

                // Stale input goes before sending, so a quick answer isn't thrown away.
                serial.DiscardInBuffer();
                // Write adds no line ending, so any terminator must come from the formatter or the
                // command text.
                serial.Write(command);
                raiseDataSentEvent(command);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool getResponse(out String response, int responseLines)
        {
            response = string.Empty;

            try
            {
                // Lines are joined with "\r\n" and none follows the last: "A", "B", "C" gives
                // "A\r\nB\r\nC". With responseLines 0 the reply is empty and counts as success.
                for(int i=0;i<responseLines;i++)
                {
                    response += serial.ReadLine();
                    if (responseLines > 1 && i != responseLines - 1)
                    {
                        response += "\r\n";
                    }
                }
                
                raiseDataReceivedEvent(response);
                return true;
            }
            catch (TimeoutException)
            {
                // Expecting 3 lines and getting "A" and "B" leaves "A\r\nB\r\n", trimmed to
                // "A\r\nB" and returned as success. A single-line timeout fails.
                if (response != string.Empty && responseLines > 1)//the reason for raising an error is that sometimes the device doesn't return all lines as expected, we need to remove the inserted return character on the last line
                {
                    response = response.Remove(response.Length - 2, 2);
                    raiseDataReceivedEvent(response);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Other read errors still report the partial text to listeners, but the command
                // counts as failed.
                raiseDataReceivedEvent(response);
                return false;
            }
        }

        protected override void connectDevice()
        {
            serial.Open();
            // The port's stream is kept so that disconnect can close it before closing the port.
            commStream = serial.BaseStream;
        }

        protected override void disconnectDevice()
        {
            try
            {
                commStream.Close();
            }
            catch
            {
                //There has been an error closing the commStream, but it may not exist, rather than caring about that, we just want to go ahead and close the port... so we fail quietly.
            }
            serial.Close();
        }

        public override string ConnectionDetails
        {
            get
            {
                if (IsConnected)
                {
                    return "Device Connected: " + Configuration.GetOption("PortName") + "-" + serial.BaudRate;
                }
                else
                {
                    return "Device Not Connected.";
                }
            }
        }
    }
}

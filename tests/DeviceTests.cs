/*
 * Tests the laser program's device layer against LaserStandIn: loading and looking up XML device
 * definitions, property reads and writes, updaters, calculated, command and sequence properties,
 * the diagnostic report, a real serial link, and disconnecting a polling thread. xUnit builds a
 * new instance for each test, so each test gets its own temporary folder, made the working
 * directory by the constructor and restored and deleted by Dispose. Definition files written under
 * that folder's Devices subfolder are found from there. Most tests get a connected TestLaser from
 * connectedLaser, set the simulated supply's state through its Laser member, then drive reads with
 * Update or Poll and check the property values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using QUAVOVO.LaserTest4.Data;
using QUAVOVO.LaserTest4.Devices;
using QUAVOVO.LaserTest4.Devices.DeviceProperties;
using QUAVOVO.LaserTest4.Devices.Serial;
using QUAVOVO.Stubs.Laser;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    /// <summary>
    /// Device definitions and the property rules the laser's jobs rest on, against the test
    /// double of the laser.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        // A definition using the MPC6000's commands, with a calculation and a command sequence.
        private const string TestDefinition = @"<deviceInfo><model>TESTPSU</model><firmwareVersion>TESTPSU-B-2.0.0</firmwareVersion>
  <options><option key='BaudRate' value='9600' /></options><autoUpdate>false</autoUpdate>
  <properties>
    <property id='Power' type='Numeric'><name>Power</name><description /><commands><command id='Get'>POWER?</command></commands></property>
    <property id='PowerSetpoint' type='Numeric'><name>Setpoint</name><description /><format>0</format><unit>mW</unit>
      <limits><min>0</min><max>2000</max><lowWarning>0</lowWarning><highWarning>2000</highWarning><low>100</low><high>1500</high></limits>
      <commands><command id='Get'>SETPOWER?</command><command id='Set'>SETPOWER=</command></commands><updater type='ticker'><ticksBeforeUpdate>3</ticksBeforeUpdate></updater></property>
    <property id='Current' type='Numeric'><name>Current</name><description /><commands><command id='Get'>CURRENT?</command></commands><updater type='user' /></property>
    <property id='PowerPerCurrent' type='Calculation'><name>Power per current</name><description /><calculation property1='Power' property2='Current' action='Divide' /></property>
    <property id='LaserEnable' type='Boolean'><name>Laser</name><description /><commands><command id='Get'>LASER?</command><command id='GetTrue'>ON</command>
      <command id='GetFalse'>OFF</command><command id='Set'>LASER=</command><command id='SetTrue'>ON</command><command id='SetFalse'>OFF</command></commands></property>
    <property id='Save' type='Command'><name>Save</name><description /><commands><command id='CommandText'>SAVE</command></commands></property>
    <property id='SwitchOn' type='CommandSequence'><name>Switch on</name><description />
      <sequence><step order='1' property='PowerSetpoint' value='800' /><step order='2' property='LaserEnable' value='true' /><step order='3' property='Save' /></sequence></property>
  </properties></deviceInfo>";

        /// <summary>
        /// A random name under the temp path, so each test instance works in a folder of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Captured before the constructor changes the process-wide working directory, so Dispose
        /// can put it back.
        /// </summary>
        private readonly string workingDirectory = Environment.CurrentDirectory;

        public DeviceTests()
        {
            // The Devices subfolder must exist before a test writes definitions or packages into
            // it.
            Directory.CreateDirectory(Path.Combine(folder, "Devices"));
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The working directory is restored before the delete, so the process no longer sits
            // inside the folder being removed.
            Environment.CurrentDirectory = workingDirectory;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Automatic updating is switched off before Connect, so property values change only when
        /// the test calls Update or Poll itself.
        /// </summary>
        private TestLaser connectedLaser(DeviceInfo info)
        {
            TestLaser laser = new TestLaser("DeviceTests");
            info.AutoUpdate = false;
            laser.Info = info;
            laser.Connect();
            return laser;
        }

        [Fact]
        public void SerialLinkOpensAtTheChosenBaudRateAndShowsIt()
        {
            // The laser stand-in on a pseudo-terminal, linked as stubs/laser/start-laser.sh links
            // it; tests/run.sh preloads the shim Mono needs to open it.
            string port = Path.Combine(folder, "ttyLaser");
            // socat makes a pseudo-terminal, links it at the port path and runs the LaserStandIn
            // assembly under mono on the other end.
            using (Process standIn = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + port + " EXEC:\"mono " + typeof(LaserStandIn).Assembly.Location + "\"") { UseShellExecute = false }))
            {
                try
                {
                    // The link file appears only once socat has set up the pseudo-terminal, so
                    // opening the port earlier would fail.
                    Assert.True(TestLaser.WaitFor(() => File.Exists(port)));
                    SerialDevice serial = new SerialDevice(new DeviceConfiguration(), DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"));
                    serial.Configuration.SetOption("PortName", port);
                    // 38400 replaces the MPC6000 definition's 19200, and ConnectionDetails below
                    // must report the chosen rate.
                    serial.Configuration.SetOption("BaudRate", "38400");
                    serial.Info.AutoUpdate = false;
                    serial.Connect();

                    string firmware;
                    Assert.True(serial.ExecuteCommand("SOFTVER?", out firmware));
                    Assert.Equal(LaserStandIn.Firmware, firmware);
                    Assert.Equal("Device Connected: " + port + "-38400", serial.ConnectionDetails);
                    serial.Disconnect();

                    // Built from its options alone, it starts from the unknown serial definition.
                    SerialDevice plain = new SerialDevice(serial.Configuration);
                    // As with the first device, automatic updating is off, so only the explicit
                    // command below goes over the link.
                    plain.Info.AutoUpdate = false;
                    plain.Connect();
                    Assert.True(plain.ExecuteCommand("SOFTVER?", out firmware));
                    plain.Disconnect();
                }
                finally
                {
                    // In finally, so socat and the mono process behind it are ended even when an
                    // assertion fails.
                    standIn.Kill();
                }
            }
        }

        [Fact]
        public void DefinitionsLoadFromTheAssemblyTheDevicesFolderAndPackages()
        {
            File.WriteAllText(Path.Combine(folder, "Devices", "test.xml"), TestDefinition);
            // An unclosed element; the key list below shows the malformed file is left out rather
            // than failing the whole load.
            File.WriteAllText(Path.Combine(folder, "Devices", "bad.xml"), "<deviceInfo><model>BAD</model>");
            using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
            {
                // A password-protected zip with the .lqpack extension; the renamed model lets its
                // definition be told apart from test.xml.
                zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                zip.AddEntry("packed.xml", TestDefinition.Replace("TESTPSU", "PACKEDPSU"));
                zip.Save(Path.Combine(folder, "Devices", "packed.lqpack"));
            }

            var infos = DeviceInfoFactory.GetAllDeviceInfos();

            // Keys are model and firmware joined by a dot: the built-in MPC6000, the packed one
            // and the plain file, in this order.
            Assert.Equal(new[] { "MPC6000.MPC6000-A-1.0.0", "PACKEDPSU.PACKEDPSU-B-2.0.0", "TESTPSU.TESTPSU-B-2.0.0" }, infos.Keys.ToArray());
            DeviceInfo mpc = infos["MPC6000.MPC6000-A-1.0.0"];
            Assert.Equal("19200", mpc.GetOption("BaudRate"));
            Assert.True(mpc.AutoUpdate);
            Assert.Equal(3, mpc.PropertyGroups.Count);
            foreach (string id in new[] { "Power", "PowerSetpoint", "LaserEnable", "ShutterOpen", "PowerMode", "LaserTemperature", "PSUTemperature", "SaveSettings", "UserCommand", "AcquisitionRate", "DiagnosticReport" })
            {
                Assert.NotNull(mpc.Properties[id]);
            }
            // An unknown id and a null id both give null rather than throwing.
            Assert.Null(mpc.Properties["NoSuchProperty"]);
            Assert.Null(mpc.Properties[null]);
        }

        [Fact]
        public void LookupByModelFirmwareAndCompatibleFirmware()
        {
            Assert.Equal("MPC6000", DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000").ModelName);
            Assert.NotNull(DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware("MPC6000", "MPC6000-A-1.0.0"));
            // Exact lookup: no definition has firmware 9.0.0, so the result is null.
            Assert.Null(DeviceInfoFactory.GetDeviceInfoFromModelNameAndFirmware("MPC6000", "MPC6000-A-9.0.0"));
            // A newer code version on the same board is compatible, an older one is not.
            Assert.NotNull(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-A-1.2.0"));
            // With true only the exact firmware matches (0.9.0 and 1.2.0 fail, 1.0.0 passes); with
            // false another version on board A matches, but board B does not.
            Assert.Null(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-A-0.9.0", true));
            Assert.NotNull(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-A-0.9.0", false));
            Assert.NotNull(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-A-1.0.0", true));
            Assert.Null(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-A-1.2.0", true));
            Assert.Null(DeviceInfoFactory.GetDeviceInfoFromFirmwareVersion("MPC6000-B-1.0.0", false));
        }

        [Fact]
        public void NumericAndBooleanPropertiesReadAndSendSetValues()
        {
            TestLaser laser = connectedLaser(DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"));
            IProperty setpoint = laser["PowerSetpoint"];
            IProperty enable = laser["laserenable"];

            // The value is given as text and parsed; text that isn't a number throws
            // FormatException, as the last assertion checks.
            setpoint.Value = "750.5";
            enable.Value = true;
            // Nothing is sent until the properties' next update.
            Assert.Equal(0, laser.Laser.PowerSetpoint);
            Assert.False(laser.Laser.LaserOn);

            ((IUpdateableProperty)setpoint).Update(laser, false);
            ((IUpdateableProperty)enable).Update(laser, false);
            ((IUpdateableProperty)laser["Power"]).Update(laser, true);

            // Compared to three decimal places, since the value travels as text through SETPOWER=.
            Assert.Equal(750.5, laser.Laser.PowerSetpoint, 3);
            Assert.True(laser.Laser.LaserOn);
            Assert.Equal(750.5f, (float)setpoint.Value);
            Assert.True((bool)enable.Value);
            // The expected display rounds 750.5 to whole milliwatts and adds the unit.
            Assert.Equal("751mW", setpoint.GetValueAsString(true, true));
            // In power mode with the laser on, LaserStandIn reports its power as the setpoint, so
            // 750.5 comes back.
            Assert.Equal(750.5f, (float)laser["Power"].Value);
            Assert.Throws<FormatException>(() => setpoint.Value = "lots");
        }

        [Fact]
        public void UpdatersDecideWhenAPropertyIsRead()
        {
            // The file holds one definition, so the first entry is the TESTPSU definition.
            TestLaser laser = connectedLaser(DeviceInfoFactory.CreateDeviceInfosFromFile(writeTestDefinition())[0]);
            // Set on the simulated supply directly, so the test checks reads only, not sends.
            laser.Laser.PowerSetpoint = 300;
            laser.Laser.LaserOn = true;

            // Ticker of 3: read at the third pass. User updater: read only when forced.
            laser.Poll();
            laser.Poll();
            // Two passes are below the ticker's three, so the setpoint is not yet read and stays
            // 0.
            Assert.Equal(0f, (float)laser["PowerSetpoint"].Value);
            laser.Poll();
            Assert.Equal(300f, (float)laser["PowerSetpoint"].Value);
            // Current has a user updater, so no number of passes reads it; only the forced Update
            // does.
            Assert.Equal(0f, (float)laser["Current"].Value);
            ((IUpdateableProperty)laser["Current"]).Update(laser, true);
            // In power mode Current is PowerSetpoint / MaxPower * 100: 300 / 2000 * 100 = 15.
            Assert.Equal(15f, (float)laser["Current"].Value);

            PropertyLimits limits = laser["PowerSetpoint"].Info.Limits;
            // 1600 lies above the high limit of 1500 but within the maximum of 2000; 2001 lies
            // past the maximum.
            Assert.Equal(PropertyLimits.LimitCheck.High, limits.CheckValueAgainstLimits(1600));
            Assert.Equal(PropertyLimits.LimitCheck.AboveMaximum, limits.CheckValueAgainstLimits(2001));

            // The rate is measured over 50 passes, here far quicker than a millisecond each.
            for (int i = 0; i < 48; i++)
            {
                // With the three passes above, the 48 here give 51, past the 50 the rate is
                // measured over.
                laser.Poll();
            }
            Assert.InRange((float)laser["AcquisitionRate"].Value, 1f, float.MaxValue);
        }

        [Fact]
        public void CalculationCommandAndSequenceProperties()
        {
            TestLaser laser = connectedLaser(DeviceInfoFactory.CreateDeviceInfosFromFile(writeTestDefinition())[0]);
            int updates = 0;
            ((IUpdateableProperty)laser["SwitchOn"]).Updated += (s, e) => updates++;

            ((IDeviceCommand)laser["SwitchOn"]).Execute();
            // The sequence ran on Execute; this pass makes it raise Updated once.
            laser.Poll();
            Assert.Equal(1, updates);

            // The sequence set the power, switched the laser on and saved, in that order.
            Assert.True(laser.Laser.LaserOn);
            // Save stores setpoints with the round-trip format, so 800 is written as "800".
            Assert.Equal("800", laser.Laser.Saved["SETPOWER"]);
            Assert.True((bool)laser["SwitchOn"].Value);

            ((IUpdateableProperty)laser["Power"]).Update(laser, true);
            ((IUpdateableProperty)laser["Current"]).Update(laser, true);
            laser.Poll();
            // After the sequence Power is 800 and Current is 800 / 2000 * 100 = 40, so Power
            // divided by Current gives 20.
            Assert.Equal(800f / 40f, (float)laser["PowerPerCurrent"].Value);

            // A sequence's step tells its listeners when it has run.
            SequenceProperty step = new SequenceProperty(laser["Power"]);
            // The same counter as SwitchOn's listener, so running this step alone brings it from 1
            // to 2.
            step.Updated += (s, e) => updates++;
            step.Update(laser, true);
            Assert.Equal(2, updates);
        }

        [Fact]
        public void DiagnosticReportFillsItsFields()
        {
            TestLaser laser = connectedLaser(DeviceInfoFactory.GetDeviceInfoFromModelName("MPC6000"));
            // The laser stays off, so the report's 1200mW can only come from the setpoint.
            laser.Laser.PowerSetpoint = 1200;
            string html = null;
            IProperty report = laser["DiagnosticReport"];
            ((IUpdateableProperty)report).Updated += (s, e) => html = (string)report.Value;

            ((IUpdateableProperty)report).Update(laser, true);

            Assert.Contains("<td>MPC6000-A-1.0.0</td>", html);
            Assert.Contains("<td>SN0001</td>", html);
            Assert.Contains("<td>1200mW</td>", html);
            // No field is left unfilled and no placeholder is left in the text.
            Assert.DoesNotContain("N/A", html);
            Assert.DoesNotContain("{DateTime}", html);
            Assert.EndsWith("</html>", html.Trim());
        }

        /// <summary>
        /// Disconnect lets the polling thread end the call it is in by itself rather than aborting
        /// it: Mono ends the whole process when a thread is aborted while it throws.
        /// </summary>
        [Fact]
        public void DisconnectLetsThePollingThreadEndItsLastCall()
        {
            PollingLaser laser = new PollingLaser();
            laser.Connect();
            // Disconnect is tested only once the polling thread is inside ExecuteCommand; 30
            // seconds bounds the wait.
            Assert.True(laser.InCall.Wait(TimeSpan.FromSeconds(30)));

            laser.Disconnect();
            // The thread was not aborted: it left ExecuteCommand by itself after the connection
            // closed.
            Assert.False(laser.Aborted);
            Assert.False(laser.IsConnected);
        }

        private class PollingLaser : TestLaser
        {
            /// <summary>
            /// Set by the polling thread on entering ExecuteCommand, awaited by the test thread.
            /// </summary>
            public readonly ManualResetEventSlim InCall = new ManualResetEventSlim(false);
            /// <summary>
            /// Volatile because the polling thread writes it and the test thread reads it.
            /// </summary>
            public volatile bool Aborted;

            public PollingLaser() : base("Polling" + Guid.NewGuid(), true) { }

            /// <summary>
            /// Blocks until the device is disconnected, then lingers and fails, so Disconnect must
            /// wait for a call still running when the connection closes.
            /// </summary>
            public override bool ExecuteCommand(string command, int responseLines, bool applyCommandFormatting, out string response)
            {
                response = string.Empty;
                try
                {
                    // Like a serial read, which fails after its timeout once the port is closed.
                    InCall.Set();
                    while (IsConnected)
                    {
                        Thread.Sleep(10);
                    }
                    // The pause after the connection closes stands for a read running into its
                    // timeout.
                    Thread.Sleep(200);
                    return false;
                }
                catch (ThreadAbortException)
                {
                    Aborted = true;
                    // Rethrown after recording, so the abort still ends the thread.
                    throw;
                }
            }
        }

        /// <summary>
        /// Written to the folder's root rather than its Devices subfolder; the caller loads it by
        /// path.
        /// </summary>
        private string writeTestDefinition()
        {
            string file = Path.Combine(folder, "test.xml");
            File.WriteAllText(file, TestDefinition);
            return file;
        }
    }
}

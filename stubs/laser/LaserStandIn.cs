// Stand-in for the MPC6000 laser power supply hardware, for running and testing the program on
// machines without one. LaserStandIn holds the supply's state and answers one command line at a
// time (the protocol of QUAVOVO.LaserTest4.Devices/Definitions/MPC6000.xml); Program runs it
// on stdin/stdout, which start-laser.sh links to a pseudo-terminal with socat. Tests can reference
// this assembly and call Answer directly.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace QUAVOVO.Stubs.Laser
{
    public class LaserStandIn
    {
        public const string Firmware = "MPC6000-A-1.0.0";
        public const double MaxPower = 2000; // mW
        public const double MaxCurrent = 100; // %
        public string LaserType = "532nm DPSS";
        public string SerialNumber = "SN0001";
        public string PsuType = "MPC6000";
        public string CalibrationDate = "2026-01-15";

        public double PowerSetpoint, CurrentSetpoint;
        public bool LaserOn, ShutterOpen, PowerMode = true;

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly string statePath;
        private readonly Func<DateTime> clock;
        private double hoursBefore; // hours accumulated before the present "on" period
        private DateTime onSince;

        /// <param name="statePath">File holding the saved settings (loaded now, written by SAVE); null keeps them in memory.</param>
        /// <param name="clock">Time source for the laser hours; defaults to DateTime.UtcNow.</param>
        public LaserStandIn(string statePath = null, Func<DateTime> clock = null)
        {
            this.statePath = statePath;
            this.clock = clock ?? (() => DateTime.UtcNow);
            if (statePath != null && File.Exists(statePath)) Load();
        }

        /// <summary>The settings stored by the last SAVE (setpoints, mode, shutter).</summary>
        public Dictionary<string, string> Saved { get; private set; } = new Dictionary<string, string>();

        public double Hours { get { return hoursBefore + (LaserOn ? (clock() - onSince).TotalHours : 0); } }
        public double Power { get { return !LaserOn ? 0 : PowerMode ? PowerSetpoint : Current / 100 * MaxPower; } }
        public double Current { get { return !LaserOn ? 0 : PowerMode ? PowerSetpoint / MaxPower * 100 : CurrentSetpoint; } }
        public double LaserTemperature { get { return 25 + 0.1 * Current; } }
        public double PsuTemperature { get { return 30 + 0.05 * Current; } }

        /// <summary>Answers one command line (without its CR LF) the way the power supply does.</summary>
        public string Answer(string line)
        {
            if (line == null) line = "";
            string error = "Error:" + line;
            switch (line)
            {
                case "": return "OK";
                case "POWER?": return Num(Power, "0.##");
                case "SETPOWER?": return Num(PowerSetpoint, "0.##");
                case "CURRENT?": return Num(Current, "0.0#");
                case "SETCURRENT?": return Num(CurrentSetpoint, "0.0#");
                case "LASERTEMP?": return Num(LaserTemperature, "0.0");
                case "PSUTEMP?": return Num(PsuTemperature, "0.0");
                case "HOURS?": return Num(Hours, "0.00");
                case "LASER?": return LaserOn ? "ON" : "OFF";
                case "SHUTTER?": return ShutterOpen ? "OPEN" : "CLOSED";
                case "MODE?": return PowerMode ? "POWER" : "CURRENT";
                case "LASERTYPE?": return LaserType;
                case "SERIAL?": return SerialNumber;
                case "PSUTYPE?": return PsuType;
                case "SOFTVER?":
                case "VERSION?": return Firmware;
                case "CALDATE?": return CalibrationDate;
                case "SAVE": Save(); return "OK";
            }
            int eq = line.IndexOf('=');
            if (eq < 0) return error;
            string name = line.Substring(0, eq), value = line.Substring(eq + 1);
            double number;
            switch (name)
            {
                case "SETPOWER":
                    if (!TryNumber(value, MaxPower, out number)) return error;
                    PowerSetpoint = number; return "OK";
                case "SETCURRENT":
                    if (!TryNumber(value, MaxCurrent, out number)) return error;
                    CurrentSetpoint = number; return "OK";
                case "LASER":
                    if (value != "ON" && value != "OFF") return error;
                    SetLaser(value == "ON"); return "OK";
                case "SHUTTER":
                    if (value != "OPEN" && value != "CLOSED") return error;
                    ShutterOpen = value == "OPEN"; return "OK";
                case "MODE":
                    if (value != "POWER" && value != "CURRENT") return error;
                    PowerMode = value == "POWER"; return "OK";
            }
            return error;
        }

        private void SetLaser(bool on)
        {
            if (on == LaserOn) return;
            if (on) onSince = clock(); else hoursBefore = Hours;
            LaserOn = on;
        }

        private static string Num(double value, string format) { return value.ToString(format, Inv); }

        private static bool TryNumber(string text, double max, out double number)
        {
            return double.TryParse(text, NumberStyles.Float, Inv, out number) && number >= 0 && number <= max;
        }

        private void Save()
        {
            Saved = new Dictionary<string, string>
            {
                { "SETPOWER", Num(PowerSetpoint, "R") },
                { "SETCURRENT", Num(CurrentSetpoint, "R") },
                { "MODE", PowerMode ? "POWER" : "CURRENT" },
                { "SHUTTER", ShutterOpen ? "OPEN" : "CLOSED" },
            };
            if (statePath == null) return;
            var text = new StringBuilder("# saved settings of the MPC6000 stand-in (stubs/laser)\n");
            foreach (var pair in Saved) text.Append(pair.Key).Append('=').Append(pair.Value).Append('\n');
            File.WriteAllText(statePath, text.ToString());
        }

        // Applies the saved settings at start, as the supply does at power-up.
        private void Load()
        {
            foreach (string raw in File.ReadAllLines(statePath))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#") || line.IndexOf('=') < 0) continue;
                if (Answer(line) == "OK") Saved[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string statePath = null;
            bool log = false;
            int delay = 5;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--log") log = true;
                else if (args[i] == "--state" && i + 1 < args.Length) statePath = args[++i];
                else if (args[i] == "--delay" && i + 1 < args.Length) delay = int.Parse(args[++i], CultureInfo.InvariantCulture);
                else
                {
                    Console.Error.WriteLine("usage: LaserStandIn.exe [--state <file>] [--log] [--delay <ms>]");
                    return 2;
                }
            }

            var laser = new LaserStandIn(statePath);
            var encoding = new UTF8Encoding(false);
            var input = new StreamReader(Console.OpenStandardInput(), encoding);
            var output = new StreamWriter(Console.OpenStandardOutput(), encoding) { NewLine = "\r\n", AutoFlush = true };
            var line = new StringBuilder();
            int c;
            // A line ends at LF; a CR before it is dropped. (StreamReader.ReadLine would wait for
            // more input after a CR to see whether an LF follows.)
            while ((c = input.Read()) >= 0)
            {
                if (c != '\n') { if (c != '\r') line.Append((char)c); continue; }
                string received = line.ToString();
                line.Clear();
                string reply = laser.Answer(received);
                if (log) Console.Error.WriteLine("laser stand-in: rx '{0}' tx '{1}'", received, reply);
                // A short pause, like a real supply at 19200 baud: SerialDevice clears its input
                // buffer just after writing, so an instant answer can be thrown away (seen with 0 ms).
                if (delay > 0) Thread.Sleep(delay);
                output.WriteLine(reply);
            }
            return 0;
        }
    }
}

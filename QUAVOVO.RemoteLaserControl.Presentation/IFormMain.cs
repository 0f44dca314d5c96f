namespace QUAVOVO.RemoteLaserControl.Presentation
{
    /// <summary>
    /// Main screen contract. The presenter pushes state into it through write-only members.
    /// </summary>
    public interface IFormMain
    {
        bool ConnectionState { set; }
        string LaserType { set; }
        string SerialNumber { set; }
        string PSUType { set; }
        string FirmwareVersion { set; }
        string CalibrationDate { set; }
        bool LaserEnableState { set; }

        bool IsInCurrentMode { set; }
        bool IsInPowerMode { set; }

        bool IsShutterOpen { set; }

        string HeadTemperature { set; }
        string PSUTemperature { set; }
        string Status { set; }
        string NetworkStatus { set; }
        bool NetworkConnectionState { set; }
        string AcquisitionRate { set; }
        void ShowError(string caption, string ErrorText);
        void ShowMessage(string caption, string MessageText);

        string LaserTime { set; }

        /// <summary>
        /// maxPower sets the top of the power scale. SetPowerValues then supplies the actual and
        /// set values together with a preformatted string.
        /// </summary>
        void SetPowerValueOptions(string format, string units, float maxPower);
        void SetPowerValues(float power, float setPower, string formattedValue);
        float PSUTemperatureValue { set; }
        float HeadTemperatureValue { set; }

        void SetCurrentValueOptions(string format, string units, float maxCurrent);
        void SetCurrentValues(float current, float setCurrent, string formattedValue);

        /// <summary>
        /// Same argument order as SetPSUTemperatureLimits: max, min, low warning, high warning,
        /// low, high.
        /// </summary>
        void SetHeadTemperatureLimits(float max, float min, float lowWarning, float highWarning, float low, float high);
        void SetPSUTemperatureLimits(float max, float min, float lowWarning, float highWarning, float low, float high);

        /// <summary>
        /// This should enable or disabled the controls such as CONNECT or DISCONNECT
        /// </summary>
        bool ConnectionControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the controls such as OPEN | CLOSE
        /// </summary>
        bool ShutterControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the Constant | Modulated controls.
        /// </summary>
        bool ControlModeControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the Firmware version control -> FirmwareLabel.
        /// </summary>
        bool FirmwareControlEnabled { set; }

        /// <summary>
        /// Enables or Disables the calibration date control -> CalibrationLabel
        /// </summary>
        bool CalDateControlEnabled { set; }

        /// <summary>
        /// Enables or Disables the timer control -> timerLabel.
        /// </summary>
        bool TimerControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the Device SerialNumber control -> LaserSerialLabel.
        /// </summary>
        bool LaserSerialControlsEnabled { set; }
        /// <summary>
        /// Enables or Disables the Laser_Type control -> LaserTypeLabel.
        /// </summary>
        bool LaserTypeControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the HeadTemperatureControl -> HeadTempControl1.
        /// </summary>
        bool HeadTempControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the PSUTemperatureControl -> PSUTempControl1.
        /// </summary>
        bool PSUTempControlsEnabled { set; }

        /// <summary>
        /// Enables or Disables the Power control and all its updates -> DesiredPowerControl, ActualPowerControl.
        /// </summary>
        bool PowerControlsEnabled { set; }
        void ShowOptionsForm();

        /// <summary>
        /// Enables | Disables the "LogToFile" control.
        /// </summary>
        bool IsLoggingToFileControlEnabled { get; set; }
    }
}

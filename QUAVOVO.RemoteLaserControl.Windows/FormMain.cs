/*
 * Main window that acts as the view for FormMainPresenter, which it creates in its constructor and
 * starts once the window is shown. The presenter pushes device data and UI state in through the
 * write-only properties and Set methods, and button, slider, text-box and menu events are
 * forwarded back to presenter calls. ConnectionState is the main switch: it turns on the update
 * timer, whose tick calls presenter.UpdateView and animates the status labels, and it enables the
 * control groups. Slider and mode setters unhook their own event handlers while they write values,
 * so values coming from the presenter are not echoed back as new commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls;
using PowerSlider = QUAVOVO.LaserTest4.Controls.PowerSlider;
using QUAVOVO.RemoteLaserControl.Presentation;
using QUAVOVO.RemoteLaserControl.Windows.UI.UserControls;
using Help = System.Windows.Forms.Help;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	public partial class FormMain : Form, IFormMain
	{
		private FormMainPresenter presenter;
		private FormRemoteConnection remoteServicingForm;
		/// <summary>
		/// Null means no enable state is known yet, so the next LaserEnableState set always
		/// refreshes the buttons and status label.
		/// </summary>
		private bool? laserEnableState;
		/// <summary>
		/// Set by the presenter through NetworkConnectionState; when true, the Connect button first
		/// asks before dropping a remote client.
		/// </summary>
		private bool networkConnectionState;
	 
		/// <summary>
		/// Created afresh each time Log To File is checked, and closed when it is unchecked.
		/// </summary>
		private FormLogToFile formLogToFile;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
         
			presenter = new FormMainPresenter( this );

			Text = Assembly.GetExecutingAssembly().GetName().Name + " v" + Assembly.GetExecutingAssembly().GetName().Version.ToString( 2 );  //formatted to show only two version bytes.
		}

		public bool ConnectionState
		{
			set
			{
				// The presenter may call this from a worker thread; the setter then re-runs itself
				// on the UI thread through Invoke and returns, so the control updates below only
				// run on the UI thread.
				if ( this.InvokeRequired )
				{
					this.Invoke(
						( MethodInvoker ) ( () => { this.ConnectionState = value; } ) );
					this.Invalidate();
               return;
				}
				if ( value )
				{
					btnSwitchConnection.Text = "Disconnect";
					// Polling through updateTimer_Tick runs only while connected.
					updateTimer.Enabled = true;
					logToFileToolStripMenuItem.Enabled = true;
				}
				else
				{
					btnSwitchConnection.Text = "Connect";
					updateTimer.Enabled = false;
					tsShutterStatus.Visible = value;
		         // Clearing the remembered state forces the next connection to redraw the On/Off
		         // buttons even if the laser reports the same state as before.
		         laserEnableState = null;
		         logToFileToolStripMenuItem.Enabled = false;
		         resetControls();
				}
				tsLaserEnableState.Visible = value;
				tsAcquisitionRate.Visible = value;
				// Remote servicing and options are only available while disconnected; the
				// device-dependent groups and menu items follow value.
				remoteConnectionToolStripMenuItem.Enabled = !value;
				optionsToolStripMenuItem.Enabled = !value;
				saveSettingsToolStripMenuItem.Enabled = value;

				groupBoxLaserEnable.Enabled = value;
				grpLaserControl.Enabled = value;
				grpLaserInformation.Enabled = value;
				grpTemperatures.Enabled = value;
				grpShutter.Enabled = value;

				diagnosticReportToolStripMenuItem.Enabled = value;
				terminalToolStripMenuItem.Enabled = value;
				this.Invalidate();
			}
		}

		public string LaserType
		{
			set
			{
				txtLaserType.Text = value;
			}
		}

		public string SerialNumber
		{
			set
			{
				txtSerial.Text = value;
			}
		}

		public string PSUType
		{
			set
			{
				txtPSUType.Text = value;
			}
		}

		public string FirmwareVersion
		{
			set
			{
				txtFirmwareVersion.Text = value;
			}
		}

		public string CalibrationDate
		{
			set
			{
				txtCalibrationDate.Text = value;
			}
		}

		public bool LaserEnableState
		{
			set
			{
				// The buttons and label are updated only when the state changes or is unknown, so
				// repeated polling with the same value does not restart the label's colour cycle
				// or rebuild its font each tick.
				if ( laserEnableState != value || !laserEnableState.HasValue )
				{
					btnOn.Enabled = !value;
					btnOff.Enabled = value;
					if ( value )
					{
						tsLaserEnableState.Text = "Laser is ON";
						tsLaserEnableState.Reset();
						tsLaserEnableState.Font = new Font( tsLaserEnableState.Font, FontStyle.Bold );
					}
					else
					{
						tsLaserEnableState.Text = "Laser is OFF";
						tsLaserEnableState.ForeColor = Color.Silver;
						tsLaserEnableState.Font = new Font( tsLaserEnableState.Font, FontStyle.Regular );
					}
               laserEnableState = value;
				}
			}
		}

		public bool IsInCurrentMode
		{   
			set
			{
				// The handler is detached while Checked is set so that a mode reported by the
				// presenter does not call presenter.SetCurrent again.
				radCurrentMode.CheckedChanged -= new EventHandler( radCurrentMode_CheckedChanged );
				radCurrentMode.Checked = value;
				radCurrentMode.CheckedChanged += new EventHandler( radCurrentMode_CheckedChanged );

				txtSetCurrent.Enabled = value;
				txtSetPower.Enabled = !value;
				powerSlidePower.IsActiveControl = !value;
				powerSlideCurrent.IsActiveControl = value;
			}
		}

		public bool IsInPowerMode
		{   
			set
			{
				radPowerMode.CheckedChanged -= new EventHandler( radPowerMode_CheckedChanged );
				radPowerMode.Checked = value;
				radPowerMode.CheckedChanged += new EventHandler( radPowerMode_CheckedChanged );

				txtSetPower.Enabled = value;
				txtSetCurrent.Enabled = !value;
				powerSlidePower.IsActiveControl = value;
				powerSlideCurrent.IsActiveControl = !value;
			}
		}

		public string Current
		{
			set
			{
				// Skipped while the user has focus in the box, so polling does not overwrite a
				// value being typed.
				if ( !txtSetCurrent.ContainsFocus )
				{
					txtSetCurrent.Text = value;
				}
			}
		}

		public float CurrentValue
		{
			set
			{
				powerSlideCurrent.Value = value;
			}
		}

		public float PowerValue
		{
			set
			{
				powerSlidePower.Value = value;
			}
		}

		public void SetPower( string value )
		{
			if ( !txtSetPower.ContainsFocus )
			{
				txtSetPower.Text = value;
			}
		}

		public string HeadTemperature
		{
			set
			{
			}
		}

		public string PSUTemperature
		{
			set
			{
			}
		}

		public string Status
		{
			set
			{
				tsStatus.Text = value;
			}
		}

		private void btnSwitchConnection_Click( object sender, EventArgs e )
		{
			// If a remote user is connected, the local connect/disconnect needs confirmation; the
			// dialog defaults to No, and answering No leaves everything unchanged.
			if ( networkConnectionState )
			{
				if ( MessageBox.Show( "A Remote user is already connected, do you want to disconnect them?",
										"Remote User Connected!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
										MessageBoxDefaultButton.Button2 ) == DialogResult.No )
				{
					return;
				}
				presenter.KillClientConnection();
				networkConnectionState = false;
			}
			( ( Button ) sender ).Text = ( ( Button ) sender ).Text == "Connect" ? "Connecting..." : "Disconnecting...";
			presenter.ChangeConnectionState();
		}

		private void FormMain_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Ends the device connection through the presenter whenever the window closes,
			// including via File > Exit.
			presenter.Disconnect();
		}

		public string AcquisitionRate
		{
			set
			{
				tsAcquisitionRate.Text = value;
			}
		}

		public string LaserTime
		{
			set
			{
				txtHours.Text = value;
			}
		}

		private void radPowerMode_CheckedChanged( object sender, EventArgs e )
		{
			// CheckedChanged fires both on the button being unchecked and on the other being
			// checked; only the newly checked one sends, and it resends the slider's current value
			// to switch the laser into that mode.
			if ( radPowerMode.Checked )
			{
				presenter.SetPower( powerSlidePower.Value.ToString() );
			}
		}

		private void radCurrentMode_CheckedChanged( object sender, EventArgs e )
		{
			if ( radCurrentMode.Checked )
			{
				presenter.SetCurrent( powerSlideCurrent.Value.ToString() );
			}
		}

		private void remoteConnectionToolStripMenuItem_Click( object sender, EventArgs e )
		{
			// The main window is hidden while the remote servicing form is open and is shown again
			// from its FormClosed handler.
			remoteServicingForm = new FormRemoteConnection();
			remoteServicingForm.FormClosed += remoteServicingForm_FormClosed;
			remoteServicingForm.Show();
			Hide();
		}

		private void remoteServicingForm_FormClosed( object sender, FormClosedEventArgs e )
		{
			Show();
		}

		private void updateTimer_Tick( object sender, EventArgs e )
		{
			// The timer runs every 50 ms, about 20 times a second; the status labels are only
			// animated while the laser is on (Off enabled) or the shutter is open (Close enabled).
			if ( btnOff.Enabled )
			{
				tsLaserEnableState.Update();
			}
			if ( btnCloseShutter.Enabled )
			{
				tsShutterStatus.Update();
			}
			presenter.UpdateView();
		}

		private void txtSetCurrent_KeyUp( object sender, KeyEventArgs e )
		{
			// A setpoint typed in the box is sent only when Return is released; other keys just
			// edit the text.
			if ( e.KeyCode == Keys.Return )
			{
				presenter.SetCurrent( ( ( TextBox ) sender ).Text );
			}
		}

		private void txtSetPower_KeyUp( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Return )
			{
				presenter.SetPower( ( ( TextBox ) sender ).Text );
			}
		}

		private void powerSlideCurrent_NewValueSet( object sender, PowerSlider.NewSetpointEventArgs e )
		{
			// en-US formatting always gives a '.' decimal separator, so 12.5 is sent as "12.5"
			// even on a system whose locale writes "12,5".
			presenter.SetCurrent( e.NewValue.ToString( new CultureInfo("en-US") ) );
		}

		public float PSUTemperatureValue
		{
			set
			{
			}
		}

		public float HeadTemperatureValue
		{
			set
			{
			}
		}

		private void powerSlidePower_NewValueSet( object sender, PowerSlider.NewSetpointEventArgs e )
		{
			presenter.SetPower( e.NewValue.ToString( new CultureInfo("en-US") ) );
		}

		private void btnOn_Click( object sender, EventArgs e )
		{
			presenter.ChangeLaserEnableState();
		}

		private void btnOff_Click( object sender, EventArgs e )
		{
			presenter.ChangeLaserEnableState();
		}

		public void ShowError( string caption, string ErrorText )
		{
			MessageBox.Show( ErrorText, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1 );
		}

		private void terminalToolStripMenuItem_Click( object sender, EventArgs e )
		{
			new FormTerminal().Show();
		}

		private void resetControls()
		{
			// Clears everything shown about the last connected device so a disconnected window
			// shows no stale readings.
			powerSlideCurrent.Value = 0;
			powerSlidePower.Value = 0;
			txtCalibrationDate.Text = "";
			txtPSUType.Text = "";
			txtSerial.Text = "";
			txtLaserType.Text = "";
			txtSetCurrent.Text = "";
			txtSetPower.Text = "";
			txtHours.Text = "";
			txtFirmwareVersion.Text = "";
			tsAcquisitionRate.Text = "0.0Hz";
         logToFileToolStripMenuItem.Enabled = false;
		}

		private void optionsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			ShowOptionsForm();
		}

		private void exitToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void pbLogo_Click( object sender, EventArgs e )
		{
			Process.Start( "http://www.vendor.example" );
		}

		public void SetPowerValueOptions( string format, string units, float maxPower )
		{
			powerSlidePower.ValueUnit = units;
			powerSlidePower.ValueFormat = format;
			// The scale goes 10% past the limit so the limit tick sits below the top: maxPower 500
			// with format "0" and unit "mW" gives MaxValue 550 and a black tick at 500 labelled
			// "500mW".
			powerSlidePower.MaxValue = maxPower * 1.1f;

			powerSlidePower.AddHighlightedTick(
				"PowerLimit", maxPower, maxPower.ToString( powerSlidePower.ValueFormat ) + powerSlidePower.ValueUnit, Color.Black );
		}

		public void SetPowerValues( float power, float setPower, string formattedValue )
		{
			powerSlidePower.Value = power;
			// NewValueSet is unhooked while SetValue is written, so a setpoint read back from the
			// device does not come back to the presenter as a new setpoint; the text box is left
			// alone while it has focus.
			powerSlidePower.NewValueSet -= powerSlidePower_NewValueSet;
			powerSlidePower.SetValue = setPower;
			powerSlidePower.NewValueSet += powerSlidePower_NewValueSet;
			if ( !txtSetPower.ContainsFocus )
			{
				txtSetPower.Text = formattedValue;
			}
		}

		public void SetCurrentValueOptions( string format, string units, float maxCurrent )
		{
			powerSlideCurrent.ValueUnit = units;
			powerSlideCurrent.ValueFormat = format;
			powerSlideCurrent.MaxValue = maxCurrent;
		}

		public void SetCurrentValues( float current, float setCurrent, string formattedValue )
		{
			powerSlideCurrent.Value = current;
			// Same unhook as SetPowerValues, for the current slider.
			powerSlideCurrent.NewValueSet -= powerSlideCurrent_NewValueSet;
			powerSlideCurrent.SetValue = setCurrent;
			powerSlideCurrent.NewValueSet += powerSlideCurrent_NewValueSet;
			if ( !txtSetCurrent.ContainsFocus )
			{
				txtSetCurrent.Text = formattedValue;
			}
		}

		private void terminalToolStripMenuItem_Click_1( object sender, EventArgs e )
		{
			new FormTerminal().Show();
		}

		private void btnSwitchShutter_Click( object sender, EventArgs e )
		{
			presenter.ChangeShutterState();
		}

		public bool ShutterControlsEnabled
		{
			set
			{
				// Also shows or hides the shutter status label, which otherwise becomes visible
				// only here and is hidden on disconnect.
				grpShutter.Enabled = value;
				tsShutterStatus.Visible = value;
			}
		}

		public bool ControlModeControlsEnabled
		{
			set
			{
				radCurrentMode.Enabled = value;
				radPowerMode.Enabled = value;
				// With mode selection disabled, both setpoint boxes stay editable instead of only
				// the one for the active mode.
				if ( !value )
				{
					txtSetPower.Enabled = true;
					txtSetCurrent.Enabled = true;
				}
			}
		}

		public bool FirmwareControlEnabled
		{
			set
			{
				txtFirmwareVersion.Enabled = value;
			}
		}

		public bool CalDateControlEnabled
		{
			set
			{
				txtCalibrationDate.Enabled = value;
			}
		}

		public bool TimerControlsEnabled
		{
			set
			{
				txtHours.Enabled = value;
			}
		}

		public bool LaserSerialControlsEnabled
		{
			set
			{
				txtSerial.Enabled = value;
			}
		}

		public bool LaserTypeControlsEnabled
		{
			set
			{
				txtLaserType.Enabled = value;
			}
		}

		public bool HeadTempControlsEnabled
		{
			set
			{
			}
		}

		public bool PSUTempControlsEnabled
		{
			set
			{
			}
		}

		public bool IsShutterOpen
		{ 
			set
			{
            // Open is enabled only while the shutter is closed, and Close only while it is open;
            // unlike LaserEnableState, this is applied on every set without comparing to the
            // previous value.
            btnOpenShutter.Enabled = !value;
            btnCloseShutter.Enabled = value;
            if ( value )
            {
               tsShutterStatus.Text = "Shutter is Open";
               tsShutterStatus.Reset();
               tsShutterStatus.Font = new Font( tsShutterStatus.Font, FontStyle.Bold );
            }
				else
				{
               tsShutterStatus.Text = "Shutter is Closed";
               tsShutterStatus.ForeColor = Color.Silver;
               tsShutterStatus.Font = new Font( tsShutterStatus.Font, FontStyle.Regular );
				}
			}
		}

		private void saveSettingsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			presenter.SaveSettingsToDevice();
		}

		public string NetworkStatus
		{
			set
			{
				// An empty string hides the network label; any other text shows it.
				if ( value != string.Empty )
				{
					tsNetworkStatus.Text = value;
					tsNetworkStatus.Visible = true;
				}
				else
				{
					tsNetworkStatus.Text = value;
					tsNetworkStatus.Visible = false;
				}
			}
		}

		public bool NetworkConnectionState
		{
			set { networkConnectionState = value; }
		}

		private void txtSetCurrent_Enter( object sender, EventArgs e )
		{
			// Entering the box clears it so the user types a fresh value; while the box keeps
			// focus the presenter's updates do not refill it.
			txtSetCurrent.Text = "";
		}

		private void txtSetPower_Enter( object sender, EventArgs e )
		{
			txtSetPower.Text = "";
		}

		public void SetHeadTemperatureLimits(float max, float min, float lowWarning, float highWarning, float low, float high)
		{
		}

		public void SetPSUTemperatureLimits( float max, float min, float lowWarning, float highWarning, float low, float high )
		{
		}

		private void setupSlider( LQSlider  slider, float max, float min, float lowWarning, float highWarning, float low, float high )
		{
			// Colour stops are listed from the bottom of the slider to the top, so the thresholds
			// are expected in that order; low and high both map to green, giving a green band
			// between them.
			List<ValueColour> colours = new List<ValueColour>();

			colours.Add( new ValueColour(min, Color.Blue ));           //bottom colour of slider
			colours.Add( new ValueColour(lowWarning, Color.CornflowerBlue ));
			colours.Add( new ValueColour(low, ColourProfile.LQGreen ));
			colours.Add( new ValueColour(high, ColourProfile.LQGreen ));
			colours.Add( new ValueColour(highWarning, Color.Yellow ));
			colours.Add( new ValueColour(max, Color.Red ));       //top colour of slider

			ColourProfile colourAssociation = new ColourProfile( colours );
			slider.ColourProfile = colourAssociation;
		}

		public bool PowerControlsEnabled
		{
			set
			{
				powerSlidePower.Enabled = value;
			}
		}

		public void ShowOptionsForm()
		{
			new FormOptions().Show();
		}

		public bool ConnectionControlsEnabled
		{
			set
			{
				btnSwitchConnection.Enabled = value;
			}
		}

		public void ShowMessage( string caption, string MessageText )
		{
			MessageBox.Show( MessageText, caption, MessageBoxButtons.OK, MessageBoxIcon.Information );
		}

		private void FormMain_Shown(object sender, EventArgs e)
		{
			// Initialise runs once the window is on screen, so any messages the presenter shows
			// appear over a visible main form.
			presenter.Initialise();
		}

		private void llLQWebsite_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			Process.Start( "http://www.vendor.example" );
		}

		private void aboutToolStripMenuItem_Click( object sender, EventArgs e )
		{
			new FormAbout().Show();
		}

		private void contentsToolStripMenuItem_Click( object sender, EventArgs e )
		{
			Help.ShowHelp( this, "Help\\RemoteApp Laser Control.chm" );
		}

		private void diagnosticReportToolStripMenuItem_Click( object sender, EventArgs e )
		{
			new FormLaserReport().Show();
		}

		private void logToFileToolStripMenuItem_Click( object sender, EventArgs e )
		{
         // The check mark is flipped first, so its new value decides whether to close the log form
         // or open a new one.
         logToFileToolStripMenuItem.Checked = !logToFileToolStripMenuItem.Checked;
			if ( !logToFileToolStripMenuItem.Checked)
			{
            formLogToFile.Close();
            return;
			}
         formLogToFile = new FormLogToFile();
			formLogToFile.LoggingEvent -= formLogToFile_LoggingEvent;
			formLogToFile.LoggingEvent += formLogToFile_LoggingEvent;
			// The log form is owned by this window; its LoggingEvent keeps the menu check mark in
			// step with whether logging is actually running.
			formLogToFile.Show( this );
		}

      private void formLogToFile_LoggingEvent(object sender, LoggingEventArgs e)
      {
         logToFileToolStripMenuItem.Checked = e.IsLogging;
      }

      public bool IsLoggingToFileControlEnabled
      {
         get
         {
      return logToFileToolStripMenuItem.Enabled; 
         }
         set
         {
            // Like ConnectionState, a call from a non-UI thread is re-run on the UI thread through
            // Invoke.
            if ( InvokeRequired )
            {
               Invoke(
                  ( MethodInvoker )( () => { IsLoggingToFileControlEnabled = value; } ) );
               return;
            }
            logToFileToolStripMenuItem.Enabled = value;
         }
      }
	}
}

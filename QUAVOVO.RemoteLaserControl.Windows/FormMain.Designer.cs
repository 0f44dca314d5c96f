using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using QUAVOVO.LaserTest4.Controls;
using PowerSlider = QUAVOVO.LaserTest4.Controls.PowerSlider;
using QUAVOVO.RemoteLaserControl.Presentation;
using Help = System.Windows.Forms.Help;



namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	partial class FormMain
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem contentsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private Panel panel1;
		private Panel panel2;
		private GroupBox grpConnection;
		private GroupBox grpLaserInformation;
		private Label lblCalibrationDate;
		private TextBox txtCalibrationDate;
		private Label lblFirmware;
		private TextBox txtFirmwareVersion;
		private TextBox txtPSUType;
		private Label lblPSUType;
		private TextBox txtLaserType;
		private Label lblLaserType;
		private Button btnSwitchConnection;
		private TextBox txtSerial;
		private Label lblSerial;
		private StatusStrip statusStrip1;
		private GroupBox grpLaserControl;
		private TextBox txtSetPower;
		private TextBox txtSetCurrent;
		private GroupBox grpTemperatures;
		private ToolStripStatusLabel tsStatus;
		private Label lblHours;
		private TextBox txtHours;
		private ToolStripStatusLabel tsAcquisitionRate;
		private ToolStripMenuItem remoteConnectionToolStripMenuItem;
		private Timer updateTimer;
		private ToolStripMenuItem toolStripMenuItem1;
		private LQSlider powerSlideCurrent;
		private LQSlider powerSlidePower;
		private GroupBox groupBoxLaserEnable;
		private Button btnOn;
		private Button btnOff;
		private PictureBox pbLogo;
		private RadioButton radPowerMode;
		private RadioButton radCurrentMode;
		private ToolStripMenuItem terminalToolStripMenuItem;
		private ToolStripMenuItem saveSettingsToolStripMenuItem;
		private ToolStripStatusLabel tsNetworkStatus;
		private ColourChangingLabel tsLaserEnableState;
		private LinkLabel llLQWebsite;
		private ToolTip ttFormMain;
		private GroupBox grpShutter;
		private Button btnCloseShutter;
		private Button btnOpenShutter;
		private ColourChangingLabel tsShutterStatus;
		private ToolStripMenuItem diagnosticReportToolStripMenuItem;
      private QUAVOVO.RemoteLaserControl.Windows.UI.UserControls.PropertyValueSlider sldrLaserTemperature;
      private QUAVOVO.RemoteLaserControl.Windows.UI.UserControls.PropertyValueSlider sldrPSUTemp;
      private ToolStripMenuItem logToFileToolStripMenuItem;
		

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormMain ) );
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.remoteConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.terminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.diagnosticReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grpLaserControl = new System.Windows.Forms.GroupBox();
			this.radPowerMode = new System.Windows.Forms.RadioButton();
			this.radCurrentMode = new System.Windows.Forms.RadioButton();
			this.powerSlidePower = new QUAVOVO.LaserTest4.Controls.LQSlider();
			this.powerSlideCurrent = new QUAVOVO.LaserTest4.Controls.LQSlider();
			this.txtSetCurrent = new System.Windows.Forms.TextBox();
			this.txtSetPower = new System.Windows.Forms.TextBox();
			this.grpTemperatures = new System.Windows.Forms.GroupBox();
			this.sldrLaserTemperature = new QUAVOVO.RemoteLaserControl.Windows.UI.UserControls.PropertyValueSlider();
			this.sldrPSUTemp = new QUAVOVO.RemoteLaserControl.Windows.UI.UserControls.PropertyValueSlider();
			this.panel2 = new System.Windows.Forms.Panel();
			this.grpShutter = new System.Windows.Forms.GroupBox();
			this.btnCloseShutter = new System.Windows.Forms.Button();
			this.btnOpenShutter = new System.Windows.Forms.Button();
			this.llLQWebsite = new System.Windows.Forms.LinkLabel();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.groupBoxLaserEnable = new System.Windows.Forms.GroupBox();
			this.btnOn = new System.Windows.Forms.Button();
			this.btnOff = new System.Windows.Forms.Button();
			this.grpLaserInformation = new System.Windows.Forms.GroupBox();
			this.lblHours = new System.Windows.Forms.Label();
			this.txtHours = new System.Windows.Forms.TextBox();
			this.txtSerial = new System.Windows.Forms.TextBox();
			this.lblSerial = new System.Windows.Forms.Label();
			this.lblCalibrationDate = new System.Windows.Forms.Label();
			this.txtCalibrationDate = new System.Windows.Forms.TextBox();
			this.lblFirmware = new System.Windows.Forms.Label();
			this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
			this.txtPSUType = new System.Windows.Forms.TextBox();
			this.lblPSUType = new System.Windows.Forms.Label();
			this.txtLaserType = new System.Windows.Forms.TextBox();
			this.lblLaserType = new System.Windows.Forms.Label();
			this.grpConnection = new System.Windows.Forms.GroupBox();
			this.btnSwitchConnection = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsNetworkStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsAcquisitionRate = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsLaserEnableState = new QUAVOVO.RemoteLaserControl.Windows.UI.ColourChangingLabel();
			this.updateTimer = new System.Windows.Forms.Timer( this.components );
			this.ttFormMain = new System.Windows.Forms.ToolTip( this.components );
			this.tsShutterStatus = new QUAVOVO.RemoteLaserControl.Windows.UI.ColourChangingLabel();
         this.logToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.grpLaserControl.SuspendLayout();
			this.grpTemperatures.SuspendLayout();
			this.panel2.SuspendLayout();
			this.grpShutter.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.pbLogo ) ).BeginInit();
			this.groupBoxLaserEnable.SuspendLayout();
			this.grpLaserInformation.SuspendLayout();
			this.grpConnection.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new ToolStripItem[] {this.fileToolStripMenuItem, this.toolsToolStripMenuItem, this.helpToolStripMenuItem, this.toolStripMenuItem1} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size( 894, 24 );
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] {this.toolStripSeparator1, this.exitToolStripMenuItem} );
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size( 37, 20 );
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 89, 6 );
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size( 92, 22 );
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler( this.exitToolStripMenuItem_Click );
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] {this.optionsToolStripMenuItem, this.saveSettingsToolStripMenuItem, this.remoteConnectionToolStripMenuItem, this.terminalToolStripMenuItem, this.diagnosticReportToolStripMenuItem, this.logToFileToolStripMenuItem} );
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size( 48, 20 );
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size( 190, 22 );
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler( this.optionsToolStripMenuItem_Click );
			// 
			// saveSettingsToolStripMenuItem
			// 
			this.saveSettingsToolStripMenuItem.Enabled = false;
			this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
			this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size( 190, 22 );
			this.saveSettingsToolStripMenuItem.Text = "Save Device Settings...";
			this.saveSettingsToolStripMenuItem.Click += new System.EventHandler( this.saveSettingsToolStripMenuItem_Click );
			// 
			// remoteConnectionToolStripMenuItem
			// 
			this.remoteConnectionToolStripMenuItem.Name = "remoteConnectionToolStripMenuItem";
			this.remoteConnectionToolStripMenuItem.Size = new System.Drawing.Size( 190, 22 );
			this.remoteConnectionToolStripMenuItem.Text = "Remote Servicing";
			this.remoteConnectionToolStripMenuItem.Click += new System.EventHandler( this.remoteConnectionToolStripMenuItem_Click );
			// 
			// terminalToolStripMenuItem
			// 
			this.terminalToolStripMenuItem.Enabled = false;
			this.terminalToolStripMenuItem.Name = "terminalToolStripMenuItem";
			this.terminalToolStripMenuItem.Size = new System.Drawing.Size( 190, 22 );
			this.terminalToolStripMenuItem.Text = "Terminal";
			this.terminalToolStripMenuItem.Click += new System.EventHandler( this.terminalToolStripMenuItem_Click_1 );
			// 
			// diagnosticReportToolStripMenuItem
			// 
			this.diagnosticReportToolStripMenuItem.Enabled = false;
			this.diagnosticReportToolStripMenuItem.Name = "diagnosticReportToolStripMenuItem";
			this.diagnosticReportToolStripMenuItem.Size = new System.Drawing.Size( 190, 22 );
			this.diagnosticReportToolStripMenuItem.Text = "Diagnostic Report...";
			this.diagnosticReportToolStripMenuItem.Click += new System.EventHandler( this.diagnosticReportToolStripMenuItem_Click );
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange( new ToolStripItem[] {this.contentsToolStripMenuItem, this.toolStripSeparator5, this.aboutToolStripMenuItem} );
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size( 44, 20 );
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Size = new System.Drawing.Size( 122, 22 );
			this.contentsToolStripMenuItem.Text = "&Contents";
			this.contentsToolStripMenuItem.Click += new System.EventHandler( this.contentsToolStripMenuItem_Click );
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size( 119, 6 );
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size( 122, 22 );
			this.aboutToolStripMenuItem.Text = "&About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler( this.aboutToolStripMenuItem_Click );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size( 22, 20 );
			this.toolStripMenuItem1.Text = " ";
			// 
			// panel1
			// 
			this.panel1.Controls.Add( this.grpLaserControl );
			this.panel1.Location = new System.Drawing.Point( 218, 27 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 355, 520 );
			this.panel1.TabIndex = 2;
			// 
			// grpLaserControl
			// 
			this.grpLaserControl.Controls.Add( this.radPowerMode );
			this.grpLaserControl.Controls.Add( this.radCurrentMode );
			this.grpLaserControl.Controls.Add( this.powerSlidePower );
			this.grpLaserControl.Controls.Add( this.powerSlideCurrent );
			this.grpLaserControl.Controls.Add( this.txtSetCurrent );
			this.grpLaserControl.Controls.Add( this.txtSetPower );
			this.grpLaserControl.Enabled = false;
			this.grpLaserControl.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.grpLaserControl.ForeColor = System.Drawing.Color.Black;
			this.grpLaserControl.Location = new System.Drawing.Point( 3, 3 );
			this.grpLaserControl.Name = "grpLaserControl";
			this.grpLaserControl.Size = new System.Drawing.Size( 349, 517 );
			this.grpLaserControl.TabIndex = 0;
			this.grpLaserControl.TabStop = false;
			this.grpLaserControl.Text = "Laser Control";
			// 
			// radPowerMode
			// 
			this.radPowerMode.AutoSize = true;
			this.radPowerMode.Location = new System.Drawing.Point( 193, 23 );
			this.radPowerMode.Name = "radPowerMode";
			this.radPowerMode.Size = new System.Drawing.Size( 106, 20 );
			this.radPowerMode.TabIndex = 14;
			this.radPowerMode.TabStop = true;
			this.radPowerMode.Text = "Power Mode";
			this.ttFormMain.SetToolTip( this.radPowerMode, "Sets the laser into constant Power mode." );
			this.radPowerMode.UseVisualStyleBackColor = true;
			this.radPowerMode.CheckedChanged += new System.EventHandler( this.radPowerMode_CheckedChanged );
			// 
			// radCurrentMode
			// 
			this.radCurrentMode.AutoSize = true;
			this.radCurrentMode.Location = new System.Drawing.Point( 18, 23 );
			this.radCurrentMode.Name = "radCurrentMode";
			this.radCurrentMode.Size = new System.Drawing.Size( 112, 20 );
			this.radCurrentMode.TabIndex = 13;
			this.radCurrentMode.TabStop = true;
			this.radCurrentMode.Text = "Current Mode";
			this.ttFormMain.SetToolTip( this.radCurrentMode, "Sets the laser into consant Currrent mode." );
			this.radCurrentMode.UseVisualStyleBackColor = true;
			this.radCurrentMode.CheckedChanged += new System.EventHandler( this.radCurrentMode_CheckedChanged );
			// 
			// powerSlidePower
			// 
			this.powerSlidePower.AllowChangesToSetpoint = true;
			this.powerSlidePower.AutoScale = true;
			this.powerSlidePower.BackColor = System.Drawing.SystemColors.Control;
			this.powerSlidePower.BarBackgroundColour = System.Drawing.Color.White;
			this.powerSlidePower.BarColour = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 153 ) ) ) ), ( (int) ( ( (byte) ( 202 ) ) ) ), ( (int) ( ( (byte) ( 60 ) ) ) ) );
			this.powerSlidePower.BarValueColour = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 0 ) ) ) ), ( (int) ( ( (byte) ( 73 ) ) ) ), ( (int) ( ( (byte) ( 144 ) ) ) ) );
			this.powerSlidePower.BarWidth = 30F;
			this.powerSlidePower.IsActiveControl = true;
			this.powerSlidePower.Location = new System.Drawing.Point( 154, 49 );
			this.powerSlidePower.MajorTickInterval = 2400F;
			this.powerSlidePower.Margin = new System.Windows.Forms.Padding( 2 );
			this.powerSlidePower.MaxValue = 12000F;
			this.powerSlidePower.MinorTickInterval = 240F;
			this.powerSlidePower.MinValue = 0F;
			this.powerSlidePower.Name = "powerSlidePower";
			this.powerSlidePower.SetValue = 0F;
			this.powerSlidePower.Size = new System.Drawing.Size( 190, 432 );
			this.powerSlidePower.TabIndex = 12;
			this.ttFormMain.SetToolTip( this.powerSlidePower, "The Power output of the laser." );
			this.powerSlidePower.UseColourProfile = false;
			this.powerSlidePower.Value = 0F;
			this.powerSlidePower.ValueFormat = "0";
			this.powerSlidePower.ValueUnit = "mW";
			this.powerSlidePower.NewValueSet += new System.EventHandler<PowerSlider.NewSetpointEventArgs>( this.powerSlidePower_NewValueSet );
			// 
			// powerSlideCurrent
			// 
			this.powerSlideCurrent.AllowChangesToSetpoint = true;
			this.powerSlideCurrent.AutoScale = false;
			this.powerSlideCurrent.BarBackgroundColour = System.Drawing.Color.White;
			this.powerSlideCurrent.BarColour = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 153 ) ) ) ), ( (int) ( ( (byte) ( 202 ) ) ) ), ( (int) ( ( (byte) ( 60 ) ) ) ) );
			this.powerSlideCurrent.BarValueColour = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 0 ) ) ) ), ( (int) ( ( (byte) ( 73 ) ) ) ), ( (int) ( ( (byte) ( 144 ) ) ) ) );
			this.powerSlideCurrent.BarWidth = 30F;
			this.powerSlideCurrent.IsActiveControl = true;
			this.powerSlideCurrent.Location = new System.Drawing.Point( 6, 49 );
			this.powerSlideCurrent.MajorTickInterval = 10F;
			this.powerSlideCurrent.Margin = new System.Windows.Forms.Padding( 2 );
			this.powerSlideCurrent.MaxValue = 100F;
			this.powerSlideCurrent.MinorTickInterval = 1F;
			this.powerSlideCurrent.MinValue = 0F;
			this.powerSlideCurrent.Name = "powerSlideCurrent";
			this.powerSlideCurrent.SetValue = 0F;
			this.powerSlideCurrent.Size = new System.Drawing.Size( 142, 432 );
			this.powerSlideCurrent.TabIndex = 11;
			this.ttFormMain.SetToolTip( this.powerSlideCurrent, "The Drive Current of the Laser." );
			this.powerSlideCurrent.UseColourProfile = false;
			this.powerSlideCurrent.Value = 0F;
			this.powerSlideCurrent.ValueFormat = "0.0";
			this.powerSlideCurrent.ValueUnit = "%";
			this.powerSlideCurrent.NewValueSet += new System.EventHandler<PowerSlider.NewSetpointEventArgs>( this.powerSlideCurrent_NewValueSet );
			// 
			// txtSetCurrent
			// 
			this.txtSetCurrent.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtSetCurrent.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSetCurrent.Location = new System.Drawing.Point( 15, 483 );
			this.txtSetCurrent.Name = "txtSetCurrent";
			this.txtSetCurrent.Size = new System.Drawing.Size( 120, 26 );
			this.txtSetCurrent.TabIndex = 9;
			this.txtSetCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtSetCurrent.Enter += new System.EventHandler( this.txtSetCurrent_Enter );
			this.txtSetCurrent.KeyUp += new System.Windows.Forms.KeyEventHandler( this.txtSetCurrent_KeyUp );
			// 
			// txtSetPower
			// 
			this.txtSetPower.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtSetPower.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSetPower.Location = new System.Drawing.Point( 188, 483 );
			this.txtSetPower.Name = "txtSetPower";
			this.txtSetPower.Size = new System.Drawing.Size( 120, 26 );
			this.txtSetPower.TabIndex = 8;
			this.txtSetPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtSetPower.Enter += new System.EventHandler( this.txtSetPower_Enter );
			this.txtSetPower.KeyUp += new System.Windows.Forms.KeyEventHandler( this.txtSetPower_KeyUp );
			// 
			// grpTemperatures
			// 
			this.grpTemperatures.Controls.Add( this.sldrLaserTemperature );
			this.grpTemperatures.Controls.Add( this.sldrPSUTemp );
			this.grpTemperatures.Enabled = false;
			this.grpTemperatures.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.grpTemperatures.Location = new System.Drawing.Point( 579, 30 );
			this.grpTemperatures.Name = "grpTemperatures";
			this.grpTemperatures.Size = new System.Drawing.Size( 310, 517 );
			this.grpTemperatures.TabIndex = 1;
			this.grpTemperatures.TabStop = false;
			this.grpTemperatures.Text = "Temperatures";
			// 
			// sldrLaserTemperature
			// 
			this.sldrLaserTemperature.BarWidth = 20F;
			this.sldrLaserTemperature.HideSetpointTextBox = true;
			this.sldrLaserTemperature.Location = new System.Drawing.Point( 161, 23 );
			this.sldrLaserTemperature.MajorTickInterval = 10F;
			this.sldrLaserTemperature.Margin = new System.Windows.Forms.Padding( 5 );
			this.sldrLaserTemperature.MaxValue = 60F;
			this.sldrLaserTemperature.MinorTickInterval = 1F;
			this.sldrLaserTemperature.MinValue = 0F;
			this.sldrLaserTemperature.Name = "sldrLaserTemperature";
			this.sldrLaserTemperature.PropertyId = "LaserTemperature";
			this.sldrLaserTemperature.PropertyName = "Laser Temperature";
			this.sldrLaserTemperature.SetpointPropertyId = null;
			this.sldrLaserTemperature.Size = new System.Drawing.Size( 145, 488 );
			this.sldrLaserTemperature.TabIndex = 9;
			this.ttFormMain.SetToolTip( this.sldrLaserTemperature, "Temperature of the Laser Head" );
			this.sldrLaserTemperature.UseColourProfile = true;
			this.sldrLaserTemperature.Value = ((object)(100F));
			this.sldrLaserTemperature.ValueFormat = "0.0";
			this.sldrLaserTemperature.ValueText = "";
			this.sldrLaserTemperature.ValueUnit = "°C";
			// 
			// sldrPSUTemp
			// 
			this.sldrPSUTemp.BackColor = System.Drawing.SystemColors.Control;
			this.sldrPSUTemp.BarWidth = 20F;
			this.sldrPSUTemp.HideSetpointTextBox = true;
			this.sldrPSUTemp.Location = new System.Drawing.Point( 7, 23 );
			this.sldrPSUTemp.MajorTickInterval = 10F;
			this.sldrPSUTemp.Margin = new System.Windows.Forms.Padding( 4 );
			this.sldrPSUTemp.MaxValue = 60F;
			this.sldrPSUTemp.MinorTickInterval = 1F;
			this.sldrPSUTemp.MinValue = 0F;
			this.sldrPSUTemp.Name = "sldrPSUTemp";
			this.sldrPSUTemp.PropertyId = "PSUTemperature";
			this.sldrPSUTemp.PropertyName = "PSU Temperature";
			this.sldrPSUTemp.SetpointPropertyId = null;
			this.sldrPSUTemp.Size = new System.Drawing.Size( 145, 488 );
			this.sldrPSUTemp.TabIndex = 8;
			this.ttFormMain.SetToolTip( this.sldrPSUTemp, "Temperature of the Power Supply" );
			this.sldrPSUTemp.UseColourProfile = true;
			this.sldrPSUTemp.Value = ((object)(100F));
			this.sldrPSUTemp.ValueFormat = "0.0";
			this.sldrPSUTemp.ValueText = "";
			this.sldrPSUTemp.ValueUnit = "°C";
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.grpShutter );
			this.panel2.Controls.Add( this.llLQWebsite );
			this.panel2.Controls.Add( this.pbLogo );
			this.panel2.Controls.Add( this.groupBoxLaserEnable );
			this.panel2.Controls.Add( this.grpLaserInformation );
			this.panel2.Controls.Add( this.grpConnection );
			this.panel2.Location = new System.Drawing.Point( 12, 27 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 200, 520 );
			this.panel2.TabIndex = 4;
			// 
			// grpShutter
			// 
			this.grpShutter.Controls.Add( this.btnCloseShutter );
			this.grpShutter.Controls.Add( this.btnOpenShutter );
			this.grpShutter.Enabled = false;
			this.grpShutter.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.grpShutter.Location = new System.Drawing.Point( 9, 263 );
			this.grpShutter.Name = "grpShutter";
			this.grpShutter.Size = new System.Drawing.Size( 194, 63 );
			this.grpShutter.TabIndex = 11;
			this.grpShutter.TabStop = false;
			this.grpShutter.Text = "Shutter";
			// 
			// btnCloseShutter
			// 
			this.btnCloseShutter.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnCloseShutter.ForeColor = System.Drawing.Color.Red;
			this.btnCloseShutter.Location = new System.Drawing.Point( 100, 21 );
			this.btnCloseShutter.Name = "btnCloseShutter";
			this.btnCloseShutter.Size = new System.Drawing.Size( 85, 30 );
			this.btnCloseShutter.TabIndex = 10;
			this.btnCloseShutter.Text = "Close";
			this.ttFormMain.SetToolTip( this.btnCloseShutter, "Open/Close the Shutter if available." );
			this.btnCloseShutter.UseVisualStyleBackColor = true;
			this.btnCloseShutter.Click += new System.EventHandler( this.btnSwitchShutter_Click );
			// 
			// btnOpenShutter
			// 
			this.btnOpenShutter.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnOpenShutter.ForeColor = System.Drawing.Color.Green;
			this.btnOpenShutter.Location = new System.Drawing.Point( 9, 21 );
			this.btnOpenShutter.Name = "btnOpenShutter";
			this.btnOpenShutter.Size = new System.Drawing.Size( 85, 30 );
			this.btnOpenShutter.TabIndex = 9;
			this.btnOpenShutter.Text = "Open";
			this.ttFormMain.SetToolTip( this.btnOpenShutter, "Open/Close the Shutter if available." );
			this.btnOpenShutter.UseVisualStyleBackColor = true;
			this.btnOpenShutter.Click += new System.EventHandler( this.btnSwitchShutter_Click );
			// 
			// llLQWebsite
			// 
			this.llLQWebsite.AutoSize = true;
			this.llLQWebsite.Location = new System.Drawing.Point( 40, 111 );
			this.llLQWebsite.Name = "llLQWebsite";
			this.llLQWebsite.Size = new System.Drawing.Size( 126, 13 );
			this.llLQWebsite.TabIndex = 10;
			this.llLQWebsite.TabStop = true;
			this.llLQWebsite.Text = "www.vendor.example";
			this.ttFormMain.SetToolTip( this.llLQWebsite, "Visit the manufacturer's Website." );
			this.llLQWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.llLQWebsite_LinkClicked );
			// 
			// pbLogo
			// 
			this.pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbLogo.Image = ( (System.Drawing.Image) ( resources.GetObject( "pbLogo.Image" ) ) );
			this.pbLogo.Location = new System.Drawing.Point( 3, 3 );
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size( 194, 118 );
			this.pbLogo.TabIndex = 9;
			this.pbLogo.TabStop = false;
			this.ttFormMain.SetToolTip( this.pbLogo, "Visit the manufacturer's Website." );
			this.pbLogo.Click += new System.EventHandler( this.pbLogo_Click );
			// 
			// groupBoxLaserEnable
			// 
			this.groupBoxLaserEnable.Controls.Add( this.btnOn );
			this.groupBoxLaserEnable.Controls.Add( this.btnOff );
			this.groupBoxLaserEnable.Enabled = false;
			this.groupBoxLaserEnable.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.groupBoxLaserEnable.Location = new System.Drawing.Point( 6, 196 );
			this.groupBoxLaserEnable.Name = "groupBoxLaserEnable";
			this.groupBoxLaserEnable.Size = new System.Drawing.Size( 194, 61 );
			this.groupBoxLaserEnable.TabIndex = 8;
			this.groupBoxLaserEnable.TabStop = false;
			this.groupBoxLaserEnable.Text = "Laser Enable";
			// 
			// btnOn
			// 
			this.btnOn.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnOn.ForeColor = System.Drawing.Color.Green;
			this.btnOn.Location = new System.Drawing.Point( 9, 21 );
			this.btnOn.Name = "btnOn";
			this.btnOn.Size = new System.Drawing.Size( 85, 30 );
			this.btnOn.TabIndex = 15;
			this.btnOn.Text = "On";
			this.ttFormMain.SetToolTip( this.btnOn, "Turn the Laser On." );
			this.btnOn.UseVisualStyleBackColor = true;
			this.btnOn.Click += new System.EventHandler( this.btnOn_Click );
			// 
			// btnOff
			// 
			this.btnOff.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnOff.ForeColor = System.Drawing.Color.Red;
			this.btnOff.Location = new System.Drawing.Point( 100, 21 );
			this.btnOff.Name = "btnOff";
			this.btnOff.Size = new System.Drawing.Size( 85, 30 );
			this.btnOff.TabIndex = 14;
			this.btnOff.Text = "Off";
			this.ttFormMain.SetToolTip( this.btnOff, "Turn the Laser Off." );
			this.btnOff.UseVisualStyleBackColor = true;
			this.btnOff.Click += new System.EventHandler( this.btnOff_Click );
			// 
			// grpLaserInformation
			// 
			this.grpLaserInformation.Controls.Add( this.lblHours );
			this.grpLaserInformation.Controls.Add( this.txtHours );
			this.grpLaserInformation.Controls.Add( this.txtSerial );
			this.grpLaserInformation.Controls.Add( this.lblSerial );
			this.grpLaserInformation.Controls.Add( this.lblCalibrationDate );
			this.grpLaserInformation.Controls.Add( this.txtCalibrationDate );
			this.grpLaserInformation.Controls.Add( this.lblFirmware );
			this.grpLaserInformation.Controls.Add( this.txtFirmwareVersion );
			this.grpLaserInformation.Controls.Add( this.txtPSUType );
			this.grpLaserInformation.Controls.Add( this.lblPSUType );
			this.grpLaserInformation.Controls.Add( this.txtLaserType );
			this.grpLaserInformation.Controls.Add( this.lblLaserType );
			this.grpLaserInformation.Enabled = false;
			this.grpLaserInformation.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.grpLaserInformation.Location = new System.Drawing.Point( 6, 332 );
			this.grpLaserInformation.Name = "grpLaserInformation";
			this.grpLaserInformation.Size = new System.Drawing.Size( 194, 182 );
			this.grpLaserInformation.TabIndex = 1;
			this.grpLaserInformation.TabStop = false;
			this.grpLaserInformation.Text = "Laser Information";
			// 
			// lblHours
			// 
			this.lblHours.AutoSize = true;
			this.lblHours.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblHours.Location = new System.Drawing.Point( 6, 160 );
			this.lblHours.Name = "lblHours";
			this.lblHours.Size = new System.Drawing.Size( 75, 13 );
			this.lblHours.TabIndex = 11;
			this.lblHours.Text = "Enabled Time:";
			// 
			// txtHours
			// 
			this.txtHours.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtHours.Location = new System.Drawing.Point( 87, 157 );
			this.txtHours.Name = "txtHours";
			this.txtHours.Size = new System.Drawing.Size( 88, 20 );
			this.txtHours.TabIndex = 10;
			this.ttFormMain.SetToolTip( this.txtHours, "The Elapsed time that the laser has been enabled." );
			// 
			// txtSerial
			// 
			this.txtSerial.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtSerial.Location = new System.Drawing.Point( 87, 53 );
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.Size = new System.Drawing.Size( 88, 20 );
			this.txtSerial.TabIndex = 9;
			this.ttFormMain.SetToolTip( this.txtSerial, "The Serial Number of the connected laser." );
			// 
			// lblSerial
			// 
			this.lblSerial.AutoSize = true;
			this.lblSerial.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblSerial.Location = new System.Drawing.Point( 6, 56 );
			this.lblSerial.Name = "lblSerial";
			this.lblSerial.Size = new System.Drawing.Size( 53, 13 );
			this.lblSerial.TabIndex = 8;
			this.lblSerial.Text = "Serial No:";
			// 
			// lblCalibrationDate
			// 
			this.lblCalibrationDate.AutoSize = true;
			this.lblCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblCalibrationDate.Location = new System.Drawing.Point( 6, 134 );
			this.lblCalibrationDate.Name = "lblCalibrationDate";
			this.lblCalibrationDate.Size = new System.Drawing.Size( 59, 13 );
			this.lblCalibrationDate.TabIndex = 7;
			this.lblCalibrationDate.Text = "Calib Date:";
			// 
			// txtCalibrationDate
			// 
			this.txtCalibrationDate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtCalibrationDate.Location = new System.Drawing.Point( 87, 131 );
			this.txtCalibrationDate.Name = "txtCalibrationDate";
			this.txtCalibrationDate.Size = new System.Drawing.Size( 88, 20 );
			this.txtCalibrationDate.TabIndex = 6;
			this.ttFormMain.SetToolTip( this.txtCalibrationDate, "The Factory Calibration \r\nDate of the laser." );
			// 
			// lblFirmware
			// 
			this.lblFirmware.AutoSize = true;
			this.lblFirmware.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblFirmware.Location = new System.Drawing.Point( 6, 108 );
			this.lblFirmware.Name = "lblFirmware";
			this.lblFirmware.Size = new System.Drawing.Size( 52, 13 );
			this.lblFirmware.TabIndex = 5;
			this.lblFirmware.Text = "Firmware:";
			// 
			// txtFirmwareVersion
			// 
			this.txtFirmwareVersion.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtFirmwareVersion.Location = new System.Drawing.Point( 87, 105 );
			this.txtFirmwareVersion.Name = "txtFirmwareVersion";
			this.txtFirmwareVersion.Size = new System.Drawing.Size( 88, 20 );
			this.txtFirmwareVersion.TabIndex = 4;
			this.ttFormMain.SetToolTip( this.txtFirmwareVersion, "The Firmware Version of the \r\nPSU we are connected to." );
			// 
			// txtPSUType
			// 
			this.txtPSUType.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtPSUType.Location = new System.Drawing.Point( 87, 79 );
			this.txtPSUType.Name = "txtPSUType";
			this.txtPSUType.Size = new System.Drawing.Size( 88, 20 );
			this.txtPSUType.TabIndex = 3;
			this.ttFormMain.SetToolTip( this.txtPSUType, "The type of PSU we are connected to." );
			// 
			// lblPSUType
			// 
			this.lblPSUType.AutoSize = true;
			this.lblPSUType.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblPSUType.Location = new System.Drawing.Point( 6, 82 );
			this.lblPSUType.Name = "lblPSUType";
			this.lblPSUType.Size = new System.Drawing.Size( 59, 13 );
			this.lblPSUType.TabIndex = 2;
			this.lblPSUType.Text = "PSU Type:";
			// 
			// txtLaserType
			// 
			this.txtLaserType.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtLaserType.Location = new System.Drawing.Point( 87, 27 );
			this.txtLaserType.Name = "txtLaserType";
			this.txtLaserType.Size = new System.Drawing.Size( 88, 20 );
			this.txtLaserType.TabIndex = 1;
			this.ttFormMain.SetToolTip( this.txtLaserType, "The model of the connected laser." );
			// 
			// lblLaserType
			// 
			this.lblLaserType.AutoSize = true;
			this.lblLaserType.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblLaserType.Location = new System.Drawing.Point( 6, 30 );
			this.lblLaserType.Name = "lblLaserType";
			this.lblLaserType.Size = new System.Drawing.Size( 63, 13 );
			this.lblLaserType.TabIndex = 0;
			this.lblLaserType.Text = "Laser Type:";
			// 
			// grpConnection
			// 
			this.grpConnection.Controls.Add( this.btnSwitchConnection );
			this.grpConnection.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.grpConnection.Location = new System.Drawing.Point( 6, 127 );
			this.grpConnection.Name = "grpConnection";
			this.grpConnection.Size = new System.Drawing.Size( 194, 63 );
			this.grpConnection.TabIndex = 0;
			this.grpConnection.TabStop = false;
			this.grpConnection.Text = "Connection";
			// 
			// btnSwitchConnection
			// 
			this.btnSwitchConnection.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.btnSwitchConnection.Location = new System.Drawing.Point( 9, 21 );
			this.btnSwitchConnection.Name = "btnSwitchConnection";
			this.btnSwitchConnection.Size = new System.Drawing.Size( 176, 33 );
			this.btnSwitchConnection.TabIndex = 0;
			this.btnSwitchConnection.Text = "Connect";
			this.ttFormMain.SetToolTip( this.btnSwitchConnection, "Connect/Disconnect the device." );
			this.btnSwitchConnection.UseVisualStyleBackColor = true;
			this.btnSwitchConnection.Click += new System.EventHandler( this.btnSwitchConnection_Click );
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange( new ToolStripItem[] {this.tsStatus, this.tsNetworkStatus, this.tsAcquisitionRate, this.tsLaserEnableState, this.tsShutterStatus} );
			this.statusStrip1.Location = new System.Drawing.Point( 0, 550 );
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size( 894, 22 );
			this.statusStrip1.TabIndex = 5;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsStatus
			// 
			this.tsStatus.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
			this.tsStatus.Name = "tsStatus";
			this.tsStatus.Padding = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.tsStatus.Size = new System.Drawing.Size( 97, 17 );
			this.tsStatus.Text = "Not Connected!";
			this.tsStatus.ToolTipText = "Connection Status.";
			// 
			// tsNetworkStatus
			// 
			this.tsNetworkStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsNetworkStatus.Name = "tsNetworkStatus";
			this.tsNetworkStatus.Padding = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.tsNetworkStatus.Size = new System.Drawing.Size( 97, 19 );
			this.tsNetworkStatus.Text = "Network Status";
			this.tsNetworkStatus.Visible = false;
			// 
			// tsAcquisitionRate
			// 
			this.tsAcquisitionRate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsAcquisitionRate.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tsAcquisitionRate.Name = "tsAcquisitionRate";
			this.tsAcquisitionRate.Padding = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.tsAcquisitionRate.Size = new System.Drawing.Size( 146, 19 );
			this.tsAcquisitionRate.Text = "Acquisition Rate = 0.0Hz";
			this.tsAcquisitionRate.ToolTipText = "The acquisition rate of the laser data.";
			this.tsAcquisitionRate.Visible = false;
			// 
			// tsLaserEnableState
			// 
			this.tsLaserEnableState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsLaserEnableState.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tsLaserEnableState.EndColour = System.Drawing.Color.Gold;
			this.tsLaserEnableState.ForeColor = System.Drawing.Color.Silver;
			this.tsLaserEnableState.Name = "tsLaserEnableState";
			this.tsLaserEnableState.Padding = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.tsLaserEnableState.Size = new System.Drawing.Size( 79, 19 );
			this.tsLaserEnableState.StartColour = System.Drawing.Color.Red;
			this.tsLaserEnableState.Text = "Laser is OFF";
			this.tsLaserEnableState.ToolTipText = "Laser Enable State.";
			this.tsLaserEnableState.UpdateCycles = 10;
			this.tsLaserEnableState.Visible = false;
			// 
			// updateTimer
			// 
			this.updateTimer.Interval = 50;
			this.updateTimer.Tick += new System.EventHandler( this.updateTimer_Tick );
			// 
			// tsShutterStatus
			// 
			this.tsShutterStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.tsShutterStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.tsShutterStatus.EndColour = System.Drawing.Color.Gold;
			this.tsShutterStatus.ForeColor = System.Drawing.Color.Silver;
			this.tsShutterStatus.Name = "tsShutterStatus";
			this.tsShutterStatus.Padding = new System.Windows.Forms.Padding( 3, 0, 3, 0 );
			this.tsShutterStatus.Size = new System.Drawing.Size( 105, 19 );
			this.tsShutterStatus.StartColour = System.Drawing.Color.Red;
			this.tsShutterStatus.Text = "Shutter is Closed";
			this.tsShutterStatus.ToolTipText = "Shutter Open State.";
			this.tsShutterStatus.UpdateCycles = 10;
			this.tsShutterStatus.Visible = false;
         // 
         // logToFileToolStripMenuItem
         // 
         this.logToFileToolStripMenuItem.Name = "logToFileToolStripMenuItem";
         this.logToFileToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
         this.logToFileToolStripMenuItem.Text = "Log To File";
         this.logToFileToolStripMenuItem.Click += new System.EventHandler(logToFileToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 894, 572 );
			this.Controls.Add( this.grpTemperatures );
			this.Controls.Add( this.statusStrip1 );
			this.Controls.Add( this.panel2 );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.menuStrip1 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.Text = "RemoteApp Laser Control";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FormMain_FormClosing );
			this.Shown += new System.EventHandler( this.FormMain_Shown );
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout( false );
			this.grpLaserControl.ResumeLayout( false );
			this.grpLaserControl.PerformLayout();
			this.grpTemperatures.ResumeLayout( false );
			this.panel2.ResumeLayout( false );
			this.panel2.PerformLayout();
			this.grpShutter.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.pbLogo ) ).EndInit();
			this.groupBoxLaserEnable.ResumeLayout( false );
			this.grpLaserInformation.ResumeLayout( false );
			this.grpLaserInformation.PerformLayout();
			this.grpConnection.ResumeLayout( false );
			this.statusStrip1.ResumeLayout( false );
			this.statusStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion
	}
}

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    partial class FormOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtPower = new System.Windows.Forms.Label();
            this.cboPowerVersion = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ttPower = new System.Windows.Forms.ToolTip(this.components);
            this.chkAllowIncomingConnections = new System.Windows.Forms.CheckBox();
            this.txtIncomingConnectionPort = new System.Windows.Forms.TextBox();
            this.radNetwork = new System.Windows.Forms.RadioButton();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.cboNetworkPSUType = new System.Windows.Forms.ComboBox();
            this.cboNetworkFirmwareVersion = new System.Windows.Forms.ComboBox();
            this.cboPortName = new System.Windows.Forms.ComboBox();
            this.radRS232 = new System.Windows.Forms.RadioButton();
            this.cboSerialPSUType = new System.Windows.Forms.ComboBox();
            this.cboSerialFirmwareVersion = new System.Windows.Forms.ComboBox();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblIncomingConnectionPort = new System.Windows.Forms.Label();
            this.grpIncomingConnections = new System.Windows.Forms.GroupBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblNetworkPSUType = new System.Windows.Forms.Label();
            this.lblNetworkFirmwareVersion = new System.Windows.Forms.Label();
            this.grpNetworkConnectionOptions = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPSUType = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.grpSerialConnectionOptions = new System.Windows.Forms.GroupBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.grpIncomingConnections.SuspendLayout();
            this.grpNetworkConnectionOptions.SuspendLayout();
            this.grpSerialConnectionOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtPower);
            this.groupBox1.Controls.Add(this.cboPowerVersion);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(11, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 65);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Laser Options";
            // 
            // txtPower
            // 
            this.txtPower.AutoSize = true;
            this.txtPower.Location = new System.Drawing.Point(6, 31);
            this.txtPower.Name = "txtPower";
            this.txtPower.Size = new System.Drawing.Size(68, 13);
            this.txtPower.TabIndex = 7;
            this.txtPower.Text = "Spec Power:";
            // 
            // cboPowerVersion
            // 
            this.cboPowerVersion.FormattingEnabled = true;
            this.cboPowerVersion.Location = new System.Drawing.Point(96, 28);
            this.cboPowerVersion.Name = "cboPowerVersion";
            this.cboPowerVersion.Size = new System.Drawing.Size(103, 21);
            this.cboPowerVersion.TabIndex = 6;
            this.ttPower.SetToolTip(this.cboPowerVersion, "This should be set to the specification power of the laser.");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 526);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(232, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslblStatus
            // 
            this.tslblStatus.Name = "tslblStatus";
            this.tslblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // chkAllowIncomingConnections
            // 
            this.chkAllowIncomingConnections.AutoSize = true;
            this.chkAllowIncomingConnections.Location = new System.Drawing.Point(6, 19);
            this.chkAllowIncomingConnections.Name = "chkAllowIncomingConnections";
            this.chkAllowIncomingConnections.Size = new System.Drawing.Size(199, 17);
            this.chkAllowIncomingConnections.TabIndex = 0;
            this.chkAllowIncomingConnections.Text = "Allow Incoming Remote Connections";
            this.ttPower.SetToolTip(this.chkAllowIncomingConnections, "If checked then the software will allow\r\nincoming connections from a remote\r\nuser" +
        ".");
            this.chkAllowIncomingConnections.UseVisualStyleBackColor = true;
            this.chkAllowIncomingConnections.CheckedChanged += new System.EventHandler(this.chkAllowIncomingConnections_CheckedChanged);
            // 
            // txtIncomingConnectionPort
            // 
            this.txtIncomingConnectionPort.Location = new System.Drawing.Point(87, 42);
            this.txtIncomingConnectionPort.Name = "txtIncomingConnectionPort";
            this.txtIncomingConnectionPort.Size = new System.Drawing.Size(111, 20);
            this.txtIncomingConnectionPort.TabIndex = 1;
            this.ttPower.SetToolTip(this.txtIncomingConnectionPort, "Enter the port number to use to listen\r\nfor a remote user.");
            this.txtIncomingConnectionPort.TextChanged += new System.EventHandler(this.txtIncomingConnectionPort_TextChanged);
            // 
            // radNetwork
            // 
            this.radNetwork.AutoSize = true;
            this.radNetwork.Location = new System.Drawing.Point(6, 19);
            this.radNetwork.Name = "radNetwork";
            this.radNetwork.Size = new System.Drawing.Size(144, 17);
            this.radNetwork.TabIndex = 9;
            this.radNetwork.Text = "Use Network Connection";
            this.ttPower.SetToolTip(this.radNetwork, "If checked the software will use the\r\nnetwork for communication.");
            this.radNetwork.UseVisualStyleBackColor = true;
            this.radNetwork.CheckedChanged += new System.EventHandler(this.radNetwork_CheckedChanged);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(73, 42);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(126, 20);
            this.txtIPAddress.TabIndex = 13;
            this.ttPower.SetToolTip(this.txtIPAddress, "Enter the address of the remote computer.");
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(73, 68);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(125, 20);
            this.txtPort.TabIndex = 12;
            this.ttPower.SetToolTip(this.txtPort, "Enter the listening port of the remote computer.");
            // 
            // cboNetworkPSUType
            // 
            this.cboNetworkPSUType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetworkPSUType.FormattingEnabled = true;
            this.cboNetworkPSUType.Location = new System.Drawing.Point(96, 92);
            this.cboNetworkPSUType.Name = "cboNetworkPSUType";
            this.cboNetworkPSUType.Size = new System.Drawing.Size(102, 21);
            this.cboNetworkPSUType.TabIndex = 14;
            this.ttPower.SetToolTip(this.cboNetworkPSUType, "Set this to the correct PSU model \r\nor AUTO if you want to Autodetect\r\nthe connecti" +
        "on options.");
            // 
            // cboNetworkFirmwareVersion
            // 
            this.cboNetworkFirmwareVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetworkFirmwareVersion.FormattingEnabled = true;
            this.cboNetworkFirmwareVersion.Location = new System.Drawing.Point(65, 119);
            this.cboNetworkFirmwareVersion.Name = "cboNetworkFirmwareVersion";
            this.cboNetworkFirmwareVersion.Size = new System.Drawing.Size(134, 21);
            this.cboNetworkFirmwareVersion.TabIndex = 16;
            this.ttPower.SetToolTip(this.cboNetworkFirmwareVersion, "Set the firmware of the PSU model here\r\nor set to AUTO to Autodetect the settings" +
        ".");
            // 
            // cboPortName
            // 
            this.cboPortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortName.FormattingEnabled = true;
            this.cboPortName.Location = new System.Drawing.Point(96, 42);
            this.cboPortName.Name = "cboPortName";
            this.cboPortName.Size = new System.Drawing.Size(102, 21);
            this.cboPortName.TabIndex = 3;
            this.ttPower.SetToolTip(this.cboPortName, "Set the Port Name of the serial port.");
            // 
            // radRS232
            // 
            this.radRS232.AutoSize = true;
            this.radRS232.Checked = true;
            this.radRS232.Location = new System.Drawing.Point(6, 19);
            this.radRS232.Name = "radRS232";
            this.radRS232.Size = new System.Drawing.Size(130, 17);
            this.radRS232.TabIndex = 7;
            this.radRS232.TabStop = true;
            this.radRS232.Text = "Use Serial Connection";
            this.ttPower.SetToolTip(this.radRS232, "If checked the software will use \r\nthe Serial connection for communication.");
            this.radRS232.UseVisualStyleBackColor = true;
            this.radRS232.CheckedChanged += new System.EventHandler(this.radRS232_CheckedChanged);
            // 
            // cboSerialPSUType
            // 
            this.cboSerialPSUType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSerialPSUType.FormattingEnabled = true;
            this.cboSerialPSUType.Location = new System.Drawing.Point(97, 69);
            this.cboSerialPSUType.Name = "cboSerialPSUType";
            this.cboSerialPSUType.Size = new System.Drawing.Size(101, 21);
            this.cboSerialPSUType.TabIndex = 10;
            this.ttPower.SetToolTip(this.cboSerialPSUType, "Set this to the correct PSU model \r\nor AUTO if you want to Autodetect\r\nthe connecti" +
        "on options.");
            // 
            // cboSerialFirmwareVersion
            // 
            this.cboSerialFirmwareVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSerialFirmwareVersion.FormattingEnabled = true;
            this.cboSerialFirmwareVersion.Location = new System.Drawing.Point(66, 96);
            this.cboSerialFirmwareVersion.Name = "cboSerialFirmwareVersion";
            this.cboSerialFirmwareVersion.Size = new System.Drawing.Size(132, 21);
            this.cboSerialFirmwareVersion.TabIndex = 12;
            this.ttPower.SetToolTip(this.cboSerialFirmwareVersion, "Set the firmware of the PSU model here\r\nor set to AUTO to Autodetect the settings" +
        ".");
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.FormattingEnabled = true;
            this.cboBaudRate.Location = new System.Drawing.Point(78, 124);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(121, 21);
            this.cboBaudRate.TabIndex = 14;
            this.ttPower.SetToolTip(this.cboBaudRate, "Sets the baud rate of the power supply. Default is the based on the firmware of t" +
        "he power supply.");
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(85, 493);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(58, 23);
            this.btnApply.TabIndex = 11;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(21, 493);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(149, 493);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(61, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblIncomingConnectionPort
            // 
            this.lblIncomingConnectionPort.AutoSize = true;
            this.lblIncomingConnectionPort.Location = new System.Drawing.Point(6, 45);
            this.lblIncomingConnectionPort.Name = "lblIncomingConnectionPort";
            this.lblIncomingConnectionPort.Size = new System.Drawing.Size(75, 13);
            this.lblIncomingConnectionPort.TabIndex = 2;
            this.lblIncomingConnectionPort.Text = "Incoming Port:";
            // 
            // grpIncomingConnections
            // 
            this.grpIncomingConnections.Controls.Add(this.lblIncomingConnectionPort);
            this.grpIncomingConnections.Controls.Add(this.txtIncomingConnectionPort);
            this.grpIncomingConnections.Controls.Add(this.chkAllowIncomingConnections);
            this.grpIncomingConnections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpIncomingConnections.Location = new System.Drawing.Point(12, 405);
            this.grpIncomingConnections.Name = "grpIncomingConnections";
            this.grpIncomingConnections.Size = new System.Drawing.Size(210, 73);
            this.grpIncomingConnections.TabIndex = 5;
            this.grpIncomingConnections.TabStop = false;
            this.grpIncomingConnections.Text = "Remote Connection Options";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(6, 45);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(48, 13);
            this.lblIPAddress.TabIndex = 10;
            this.lblIPAddress.Text = "Address:";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 71);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 11;
            this.lblPort.Text = "Port:";
            // 
            // lblNetworkPSUType
            // 
            this.lblNetworkPSUType.AutoSize = true;
            this.lblNetworkPSUType.Location = new System.Drawing.Point(6, 95);
            this.lblNetworkPSUType.Name = "lblNetworkPSUType";
            this.lblNetworkPSUType.Size = new System.Drawing.Size(59, 13);
            this.lblNetworkPSUType.TabIndex = 15;
            this.lblNetworkPSUType.Text = "PSU Type:";
            // 
            // lblNetworkFirmwareVersion
            // 
            this.lblNetworkFirmwareVersion.AutoSize = true;
            this.lblNetworkFirmwareVersion.Location = new System.Drawing.Point(6, 122);
            this.lblNetworkFirmwareVersion.Name = "lblNetworkFirmwareVersion";
            this.lblNetworkFirmwareVersion.Size = new System.Drawing.Size(52, 13);
            this.lblNetworkFirmwareVersion.TabIndex = 17;
            this.lblNetworkFirmwareVersion.Text = "Firmware:";
            // 
            // grpNetworkConnectionOptions
            // 
            this.grpNetworkConnectionOptions.Controls.Add(this.lblNetworkFirmwareVersion);
            this.grpNetworkConnectionOptions.Controls.Add(this.cboNetworkFirmwareVersion);
            this.grpNetworkConnectionOptions.Controls.Add(this.lblNetworkPSUType);
            this.grpNetworkConnectionOptions.Controls.Add(this.cboNetworkPSUType);
            this.grpNetworkConnectionOptions.Controls.Add(this.txtPort);
            this.grpNetworkConnectionOptions.Controls.Add(this.lblPort);
            this.grpNetworkConnectionOptions.Controls.Add(this.txtIPAddress);
            this.grpNetworkConnectionOptions.Controls.Add(this.lblIPAddress);
            this.grpNetworkConnectionOptions.Controls.Add(this.radNetwork);
            this.grpNetworkConnectionOptions.Location = new System.Drawing.Point(11, 245);
            this.grpNetworkConnectionOptions.Name = "grpNetworkConnectionOptions";
            this.grpNetworkConnectionOptions.Size = new System.Drawing.Size(210, 154);
            this.grpNetworkConnectionOptions.TabIndex = 8;
            this.grpNetworkConnectionOptions.TabStop = false;
            this.grpNetworkConnectionOptions.Text = "Network Connection Options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Port Name:";
            // 
            // lblPSUType
            // 
            this.lblPSUType.AutoSize = true;
            this.lblPSUType.Location = new System.Drawing.Point(7, 72);
            this.lblPSUType.Name = "lblPSUType";
            this.lblPSUType.Size = new System.Drawing.Size(59, 13);
            this.lblPSUType.TabIndex = 11;
            this.lblPSUType.Text = "PSU Type:";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(7, 99);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(52, 13);
            this.lblFirmware.TabIndex = 13;
            this.lblFirmware.Text = "Firmware:";
            // 
            // grpSerialConnectionOptions
            // 
            this.grpSerialConnectionOptions.Controls.Add(this.lblBaudRate);
            this.grpSerialConnectionOptions.Controls.Add(this.cboBaudRate);
            this.grpSerialConnectionOptions.Controls.Add(this.lblFirmware);
            this.grpSerialConnectionOptions.Controls.Add(this.cboSerialFirmwareVersion);
            this.grpSerialConnectionOptions.Controls.Add(this.lblPSUType);
            this.grpSerialConnectionOptions.Controls.Add(this.cboSerialPSUType);
            this.grpSerialConnectionOptions.Controls.Add(this.radRS232);
            this.grpSerialConnectionOptions.Controls.Add(this.label1);
            this.grpSerialConnectionOptions.Controls.Add(this.cboPortName);
            this.grpSerialConnectionOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSerialConnectionOptions.Location = new System.Drawing.Point(11, 82);
            this.grpSerialConnectionOptions.Name = "grpSerialConnectionOptions";
            this.grpSerialConnectionOptions.Size = new System.Drawing.Size(210, 157);
            this.grpSerialConnectionOptions.TabIndex = 4;
            this.grpSerialConnectionOptions.TabStop = false;
            this.grpSerialConnectionOptions.Text = "Serial Connection Options";
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.AutoSize = true;
            this.lblBaudRate.Location = new System.Drawing.Point(7, 127);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(61, 13);
            this.lblBaudRate.TabIndex = 15;
            this.lblBaudRate.Text = "Baud Rate:";
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(232, 548);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpNetworkConnectionOptions);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.grpIncomingConnections);
            this.Controls.Add(this.grpSerialConnectionOptions);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormOptions";
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOptions_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.grpIncomingConnections.ResumeLayout(false);
            this.grpIncomingConnections.PerformLayout();
            this.grpNetworkConnectionOptions.ResumeLayout(false);
            this.grpNetworkConnectionOptions.PerformLayout();
            this.grpSerialConnectionOptions.ResumeLayout(false);
            this.grpSerialConnectionOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label txtPower;
        private System.Windows.Forms.ComboBox cboPowerVersion;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslblStatus;
        private System.Windows.Forms.ToolTip ttPower;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkAllowIncomingConnections;
        private System.Windows.Forms.TextBox txtIncomingConnectionPort;
        private System.Windows.Forms.Label lblIncomingConnectionPort;
        private System.Windows.Forms.GroupBox grpIncomingConnections;
        private System.Windows.Forms.RadioButton radNetwork;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.ComboBox cboNetworkPSUType;
        private System.Windows.Forms.Label lblNetworkPSUType;
        private System.Windows.Forms.ComboBox cboNetworkFirmwareVersion;
        private System.Windows.Forms.Label lblNetworkFirmwareVersion;
        private System.Windows.Forms.GroupBox grpNetworkConnectionOptions;
        private System.Windows.Forms.ComboBox cboPortName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radRS232;
        private System.Windows.Forms.ComboBox cboSerialPSUType;
        private System.Windows.Forms.Label lblPSUType;
        private System.Windows.Forms.ComboBox cboSerialFirmwareVersion;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.GroupBox grpSerialConnectionOptions;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cboBaudRate;
    }
}

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    partial class FormRemoteConnectionHost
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
            this.txtTerminal = new System.Windows.Forms.TextBox();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblCommandFormatter = new System.Windows.Forms.Label();
            this.cboCommandFormatter = new System.Windows.Forms.ComboBox();
            this.btnNewLogFile = new System.Windows.Forms.Button();
            this.chkLockSession = new System.Windows.Forms.CheckBox();
            this.btnDisconnectClient = new System.Windows.Forms.Button();
            this.btnBlacklistClient = new System.Windows.Forms.Button();
            this.btnControlPanel = new System.Windows.Forms.Button();
            this.grpBlacklist = new System.Windows.Forms.GroupBox();
            this.lstBlacklist = new System.Windows.Forms.ListBox();
            this.btnRemoveBlacklisted = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ttHost = new System.Windows.Forms.ToolTip(this.components);
            this.grpBlacklist.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTerminal
            // 
            this.txtTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTerminal.BackColor = System.Drawing.SystemColors.Window;
            this.txtTerminal.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTerminal.Location = new System.Drawing.Point(12, 12);
            this.txtTerminal.Multiline = true;
            this.txtTerminal.Name = "txtTerminal";
            this.txtTerminal.ReadOnly = true;
            this.txtTerminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTerminal.Size = new System.Drawing.Size(380, 320);
            this.txtTerminal.TabIndex = 0;
            // 
            // txtCommand
            // 
            this.txtCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommand.Enabled = false;
            this.txtCommand.Location = new System.Drawing.Point(12, 340);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(299, 20);
            this.txtCommand.TabIndex = 1;
            this.ttHost.SetToolTip(this.txtCommand, "Enter a command for the remote laser, or .PropertyId\r\nto read a property, and press Enter.");
            this.txtCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommand_KeyDown);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.Enabled = false;
            this.btnSend.Location = new System.Drawing.Point(317, 338);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lblCommandFormatter
            // 
            this.lblCommandFormatter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommandFormatter.AutoSize = true;
            this.lblCommandFormatter.Location = new System.Drawing.Point(404, 12);
            this.lblCommandFormatter.Name = "lblCommandFormatter";
            this.lblCommandFormatter.Size = new System.Drawing.Size(98, 13);
            this.lblCommandFormatter.TabIndex = 3;
            this.lblCommandFormatter.Text = "Command Formatter:";
            // 
            // cboCommandFormatter
            // 
            this.cboCommandFormatter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCommandFormatter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCommandFormatter.FormattingEnabled = true;
            this.cboCommandFormatter.Items.AddRange(new object[] {
            "CRLF",
            "STXETX"});
            this.cboCommandFormatter.Location = new System.Drawing.Point(404, 28);
            this.cboCommandFormatter.Name = "cboCommandFormatter";
            this.cboCommandFormatter.Size = new System.Drawing.Size(144, 21);
            this.cboCommandFormatter.TabIndex = 4;
            this.ttHost.SetToolTip(this.cboCommandFormatter, "How commands are framed before they are sent to the laser.");
            this.cboCommandFormatter.SelectedIndexChanged += new System.EventHandler(this.cboCommandFormatter_SelectedIndexChanged);
            // 
            // btnNewLogFile
            // 
            this.btnNewLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewLogFile.Location = new System.Drawing.Point(404, 57);
            this.btnNewLogFile.Name = "btnNewLogFile";
            this.btnNewLogFile.Size = new System.Drawing.Size(144, 23);
            this.btnNewLogFile.TabIndex = 5;
            this.btnNewLogFile.Text = "New Log File";
            this.ttHost.SetToolTip(this.btnNewLogFile, "Start a new session log file.");
            this.btnNewLogFile.UseVisualStyleBackColor = true;
            this.btnNewLogFile.Click += new System.EventHandler(this.btnNewLogFile_Click);
            // 
            // chkLockSession
            // 
            this.chkLockSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLockSession.Location = new System.Drawing.Point(404, 84);
            this.chkLockSession.Name = "chkLockSession";
            this.chkLockSession.Size = new System.Drawing.Size(144, 32);
            this.chkLockSession.TabIndex = 6;
            this.chkLockSession.Text = "Lock session to active connection";
            this.ttHost.SetToolTip(this.chkLockSession, "Keep the session to the client that is\r\nconnected now.");
            this.chkLockSession.UseVisualStyleBackColor = true;
            this.chkLockSession.CheckedChanged += new System.EventHandler(this.chkLockSession_CheckedChanged);
            // 
            // btnDisconnectClient
            // 
            this.btnDisconnectClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisconnectClient.Enabled = false;
            this.btnDisconnectClient.Location = new System.Drawing.Point(404, 120);
            this.btnDisconnectClient.Name = "btnDisconnectClient";
            this.btnDisconnectClient.Size = new System.Drawing.Size(144, 23);
            this.btnDisconnectClient.TabIndex = 7;
            this.btnDisconnectClient.Text = "Disconnect Client";
            this.btnDisconnectClient.UseVisualStyleBackColor = true;
            this.btnDisconnectClient.Click += new System.EventHandler(this.btnDisconnectClient_Click);
            // 
            // btnBlacklistClient
            // 
            this.btnBlacklistClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlacklistClient.Enabled = false;
            this.btnBlacklistClient.Location = new System.Drawing.Point(404, 149);
            this.btnBlacklistClient.Name = "btnBlacklistClient";
            this.btnBlacklistClient.Size = new System.Drawing.Size(144, 23);
            this.btnBlacklistClient.TabIndex = 8;
            this.btnBlacklistClient.Text = "Blacklist Client";
            this.ttHost.SetToolTip(this.btnBlacklistClient, "Add the connected client's address to the blacklist.");
            this.btnBlacklistClient.UseVisualStyleBackColor = true;
            this.btnBlacklistClient.Click += new System.EventHandler(this.btnBlacklistClient_Click);
            // 
            // btnControlPanel
            // 
            this.btnControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnControlPanel.Enabled = false;
            this.btnControlPanel.Location = new System.Drawing.Point(404, 178);
            this.btnControlPanel.Name = "btnControlPanel";
            this.btnControlPanel.Size = new System.Drawing.Size(144, 23);
            this.btnControlPanel.TabIndex = 9;
            this.btnControlPanel.Text = "Control Panel";
            this.ttHost.SetToolTip(this.btnControlPanel, "Open the control panel for the remote laser.");
            this.btnControlPanel.UseVisualStyleBackColor = true;
            this.btnControlPanel.Click += new System.EventHandler(this.btnControlPanel_Click);
            // 
            // grpBlacklist
            // 
            this.grpBlacklist.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBlacklist.Controls.Add(this.lstBlacklist);
            this.grpBlacklist.Controls.Add(this.btnRemoveBlacklisted);
            this.grpBlacklist.Location = new System.Drawing.Point(404, 210);
            this.grpBlacklist.Name = "grpBlacklist";
            this.grpBlacklist.Size = new System.Drawing.Size(144, 152);
            this.grpBlacklist.TabIndex = 10;
            this.grpBlacklist.TabStop = false;
            this.grpBlacklist.Text = "Blacklisted Clients";
            // 
            // lstBlacklist
            // 
            this.lstBlacklist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBlacklist.FormattingEnabled = true;
            this.lstBlacklist.IntegralHeight = false;
            this.lstBlacklist.Location = new System.Drawing.Point(6, 19);
            this.lstBlacklist.Name = "lstBlacklist";
            this.lstBlacklist.Size = new System.Drawing.Size(132, 96);
            this.lstBlacklist.TabIndex = 0;
            this.lstBlacklist.SelectedIndexChanged += new System.EventHandler(this.lstBlacklist_SelectedIndexChanged);
            // 
            // btnRemoveBlacklisted
            // 
            this.btnRemoveBlacklisted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveBlacklisted.Enabled = false;
            this.btnRemoveBlacklisted.Location = new System.Drawing.Point(6, 121);
            this.btnRemoveBlacklisted.Name = "btnRemoveBlacklisted";
            this.btnRemoveBlacklisted.Size = new System.Drawing.Size(132, 23);
            this.btnRemoveBlacklisted.TabIndex = 1;
            this.btnRemoveBlacklisted.Text = "Remove";
            this.btnRemoveBlacklisted.UseVisualStyleBackColor = true;
            this.btnRemoveBlacklisted.Click += new System.EventHandler(this.btnRemoveBlacklisted_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 373);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(560, 22);
            this.statusStrip1.TabIndex = 11;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslblStatus
            // 
            this.tslblStatus.Name = "tslblStatus";
            this.tslblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // FormRemoteConnectionHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 395);
            this.Controls.Add(this.txtTerminal);
            this.Controls.Add(this.txtCommand);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblCommandFormatter);
            this.Controls.Add(this.cboCommandFormatter);
            this.Controls.Add(this.btnNewLogFile);
            this.Controls.Add(this.chkLockSession);
            this.Controls.Add(this.btnDisconnectClient);
            this.Controls.Add(this.btnBlacklistClient);
            this.Controls.Add(this.btnControlPanel);
            this.Controls.Add(this.grpBlacklist);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(480, 360);
            this.Name = "FormRemoteConnectionHost";
            this.Text = "Remote Connection Host";
            this.grpBlacklist.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtTerminal;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Label lblCommandFormatter;
        private System.Windows.Forms.ComboBox cboCommandFormatter;
        private System.Windows.Forms.Button btnNewLogFile;
        private System.Windows.Forms.CheckBox chkLockSession;
        private System.Windows.Forms.Button btnDisconnectClient;
        private System.Windows.Forms.Button btnBlacklistClient;
        private System.Windows.Forms.Button btnControlPanel;
        private System.Windows.Forms.GroupBox grpBlacklist;
        private System.Windows.Forms.ListBox lstBlacklist;
        private System.Windows.Forms.Button btnRemoveBlacklisted;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslblStatus;
        private System.Windows.Forms.ToolTip ttHost;
    }
}

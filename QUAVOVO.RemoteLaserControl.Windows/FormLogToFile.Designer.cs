namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	partial class FormLogToFile
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblInterval = new System.Windows.Forms.Label();
			this.txtInterval = new System.Windows.Forms.TextBox();
			this.lblCurrentInterval = new System.Windows.Forms.Label();
			this.lblCurrentIntervalValue = new System.Windows.Forms.Label();
			this.lblFileName = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// lblInterval
			// 
			this.lblInterval.AutoSize = true;
			this.lblInterval.Location = new System.Drawing.Point( 12, 15 );
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.TabIndex = 0;
			this.lblInterval.Text = "Interval (ms):";
			// 
			// txtInterval
			// 
			this.txtInterval.Location = new System.Drawing.Point( 90, 12 );
			this.txtInterval.Name = "txtInterval";
			this.txtInterval.Size = new System.Drawing.Size( 70, 20 );
			this.txtInterval.TabIndex = 1;
			this.txtInterval.Text = "1000";
			// 
			// lblCurrentInterval
			// 
			this.lblCurrentInterval.AutoSize = true;
			this.lblCurrentInterval.Location = new System.Drawing.Point( 176, 15 );
			this.lblCurrentInterval.Name = "lblCurrentInterval";
			this.lblCurrentInterval.TabIndex = 2;
			this.lblCurrentInterval.Text = "Current interval:";
			// 
			// lblCurrentIntervalValue
			// 
			this.lblCurrentIntervalValue.AutoSize = true;
			this.lblCurrentIntervalValue.Location = new System.Drawing.Point( 266, 15 );
			this.lblCurrentIntervalValue.Name = "lblCurrentIntervalValue";
			this.lblCurrentIntervalValue.TabIndex = 3;
			// 
			// lblFileName
			// 
			this.lblFileName.AutoSize = true;
			this.lblFileName.Location = new System.Drawing.Point( 12, 44 );
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.TabIndex = 4;
			this.lblFileName.Text = "File:";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point( 90, 41 );
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size( 230, 20 );
			this.txtFileName.TabIndex = 5;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point( 326, 39 );
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size( 75, 23 );
			this.btnBrowse.TabIndex = 6;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point( 245, 75 );
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size( 75, 23 );
			this.btnStart.TabIndex = 7;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler( this.btnStart_Click );
			// 
			// btnStop
			// 
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point( 326, 75 );
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size( 75, 23 );
			this.btnStop.TabIndex = 8;
			this.btnStop.Text = "Stop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler( this.btnStop_Click );
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "csv";
			this.saveFileDialog.FileName = "LaserLog.csv";
			this.saveFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Log To File";
			// 
			// FormLogToFile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 413, 110 );
			this.Controls.Add( this.lblInterval );
			this.Controls.Add( this.txtInterval );
			this.Controls.Add( this.lblCurrentInterval );
			this.Controls.Add( this.lblCurrentIntervalValue );
			this.Controls.Add( this.lblFileName );
			this.Controls.Add( this.txtFileName );
			this.Controls.Add( this.btnBrowse );
			this.Controls.Add( this.btnStart );
			this.Controls.Add( this.btnStop );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormLogToFile";
			this.Text = "Log To File";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FormLogToFile_FormClosing );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblInterval;
		private System.Windows.Forms.TextBox txtInterval;
		private System.Windows.Forms.Label lblCurrentInterval;
		private System.Windows.Forms.Label lblCurrentIntervalValue;
		private System.Windows.Forms.Label lblFileName;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
	}
}

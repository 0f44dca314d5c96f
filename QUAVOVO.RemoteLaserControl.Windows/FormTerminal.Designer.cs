namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	partial class FormTerminal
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
			this.txtResponse = new System.Windows.Forms.TextBox();
			this.pnlCommand = new System.Windows.Forms.Panel();
			this.txtCommand = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsConnectionState = new System.Windows.Forms.ToolStripStatusLabel();
			this.pnlCommand.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtResponse
			// 
			this.txtResponse.BackColor = System.Drawing.SystemColors.Window;
			this.txtResponse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtResponse.Font = new System.Drawing.Font( "Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtResponse.Multiline = true;
			this.txtResponse.Name = "txtResponse";
			this.txtResponse.ReadOnly = true;
			this.txtResponse.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtResponse.TabIndex = 1;
			this.txtResponse.TabStop = false;
			// 
			// pnlCommand
			// 
			this.pnlCommand.Controls.Add( this.txtCommand );
			this.pnlCommand.Controls.Add( this.btnSend );
			this.pnlCommand.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCommand.Name = "pnlCommand";
			this.pnlCommand.Padding = new System.Windows.Forms.Padding( 3 );
			this.pnlCommand.Size = new System.Drawing.Size( 464, 30 );
			this.pnlCommand.TabIndex = 0;
			// 
			// txtCommand
			// 
			this.txtCommand.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
							| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.txtCommand.Font = new System.Drawing.Font( "Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.txtCommand.Location = new System.Drawing.Point( 4, 5 );
			this.txtCommand.Name = "txtCommand";
			this.txtCommand.Size = new System.Drawing.Size( 375, 21 );
			this.txtCommand.TabIndex = 0;
			this.txtCommand.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtCommand_KeyDown );
			// 
			// btnSend
			// 
			this.btnSend.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnSend.Location = new System.Drawing.Point( 385, 4 );
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size( 75, 23 );
			this.btnSend.TabIndex = 1;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new System.EventHandler( this.btnSend_Click );
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.tsConnectionState} );
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size( 464, 22 );
			this.statusStrip1.TabIndex = 2;
			// 
			// tsConnectionState
			// 
			this.tsConnectionState.Name = "tsConnectionState";
			this.tsConnectionState.Text = "Not Connected";
			// 
			// FormTerminal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 464, 362 );
			this.Controls.Add( this.txtResponse );
			this.Controls.Add( this.pnlCommand );
			this.Controls.Add( this.statusStrip1 );
			this.MinimumSize = new System.Drawing.Size( 300, 200 );
			this.Name = "FormTerminal";
			this.Text = "Terminal";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FormTerminal_FormClosed );
			this.pnlCommand.ResumeLayout( false );
			this.pnlCommand.PerformLayout();
			this.statusStrip1.ResumeLayout( false );
			this.statusStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox txtResponse;
		private System.Windows.Forms.Panel pnlCommand;
		private System.Windows.Forms.TextBox txtCommand;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsConnectionState;
	}
}

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	partial class FormLaserSafetyDisclaimer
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
			this.lblWarning = new System.Windows.Forms.Label();
			this.txtDisclaimer = new System.Windows.Forms.TextBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblWarning
			// 
			this.lblWarning.BackColor = System.Drawing.Color.Yellow;
			this.lblWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblWarning.Font = new System.Drawing.Font( "Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblWarning.Location = new System.Drawing.Point( 12, 12 );
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size( 460, 40 );
			this.lblWarning.TabIndex = 0;
			this.lblWarning.Text = "DANGER: CLASS 4 LASER RADIATION";
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtDisclaimer
			// 
			this.txtDisclaimer.BackColor = System.Drawing.SystemColors.Window;
			this.txtDisclaimer.Location = new System.Drawing.Point( 12, 62 );
			this.txtDisclaimer.Multiline = true;
			this.txtDisclaimer.Name = "txtDisclaimer";
			this.txtDisclaimer.ReadOnly = true;
			this.txtDisclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDisclaimer.Size = new System.Drawing.Size( 460, 220 );
			this.txtDisclaimer.TabIndex = 1;
			this.txtDisclaimer.TabStop = false;
			this.txtDisclaimer.Text =
				"This program controls a laser that emits class 4 laser radiation. Direct, reflected " +
				"and scattered beams can cause permanent eye damage and burn the skin, and can set " +
				"materials on fire.\r\n\r\n" +
				"- Only trained personnel who know the laser's safety instructions may operate it.\r\n" +
				"- Everyone in the laser area must wear eye protection rated for the laser's " +
				"wavelength and power.\r\n" +
				"- Never look into the beam. Keep the beam path enclosed or ended on a suitable " +
				"beam stop, and keep reflective objects out of it.\r\n" +
				"- Make sure nobody is in the beam path before the laser is switched on or the " +
				"shutter is opened. Commands sent from this program, including from a remote " +
				"connection, can do both.\r\n" +
				"- Follow your site's laser safety rules and the laser's operating manual.\r\n\r\n" +
				"Click Accept to confirm that you have read and understood this notice, or Cancel " +
				"to exit.";
			// 
			// btnAccept
			// 
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAccept.Location = new System.Drawing.Point( 316, 292 );
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size( 75, 23 );
			this.btnAccept.TabIndex = 2;
			this.btnAccept.Text = "Accept";
			this.btnAccept.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 397, 292 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormLaserSafetyDisclaimer
			// 
			this.AcceptButton = this.btnAccept;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size( 484, 327 );
			this.Controls.Add( this.lblWarning );
			this.Controls.Add( this.txtDisclaimer );
			this.Controls.Add( this.btnAccept );
			this.Controls.Add( this.btnCancel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLaserSafetyDisclaimer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Laser Safety";
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.TextBox txtDisclaimer;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnCancel;
	}
}

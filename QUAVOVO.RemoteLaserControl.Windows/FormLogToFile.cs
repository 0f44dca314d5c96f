using System;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	/// <summary>
	/// Tools > Log To File: writes the laser's readings to a CSV file at an interval. LoggingEvent
	/// tells the main window when logging starts (true) and when it stops or this window closes
	/// (false).
	/// </summary>
	public partial class FormLogToFile : Form, IFormLogToFile
	{
		private FormLogToFilePresenter presenter;
		private bool isStartedLogging;
		private bool isStoppedLogging;

		public event EventHandler<LoggingEventArgs> LoggingEvent;

		public FormLogToFile()
		{
			InitializeComponent();
			presenter = new FormLogToFilePresenter( this );
		}

		private void onLoggingEvent( bool isLogging )
		{
			if ( LoggingEvent != null )
			{
				LoggingEvent( this, new LoggingEventArgs( isLogging ) );
			}
		}

		public string Interval
		{
			get { return txtInterval.Text; }
		}

		public bool IsStartedLogging
		{
			get { return isStartedLogging; }
			set
			{
				UiThread.Run( this, () =>
				{
					btnStart.Enabled = !value;
					if ( value != isStartedLogging )
					{
						isStartedLogging = value;
						onLoggingEvent( value );
					}
				} );
			}
		}

		public bool IsStoppedLogging
		{
			get { return isStoppedLogging; }
			set
			{
				UiThread.Run( this, () =>
				{
					isStoppedLogging = value;
					btnStop.Enabled = !value;
				} );
			}
		}

		public bool IsUpdateIntervalEnabled
		{
			get { return txtInterval.Enabled; }
			set { UiThread.Run( this, () => { txtInterval.Enabled = value; } ); }
		}

		public bool IsBrowseEnabled
		{
			get { return btnBrowse.Enabled; }
			set
			{
				UiThread.Run( this, () =>
				{
					btnBrowse.Enabled = value;
					txtFileName.Enabled = value;
				} );
			}
		}

		public string LogFileName
		{
			get { return txtFileName.Text; }
			set { UiThread.Run( this, () => { txtFileName.Text = value; } ); }
		}

		public string CurrentInterval
		{
			get { return lblCurrentIntervalValue.Text; }
			set { UiThread.Run( this, () => { lblCurrentIntervalValue.Text = value; } ); }
		}

		public void ShowError( string caption, string errorText )
		{
			UiThread.Run( this, () =>
			{
				MessageBox.Show( this, errorText, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			} );
		}

		private void btnBrowse_Click( object sender, EventArgs e )
		{
			if ( saveFileDialog.ShowDialog( this ) == DialogResult.OK )
			{
				txtFileName.Text = saveFileDialog.FileName;
			}
		}

		private void btnStart_Click( object sender, EventArgs e )
		{
			presenter.StartLogging();
		}

		private void btnStop_Click( object sender, EventArgs e )
		{
			presenter.StopLogging();
		}

		private void FormLogToFile_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Disposing stops the logging, which raises LoggingEvent(false) if it was on.
			bool wasLogging = isStartedLogging;
			presenter.Dispose();
			if ( !wasLogging )
			{
				onLoggingEvent( false );
			}
		}
	}
}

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

		/// <summary>
		/// Logging errors come from LogToFile's timer thread and the device's threads. The work is
		/// passed to the UI thread, and dropped once the window is gone.
		/// </summary>
		private void onUiThread( MethodInvoker action )
		{
			try
			{
				if ( InvokeRequired && IsHandleCreated )
				{
					BeginInvoke( action );
				}
				else if ( !IsDisposed )
				{
					action();
				}
			}
			catch ( InvalidOperationException )
			{
			}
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
				onUiThread( () =>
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
				onUiThread( () =>
				{
					isStoppedLogging = value;
					btnStop.Enabled = !value;
				} );
			}
		}

		public bool IsUpdateIntervalEnabled
		{
			get { return txtInterval.Enabled; }
			set { onUiThread( () => { txtInterval.Enabled = value; } ); }
		}

		public bool IsBrowseEnabled
		{
			get { return btnBrowse.Enabled; }
			set
			{
				onUiThread( () =>
				{
					btnBrowse.Enabled = value;
					txtFileName.Enabled = value;
				} );
			}
		}

		public string LogFileName
		{
			get { return txtFileName.Text; }
			set { onUiThread( () => { txtFileName.Text = value; } ); }
		}

		public string CurrentInterval
		{
			get { return lblCurrentIntervalValue.Text; }
			set { onUiThread( () => { lblCurrentIntervalValue.Text = value; } ); }
		}

		public void ShowError( string caption, string errorText )
		{
			onUiThread( () =>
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

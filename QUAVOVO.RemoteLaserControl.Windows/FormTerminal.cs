/*
 * Terminal window that echoes each typed command, clears the box and hands the text to
 * FormTerminalPresenter. The presenter reports back through Response and ConnectionState, whose
 * setters go through UiThread.Run so any thread may call them. Closing the window disposes the
 * presenter.
 */
using System;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	/// <summary>
	/// Tools > Terminal: sends raw commands, or ".PropertyId" queries, to the default device and
	/// lists the responses.
	/// </summary>
	public partial class FormTerminal : Form, IFormTerminal
	{
		private FormTerminalPresenter presenter;

		public FormTerminal()
		{
			InitializeComponent();
			presenter = new FormTerminalPresenter( this );
		}

		public bool ConnectionState
		{
			set
			{
				UiThread.Run( this, () =>
				{
					tsConnectionState.Text = value ? "Connected" : "Not Connected";
					txtCommand.Enabled = value;
					btnSend.Enabled = value;
				} );
			}
		}

		public string CommandText
		{
			// This reads the control directly, so it is only valid on the UI thread, as send uses
			// it.
			get { return txtCommand.Text; }
		}

		public string Response
		{
			set
			{
				UiThread.Run( this, () => { appendLine( value ); } );
			}
		}

		private void appendLine( string text )
		{
			// A null response is shown as an empty line.
			txtResponse.AppendText( ( text ?? string.Empty ) + Environment.NewLine );
		}

		private void send()
		{
			string command = CommandText;
			appendLine( "> " + command );
			// The box is cleared before sending, so a throwing send still leaves it empty.
			txtCommand.Clear();
			presenter.SendCommand( command );
		}

		private void btnSend_Click( object sender, EventArgs e )
		{
			send();
			// The click moves focus to the button; this puts it back for the next command.
			txtCommand.Focus();
		}

		private void txtCommand_KeyDown( object sender, KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Return )
			{
				// No beep and no newline for the Enter key.
				e.SuppressKeyPress = true;
				send();
			}
		}

		private void FormTerminal_FormClosed( object sender, FormClosedEventArgs e )
		{
			// The presenter is disposed only here, when the form closes.
			presenter.Dispose();
		}
	}
}

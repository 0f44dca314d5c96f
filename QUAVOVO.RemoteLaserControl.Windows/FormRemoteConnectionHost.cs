/*
 * Windows Forms view for remote servicing: it forwards button, key and checkbox actions to a
 * FormRemoteConnectionHostPresenter, and the presenter drives the window back through the
 * IFormRemoteConnectionHost setters and AddTerminalText. Those setters go through UiThread.Run, so
 * presenter calls from other threads are posted to the UI thread. SelectedCommandFormatter is
 * different: it needs a value, so it waits on the UI thread with Invoke. The constructor must
 * create the window handle before it builds the presenter. Handlers that can fire during
 * construction check presenter for null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    /// <summary>
    /// Remote servicing host (started with /remote [port]): waits for a client to hand over its
    /// laser, then gives a terminal, the control panel and the report for that laser.
    /// </summary>
    public partial class FormRemoteConnectionHost : Form, IFormRemoteConnectionHost
    {
        private const string defaultListeningPort = "8001";
        private FormRemoteConnectionHostPresenter presenter;
        private readonly string listeningPort;

        public FormRemoteConnectionHost()
            : this(defaultListeningPort)
        {
        }

        public FormRemoteConnectionHost(string port)
        {
            // A null or empty port falls back to "8001". Any other text is kept as given and is
            // not checked here.
            listeningPort = string.IsNullOrEmpty(port) ? defaultListeningPort : port;
            InitializeComponent();
            Text += " - port " + listeningPort;
            // Selecting the first entry gives SelectedCommandFormatter text before the presenter
            // reads it.
            cboCommandFormatter.SelectedIndex = 0;

            // The presenter starts listening at once and the network threads may call back before
            // the window is shown, so the handle is made first for the calls to be marshalled.
            CreateHandle();
            presenter = new FormRemoteConnectionHostPresenter(this);
            // Setting Checked raises chkLockSession_CheckedChanged, which writes the value just
            // read straight back to the presenter.
            chkLockSession.Checked = presenter.IsSessionLockedToActiveConnection;
        }

        public string Status
        {
            set
            {
                UiThread.Run(this, () => { tslblStatus.Text = value; });
            }
        }

        public bool RemoteClientConnected
        {
            set
            {
                // The command and client buttons follow the connection together. The
                // remove-from-blacklist button is left out because it depends on the list
                // selection instead.
                UiThread.Run(this, () =>
                {
                    txtCommand.Enabled = value;
                    btnSend.Enabled = value;
                    btnDisconnectClient.Enabled = value;
                    btnBlacklistClient.Enabled = value;
                    btnControlPanel.Enabled = value;
                });
            }
        }

        public string SelectedCommandFormatter
        {
            get
            {
                // Invoke blocks the calling thread until the UI thread runs the lambda. The
                // recursive call then finds InvokeRequired false and reads the combo box.
                if (InvokeRequired)
                {
                    return (string)Invoke(new Func<string>(() => SelectedCommandFormatter));
                }
                return cboCommandFormatter.Text;
            }
        }

        public string ListeningPort
        {
            get { return listeningPort; }
        }

        public void AddTerminalText(string text)
        {
            // Each call adds one line, so the text should not carry its own trailing newline.
            UiThread.Run(this, () => { txtTerminal.AppendText(text + Environment.NewLine); });
        }

        public void ShowControlPanelForm()
        {
            UiThread.Run(this, () =>
            {
                // The presenter has made the remote laser the default device, so the main window
                // works on it.
                new FormMain().Show();
            });
        }

        public List<string> BlacklistedClients
        {
            get
            {
                // A new list is built on every read, so changing the returned list does not change
                // the list box.
                List<string> clients = new List<string>();
                foreach (object client in lstBlacklist.Items)
                {
                    clients.Add((string)client);
                }
                return clients;
            }
            set
            {
                UiThread.Run(this, () =>
                {
                    lstBlacklist.Items.Clear();
                    foreach (string client in value)
                    {
                        // The saved list may hold empty entries; they are not shown.
                        if (client != string.Empty)
                        {
                            lstBlacklist.Items.Add(client);
                        }
                    }
                    // After Clear nothing is selected, so this normally disables the remove button
                    // until the user picks an entry.
                    btnRemoveBlacklisted.Enabled = lstBlacklist.SelectedItem != null;
                });
            }
        }

        private void sendCommand()
        {
            // Only a fully empty box is ignored; whitespace-only text is sent.
            if (txtCommand.Text.Length == 0)
            {
                return;
            }
            // The ">" echo goes out before sending, so it appears in the terminal above anything
            // the send produces.
            AddTerminalText(">" + txtCommand.Text);
            Cursor = Cursors.WaitCursor;
            // The finally block restores the cursor even if SendCommand throws. The exception is
            // not caught here and passes on to the caller.
            try
            {
                presenter.SendCommand(txtCommand.Text);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The text is kept and selected, so Enter resends it and typing replaces it.
            txtCommand.SelectAll();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            sendCommand();
        }

        private void txtCommand_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                sendCommand();
            }
        }

        private void cboCommandFormatter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first selection is made before the presenter exists; the device starts with CRLF.
            if (presenter != null)
            {
                presenter.ChangeCommandFormatter();
            }
        }

        private void btnNewLogFile_Click(object sender, EventArgs e)
        {
            presenter.CreateNewLogFile();
            // The timestamp is local time in the current culture's format.
            AddTerminalText("<New log file started: " + DateTime.Now.ToString());
        }

        private void chkLockSession_CheckedChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                // This guards CheckedChanged events raised before the presenter exists.
                presenter.IsSessionLockedToActiveConnection = chkLockSession.Checked;
            }
        }

        private void btnDisconnectClient_Click(object sender, EventArgs e)
        {
            presenter.DisconnectClient();
        }

        private void btnBlacklistClient_Click(object sender, EventArgs e)
        {
            try
            {
                presenter.BlacklistCurrentClient();
            }
            catch (Exception ex)
            {
                // The address is read from the connection details, which need a client.
                MessageBox.Show(this, ex.Message, "Blacklist Client", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lstBlacklist_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemoveBlacklisted.Enabled = lstBlacklist.SelectedItem != null;
        }

        private void btnRemoveBlacklisted_Click(object sender, EventArgs e)
        {
            if (lstBlacklist.SelectedItem != null)
            {
                // The list box is not changed here; it changes only when the BlacklistedClients
                // setter is called.
                presenter.RemoveClientFromBlacklist((string)lstBlacklist.SelectedItem);
            }
        }

        private void btnControlPanel_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Any exception is shown in a message box, and the cursor is restored either way.
                presenter.ShowControlPanel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Control Panel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}

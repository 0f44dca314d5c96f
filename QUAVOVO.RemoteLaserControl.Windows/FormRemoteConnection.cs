using System;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    /// <summary>
    /// Hands the local laser to a remote host at address:port (remote servicing, client side).
    /// </summary>
    public partial class FormRemoteConnection : Form, IFormRemoteConnection
    {
        private FormRemoteConnectionPresenter presenter;

        public FormRemoteConnection()
        {
            InitializeComponent();
            presenter = new FormRemoteConnectionPresenter(this);
        }

        /// <summary>
        /// The boxes are read from the reconnection timer too, so other threads wait for the UI
        /// thread to read them.
        /// </summary>
        private string readText(TextBox box)
        {
            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(() => box.Text));
            }
            return box.Text;
        }

        public bool ConnectionState
        {
            set
            {
                UiThread.Run(this, () =>
                {
                    // While connected the address and port are locked.
                    btnSwitchConnection.Text = value ? "Disconnect" : "Connect";
                    btnSwitchConnection.Enabled = true;
                    txtAddress.Enabled = !value;
                    txtPort.Enabled = !value;
                });
            }
        }

        public string Address
        {
            get { return readText(txtAddress).Trim(); }
            set { txtAddress.Text = value; }
        }

        public string Port
        {
            get { return readText(txtPort).Trim(); }
            set { txtPort.Text = value; }
        }

        public string Status
        {
            set
            {
                UiThread.Run(this, () => { tslblStatus.Text = value; });
            }
        }

        public void ShowError(string caption, string errorText)
        {
            UiThread.Run(this, () =>
            {
                MessageBox.Show(this, errorText, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
        }

        private void btnSwitchConnection_Click(object sender, EventArgs e)
        {
            // The call blocks until the host answers or the attempt fails; the button shows that.
            btnSwitchConnection.Text = btnSwitchConnection.Text == "Connect" ? "Connecting..." : "Disconnecting...";
            btnSwitchConnection.Enabled = false;
            btnSwitchConnection.Update();
            Cursor = Cursors.WaitCursor;
            try
            {
                presenter.SwitchConnectionState();
            }
            catch (Exception ex)
            {
                // For example no serial laser set up in the options: the presenter looks up the
                // "Serial" device before its own error handling.
                ConnectionState = false;
                ShowError("Unable to Connect!", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnSwitchConnection.Enabled = true;
            }
        }

        private void FormRemoteConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops any reconnection and hands the laser back before the main window returns.
            presenter.Dispose();
        }
    }
}

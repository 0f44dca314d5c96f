/*
 * Serves as the options window and the view half of a presenter pair: it builds a
 * FormOptionsPresenter over itself, and the presenter fills and reads the controls through the
 * IFormOptions properties. Most setters detach the control's change handler around the write, so
 * values filled in by the presenter do not mark the form dirty, while edits made by the user do.
 * Save, Apply and the closing prompt all call presenter.SaveOptions, and its bool result decides
 * whether the dirty flag clears and whether the window may close. Changing either PSU type combo
 * asks the presenter to Update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
    public partial class FormOptions : Form,IFormOptions
    {
        /// <summary>
        /// Created after InitializeComponent so the controls exist before the presenter is handed
        /// this view.
        /// </summary>
        FormOptionsPresenter presenter;
        /// <summary>
        /// Dirty flag set by the change handlers, cleared after a successful save, and read by
        /// FormOptions_FormClosing to decide whether to prompt.
        /// </summary>
        private bool changesMade;
        public FormOptions()
        {
            InitializeComponent();
            presenter = new FormOptionsPresenter(this);
        }

        public string[] PortNames
        {
            set
            {
                populateComboBox(cboPortName, value);
            }
        }
        public string SelectedPort
        {
            get
            {
                return cboPortName.Text;
            }
            set
            {
                setComboSelectedItem(cboPortName, value);
            }
        }
        /// <summary>
        /// The same list fills both PSU type combos, so the serial and network groups offer
        /// identical choices.
        /// </summary>
        public string[] PSUTypes
        {
            set
            {
                populateComboBox(cboSerialPSUType, value);
                populateComboBox(cboNetworkPSUType, value);
            }
        }
        public string[] BaudRates { set { populateComboBox(cboBaudRate, value); } }
        public string SelectedBaudRate
        {
            get
            {
                return cboBaudRate.Text;
            }
            set
            {
                setComboSelectedItem(cboBaudRate, value);
            }
        }
        public string SelectedSerialPSUType
        {
            get
            {
                return cboSerialPSUType.Text;
            }
            set
            {
                setComboSelectedItem(cboSerialPSUType, value);
            }
        }
        /// <summary>
        /// Closes only when saving succeeds; the flag is cleared first so FormOptions_FormClosing
        /// does not prompt again for changes just saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (presenter.SaveOptions())
            {
                changesMade = false;
                Close();
            }
        }
        public string SelectedPowerVersion
        {
            get
            {
                return cboPowerVersion.Text;
            }
            set
            {
                setComboSelectedItem(cboPowerVersion, value);
            }

        }
        public string[] AvailablePowers
        {
            set
            {
                populateComboBox(cboPowerVersion, value);
            }
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        public bool IsSerialConnection
        {
            get
            {
                return radRS232.Checked;
            }
            // The radRS232 handler is detached so this assignment is not counted as a user change;
            // connectionTypeChanged is therefore called directly. Setting radNetwork still fires
            // its handler, but that only writes radRS232 back to the value it already holds.
            set
            {
                radRS232.CheckedChanged -= new EventHandler(radRS232_CheckedChanged);
                radRS232.Checked = value;
                radNetwork.Checked = !(value);
                connectionTypeChanged(value);
                radRS232.CheckedChanged += new EventHandler(radRS232_CheckedChanged);
            }
        }
        /// <summary>
        /// The two radio buttons sit in different group boxes, so WinForms does not make them
        /// exclusive; this handler keeps radNetwork opposite, with its handler detached so the
        /// write does not bounce back here.
        /// </summary>
        private void radRS232_CheckedChanged(object sender, EventArgs e)
        {
            connectionTypeChanged(((RadioButton)sender).Checked);
            changesMade = true;
            radNetwork.CheckedChanged -= new EventHandler(radNetwork_CheckedChanged);
            radNetwork.Checked = !radRS232.Checked;
            radNetwork.CheckedChanged += new EventHandler(radNetwork_CheckedChanged);

        }
        /// <summary>
        /// Forwards to radRS232: if its state flips, radRS232_CheckedChanged does the enabling and
        /// dirty marking.
        /// </summary>
        private void radNetwork_CheckedChanged(object sender, EventArgs e)
        {
            radRS232.Checked = !radNetwork.Checked;
        }
        /// <summary>
        /// True means serial: for example, value true enables the port name and serial PSU and
        /// firmware combos and disables the address, port and network combos; false does the
        /// reverse.
        /// </summary>
        private void connectionTypeChanged(bool value)
        {

            txtIPAddress.Enabled = !value;
            txtPort.Enabled = !value;
            cboNetworkPSUType.Enabled = !value;
            cboNetworkFirmwareVersion.Enabled = !value;
            cboPortName.Enabled = value;
            cboSerialPSUType.Enabled =value;
            cboSerialFirmwareVersion.Enabled = value;
        }
        public string NetworkAddress
        {
            get
            {
                return txtIPAddress.Text;
            }
            set
            {
                // Detached during the write so the presenter's value is not counted as an edit;
                // re-adding it afterwards leaves exactly one subscription.
                txtIPAddress.TextChanged -= new EventHandler(txtIPAddress_TextChanged);
                txtIPAddress.Text = value;
                txtIPAddress.TextChanged += new EventHandler(txtIPAddress_TextChanged);
            }
        }
        public string NetworkPort
        {
            get
            {
                return txtPort.Text;
            }
            set
            {
                txtPort.TextChanged -= new EventHandler(txtPort_TextChanged);
                txtPort.Text = value;
                txtPort.TextChanged += new EventHandler(txtPort_TextChanged);
            }
        }
        public bool AllowIncomingConnection
        {
            get
            {
                return chkAllowIncomingConnections.Checked;
            }
            set
            {
                chkAllowIncomingConnections.CheckedChanged -= new EventHandler(chkAllowIncomingConnections_CheckedChanged);
                chkAllowIncomingConnections.Checked = value;
                chkAllowIncomingConnections.CheckedChanged += new EventHandler(chkAllowIncomingConnections_CheckedChanged); 
            }
        }
        public string IncomingConnectionPort
        {
            get
            {
                return txtIncomingConnectionPort.Text;
            }
            set
            {
                txtIncomingConnectionPort.TextChanged -= new EventHandler(txtIncomingConnectionPort_TextChanged);
                txtIncomingConnectionPort.Text = value;
                txtIncomingConnectionPort.TextChanged += new EventHandler(txtIncomingConnectionPort_TextChanged);
            }
        }
        public string[] SerialFirmwares { set { populateComboBox(cboSerialFirmwareVersion, value); } }
        public string SelectedSerialFirmware
        {
            get
            {
                return cboSerialFirmwareVersion.Text;
            }
            set
            {
                setComboSelectedItem(cboSerialFirmwareVersion, value);
            }
        }
        /// <summary>
        /// Replaces all items and selects the first when there is at least one; an empty array
        /// leaves no selection. The handler is removed while filling so the initial selection
        /// neither calls presenter.Update nor marks the form dirty, and removing before adding
        /// keeps a single subscription across repeated calls.
        /// </summary>
        private void populateComboBox(ComboBox cb, String[] values)
        {
            cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
            cb.Items.Clear();
            cb.Items.AddRange(values);
            if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
            
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
        }

        /// <summary>
        /// Shared by every combo filled through populateComboBox. Only the two PSU type combos,
        /// matched by Name, trigger presenter.Update; any combo change marks the form dirty.
        /// </summary>
        void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            if (cb.Name == this.cboNetworkPSUType.Name || cb.Name == this.cboSerialPSUType.Name)
            {
                presenter.Update();
            }
            changesMade = true;
        }

        /// <summary>
        /// Assigns Text rather than an index, matching the getters, which all read back cb.Text;
        /// the handler is off so the presenter's choice is not treated as a user edit.
        /// </summary>
        private void setComboSelectedItem(ComboBox cb, String value)
        {
            cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
            cb.Text = value;
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
        }
        public void ShowError(string caption, string ErrorText)
        {
            MessageBox.Show(ErrorText, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The flag stays set when saving fails, so closing the window still offers to save.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {

            tslblStatus.Text = "";
            changesMade = !presenter.SaveOptions();
        }

        public string Status
        {
            set
            {

                // Runs the label update through Invoke on the form's thread, so the presenter may
                // set Status from another thread; the caller waits until the update has run.
                MethodInvoker invoker = new MethodInvoker(() => { tslblStatus.Text = value; });
                this.Invoke(invoker);

            }
        }

        /// <summary>
        /// Prompts only when there are unsaved changes. Cancel keeps the window open; Yes saves and
        /// keeps it open if saving fails; No lets it close and discards the edits.
        /// </summary>
        private void FormOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.changesMade)
            {
                DialogResult dr = MessageBox.Show("There are unsaved changes. Do you want to save them now?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!presenter.SaveOptions())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }

        private void txtPort_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Only attached again after AllowIncomingConnection has been set, so the presenter's own
        /// write never marks the form dirty.
        /// </summary>
        private void chkAllowIncomingConnections_CheckedChanged(object sender, EventArgs e)
        {
            this.changesMade = true;
        }

        private void txtIncomingConnectionPort_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }

        public string SelectedNetworkFirmwareVersion
        {
            get
            {
                return cboNetworkFirmwareVersion.Text;
            }
            set
            {
                setComboSelectedItem(cboNetworkFirmwareVersion, value);
            }
        }

        public string[] NetworkFirmwares
        { set { populateComboBox(cboNetworkFirmwareVersion, value); } }

        public string SelectedNetworkPSUType
        {
            get
            {
                return cboNetworkPSUType.Text;
            }
            set
            {
                setComboSelectedItem(cboNetworkPSUType, value);
            }
        }
    }
}

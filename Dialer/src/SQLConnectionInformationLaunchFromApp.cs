/*
 * Edits the SQL Server connection settings stored under a registry subkey of the current user.
 * Load fills the fields from that key if it exists, decrypting the stored password. Update
 * requires an IP address, then writes all three values, encrypting a non-empty password with the
 * same key, and sets bIPUpdated. The new values take effect only after a restart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Dialer
{
    /// <summary>
    /// Configuration File: where the dashboard finds the Predictive Dialer's SQL Server, kept in
    /// the registry key that CDataAccessLayer reads, the password encrypted.
    /// </summary>
    public class SQLConnectionInformationLaunchFromApp : Form
    {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER, shared by Load and Update.
        /// </summary>
        private const string sRegistryKey = "PrileDorCallCenterManager";
        /// <summary>
        /// Used both to decrypt on load and to encrypt on update; if it changes, passwords saved
        /// before the change will no longer decrypt.
        /// </summary>
        private const string sPasswordKey = "YOUR_16_CHAR_KEY";

        /// <summary>
        /// Set only after a successful save, so the caller can tell whether the settings changed.
        /// </summary>
        public bool bIPUpdated = false;
        public TextBox txtSQLIPAddress;
        public CheckBox cbSQLExpress;
        public TextBox txtSQLPassword;
        public Button bUpdate;
        public Button bClose;

        public SQLConnectionInformationLaunchFromApp()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtSQLIPAddress = new TextBox { Location = new Point(150, 12), Width = 180, Name = "txtSQLIPAddress" };
            this.cbSQLExpress = new CheckBox { Location = new Point(150, 40), AutoSize = true, Text = "SQL Server Express (SQLEXPRESS)", Name = "cbSQLExpress" };
            this.txtSQLPassword = new TextBox { Location = new Point(150, 66), Width = 180, PasswordChar = '*', Name = "txtSQLPassword" };
            this.bUpdate = new Button { Location = new Point(174, 100), Text = "&Update" };
            this.bClose = new Button { Location = new Point(255, 100), Text = "&Close" };
            this.bUpdate.Click += new EventHandler(this.bUpdate_Click);
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 15), AutoSize = true, Text = "SQL Server IP Address:" }, txtSQLIPAddress, cbSQLExpress,
                new Label { Location = new Point(12, 69), AutoSize = true, Text = "SQL Server sa Password:" }, txtSQLPassword, bUpdate, bClose });
            this.ClientSize = new Size(342, 135);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SQLConnectionInformationLaunchFromApp";
            this.Text = "SQL Connection Information";
            this.Load += new EventHandler(this.SQLConnectionInformationLaunchFromApp_Load);
        }

        private void SQLConnectionInformationLaunchFromApp_Load(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(sRegistryKey);
            if (key == null)
                return;
            // A missing value falls back to empty, so the form opens even on a partly written key.
            txtSQLIPAddress.Text = (key.GetValue("SQLIPAddress") ?? "").ToString();
            // bool.ToString writes "True" or "False", and the case-insensitive compare reads those
            // values back.
            cbSQLExpress.Checked = string.Compare((key.GetValue("SQLExpress") ?? "").ToString(), "True", true) == 0;
            txtSQLPassword.Text = new CDataAccessLayer().Decrypt((key.GetValue("SQLPassword") ?? "").ToString(), sPasswordKey, true);
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            // Checked before the key is created, so a blank address leaves the registry unchanged.
            if (string.Compare(txtSQLIPAddress.Text.Trim(), "") == 0)
            {
                MessageBox.Show(this, "Please enter the IP address of the SQL Server.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // CreateSubKey opens the key if it exists and creates it if it does not.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(sRegistryKey);
            key.SetValue("SQLIPAddress", txtSQLIPAddress.Text.Trim());
            key.SetValue("SQLExpress", cbSQLExpress.Checked.ToString());
            // An empty password is stored as an empty string instead of being encrypted.
            key.SetValue("SQLPassword", txtSQLPassword.Text.Length == 0 ? "" : DispositionControl.DataAccessLayer.Encrypt(txtSQLPassword.Text, sPasswordKey));
            key.Close();
            bIPUpdated = true;
            // A running session keeps its old connection, so the user is told to restart.
            MessageBox.Show(this, "The SQL connection information has been updated, please restart the Call Center Manager to allow changes to take affect.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            Close();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

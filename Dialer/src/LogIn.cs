/*
 * Collects a username and password, and the caller reads them from sUsername, sPassword and
 * bCancelled once the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Asks a Call Center Manager user for the username and password to log in with.
    /// </summary>
    public class LogIn : Form
    {
        public string sUsername = "";
        public string sPassword = "";
        /// <summary>
        /// Starts as true, so closing the window without Log In reads as cancelled.
        /// </summary>
        public bool bCancelled = true;
        public TextBox txtUsername;
        public TextBox txtPassword;
        public Button bLogIn;
        public Button bCancel;

        public LogIn()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtUsername = new TextBox { Location = new Point(80, 12), Width = 180, Name = "txtUsername" };
            this.txtPassword = new TextBox { Location = new Point(80, 42), Width = 180, PasswordChar = '*', Name = "txtPassword" };
            this.bLogIn = new Button { Location = new Point(104, 75), Text = "&Log In" };
            this.bCancel = new Button { Location = new Point(185, 75), Text = "&Cancel" };
            this.bLogIn.Click += new EventHandler(this.bLogIn_Click);
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 15), AutoSize = true, Text = "Username:" }, txtUsername,
                new Label { Location = new Point(12, 45), AutoSize = true, Text = "Password:" }, txtPassword, bLogIn, bCancel });
            this.AcceptButton = this.bLogIn;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(272, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "LogIn";
            this.Text = "Call Center Manager Log In";
        }

        private void bLogIn_Click(object sender, EventArgs e)
        {
            sUsername = txtUsername.Text;
            sPassword = txtPassword.Text;
            bCancelled = false;
            // The password is copied to sPassword first and then cleared from the text box before
            // the form closes.
            txtPassword.Text = "";
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            bCancelled = true;
            Close();
        }
    }
}

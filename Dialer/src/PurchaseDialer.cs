/*
 * An information dialog with a sales message and a button that opens the vendor's contact page; it
 * changes no setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// How to purchase the Dialer: it points the user to the vendor and unlocks nothing.
    /// </summary>
    public class PurchaseDialer : Form
    {
        private Label lblPurchase;
        private Button bContact;
        private Button bClose;

        public PurchaseDialer()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblPurchase = new Label();
            this.bContact = new Button();
            this.bClose = new Button();
            this.lblPurchase.Location = new Point(12, 12);
            this.lblPurchase.Size = new Size(360, 60);
            this.lblPurchase.Text = "To purchase the Dialer/Predictive Dialer, please contact sales@callcenter-vendor.example or (US) 555 010 0199.";
            this.bContact.Location = new Point(12, 80);
            this.bContact.Size = new Size(120, 23);
            this.bContact.Text = "&Contact Sales";
            this.bContact.Click += new EventHandler(this.bContact_Click);
            this.bClose.Location = new Point(297, 80);
            this.bClose.Text = "&Close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.ClientSize = new Size(384, 115);
            this.Controls.Add(this.lblPurchase);
            this.Controls.Add(this.bContact);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PurchaseDialer";
            this.Text = "Purchase Dialer";
        }

        private void bContact_Click(object sender, EventArgs e)
        {
            // Process.Start hands the address to the shell, which opens it in the default handler,
            // usually a web browser.
            System.Diagnostics.Process.Start("http://www.callcenter-vendor.example/ContactUS.aspx");
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

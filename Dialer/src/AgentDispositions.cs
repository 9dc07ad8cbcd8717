using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Configure Dispositions/Call Rules: the disposition control, working on the database that
    /// the dashboard is connected to.
    /// </summary>
    public class AgentDispositions : Form
    {
        public DispositionControl.UserControl1 ucDispositions;

        public AgentDispositions()
        {
            InitializeComponent();
        }

        // The connection string the disposition control adds, updates and deletes with.
        public string sDBSetNowConn
        {
            get { return ucDispositions.sDBConnString; }
            set { ucDispositions.sDBConnString = value; }
        }

        private void InitializeComponent()
        {
            this.ucDispositions = new DispositionControl.UserControl1();
            this.ucDispositions.Location = new Point(0, 0);
            this.ucDispositions.Name = "ucDispositions";
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ucDispositions);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AgentDispositions";
            this.Text = "Configure Dispositions/Call Rules";
        }
    }
}

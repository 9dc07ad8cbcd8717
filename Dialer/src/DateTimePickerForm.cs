/*
 * A dialog that turns a From/To range into a SQL BETWEEN condition, which the caller reads from
 * sDateTimeSQLString after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Picks the period the Search Call Lists page searches by process date: OK gives the
    /// condition that follows "ProcessedDateTime ", Cancel leaves it empty.
    /// </summary>
    public class DateTimePickerForm : Form
    {
        public string sDateTimeSQLString = "";
        public DateTimePicker dtpFrom;
        public DateTimePicker dtpTo;
        public Button bOK;
        public Button bCancel;

        public DateTimePickerForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dtpFrom = new DateTimePicker { Location = new Point(60, 12), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy HH:mm", Value = DateTime.Today };
            this.dtpTo = new DateTimePicker { Location = new Point(60, 42), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy HH:mm", Value = DateTime.Today.AddDays(1).AddMinutes(-1) };
            this.bOK = new Button { Location = new Point(104, 75), Text = "&OK" };
            this.bCancel = new Button { Location = new Point(185, 75), Text = "&Cancel" };
            this.bOK.Click += new EventHandler(this.bOK_Click);
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 15), AutoSize = true, Text = "From:" }, dtpFrom,
                new Label { Location = new Point(12, 45), AutoSize = true, Text = "To:" }, dtpTo, bOK, bCancel });
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(272, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "DateTimePickerForm";
            this.Text = "Process Date";
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The pickers show only minutes, so the seconds are fixed: From 09:30 gives 09:30:00
            // and To 17:45 gives 17:45:59, which takes in the whole last minute.
            sDateTimeSQLString = "BETWEEN '" + dtpFrom.Value.ToString("yyyy-MM-dd HH:mm:00") + "' AND '" + dtpTo.Value.ToString("yyyy-MM-dd HH:mm:59") + "'";
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // An empty string tells the caller no range was chosen; closing the window any other
            // way also leaves the initial empty value.
            sDateTimeSQLString = "";
            Close();
        }
    }
}

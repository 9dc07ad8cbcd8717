/*
 * Edits the Scheduling table through one TableEditor, with call lists and dispositions read from
 * the database and fixed action, occurrence and day choices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Call List Scheduling: what the Predictive Dialer does to a call list, and when.
    /// </summary>
    public class CallListScheduler : Form
    {
        public TableEditor teScheduling;

        public CallListScheduler()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.teScheduling = new TableEditor("Scheduling", "ID", "schedule", "CallList", false)
                .AddField("CallList", "Call List", TableEditor.FieldKind.Choice, "Select CallListName FROM CallLists", null)
                .AddField("Action", "Action", TableEditor.FieldKind.Choice, null, new string[] { "Activate Call List", "Deactivate Call List", "Reset Disposition" })
                .AddField("Disposition", "Disposition", TableEditor.FieldKind.Choice, "Select Description FROM Dispositions", null)
                .AddField("Occurrence", "Occurrence", TableEditor.FieldKind.Choice, null, new string[] { "Once", "Daily", "Weekly" })
                .AddField("Day", "Day", TableEditor.FieldKind.Choice, null, new string[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" })
                .AddField("Time", "Time", TableEditor.FieldKind.Text);
            this.teScheduling.Dock = DockStyle.Fill;
            this.ClientSize = new Size(900, 450);
            this.Controls.Add(this.teScheduling);
            this.ControlBox = false;
            this.Name = "CallListScheduler";
            this.Text = "Call List Scheduling";
        }
    }
}

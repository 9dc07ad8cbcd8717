/*
 * Lists every CallLists row in a grid, reloaded every 5 seconds and after each action. Each button
 * first asks SelectedCallList for the selected list's name and stops if it gets null. Status
 * changes, backups and deletes then run their statements and write an activity-log entry under
 * sCCMAgentExtension; reset and performance open dialogs for that list instead. A backup copies
 * the list and its records into the backup tables before deleting both.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Manage Call Lists: the call lists, activated for the Predictive Dialer or not, backed up
    /// (restored on the Backed Up Call Lists page) or deleted, with their dispositions reset and
    /// their performance shown.
    /// </summary>
    public class ChildManageCallLists : Form
    {
        // The columns a backup keeps, the same that ChildBackupCallLists restores.
        private const string sCallListColumns = "CallListName, Selected, Date, Records, GroupName, RecordsProcessed, Status, Campaign";
        /// <summary>
        /// Used on both sides of the backup's INSERT ... SELECT, so each record column lands in the
        /// backup column of the same name; a column not in this list is not kept.
        /// </summary>
        private const string sRecordColumns = "AISPhoneNumber, AccountID, FirstName, AccountPhoneNumber, SocialSecurityNumber, DateOfBirth, RecordProcessed, ProcessedDateTime, Result, ASRText, CallSystemStatus, Disposition, CallList, Address1, Address2, City, State, Zip, Country, Comments, AgentExtension, LastName, CustomField1, CustomField2, CustomField3, CustomField4, CustomField5, CustomField6, GroupName, Campaign, ImportDateTime, PriorityValue, SurveyOption, Recording, WaitDays, EmailAddress";

        /// <summary>
        /// Written into every activity-log entry this form makes; stays empty unless it is set.
        /// </summary>
        public string sCCMAgentExtension = "";
        public DataGridView dgvCallLists;
        public Button bActivate;
        public Button bDeactivate;
        public Button bBackup;
        public Button bDelete;
        public Button bResetDispositions;
        public Button bPerformance;
        public Button bClose;
        private Timer tmrRefresh;

        public ChildManageCallLists()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvCallLists = new DataGridView();
            this.tmrRefresh = new Timer();
            FlowLayoutPanel pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            this.dgvCallLists.AllowUserToAddRows = false;
            this.dgvCallLists.AllowUserToDeleteRows = false;
            this.dgvCallLists.ReadOnly = true;
            this.dgvCallLists.MultiSelect = false;
            this.dgvCallLists.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCallLists.BackgroundColor = Color.White;
            this.dgvCallLists.Dock = DockStyle.Fill;
            this.dgvCallLists.Name = "dgvCallLists";
            this.bActivate = new Button { Text = "&Activate", AutoSize = true };
            this.bDeactivate = new Button { Text = "D&eactivate", AutoSize = true };
            this.bBackup = new Button { Text = "&Back Up", AutoSize = true };
            this.bDelete = new Button { Text = "&Delete", AutoSize = true };
            this.bResetDispositions = new Button { Text = "&Reset Dispositions", AutoSize = true };
            this.bPerformance = new Button { Text = "&Performance", AutoSize = true };
            this.bClose = new Button { Text = "&Close", AutoSize = true };
            this.bActivate.Click += new EventHandler(this.bActivate_Click);
            this.bDeactivate.Click += new EventHandler(this.bDeactivate_Click);
            this.bBackup.Click += new EventHandler(this.bBackup_Click);
            this.bDelete.Click += new EventHandler(this.bDelete_Click);
            this.bResetDispositions.Click += new EventHandler(this.bResetDispositions_Click);
            this.bPerformance.Click += new EventHandler(this.bPerformance_Click);
            this.bClose.Click += new EventHandler(this.bClose_Click);
            pnlButtons.Controls.AddRange(new Control[] { bActivate, bDeactivate, bBackup, bDelete, bResetDispositions, bPerformance, bClose });
            this.tmrRefresh.Interval = 5000;
            this.tmrRefresh.Tick += new EventHandler(this.tmrRefresh_Tick);
            this.ClientSize = new Size(900, 450);
            this.Controls.Add(this.dgvCallLists);
            this.Controls.Add(pnlButtons);
            this.ControlBox = false;
            this.Name = "ChildManageCallLists";
            this.Text = "Manage Call Lists";
            this.Load += new EventHandler(this.ChildManageCallLists_Load);
        }

        private void ChildManageCallLists_Load(object sender, EventArgs e)
        {
            // Loading draws the grid once and then starts the 5-second timer.
            CallListRecords();
            tmrRefresh.Enabled = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            CallListRecords();
        }

        // Reloads the grid, keeping the selected row and the scroll position.
        public void CallListRecords()
        {
            try
            {
                // The scroll position and the selected index are saved before DataSource is
                // replaced, then put back afterwards.
                int FirstDisplayedScrollingRowIndex = dgvCallLists.FirstDisplayedScrollingRowIndex;
                // With no selection, the first row is used.
                int iSelectedRow = dgvCallLists.SelectedRows.Count >= 1 ? dgvCallLists.SelectedRows[0].Index : 0;
                // Any failure, such as a null result here, is swallowed by the catch, and the grid
                // keeps its old rows until the next tick.
                DataSet dSetCallLists = new CDataAccessLayer().DataAccess("Select * FROM CallLists", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                dgvCallLists.DataSource = dSetCallLists.Tables["dsRecords"];
                // The saved index is clamped to the new row count: if row 7 was selected and only
                // 5 rows remain, row 4 is selected.
                if (dgvCallLists.Rows.Count >= 1)
                    dgvCallLists.Rows[Math.Min(iSelectedRow, dgvCallLists.Rows.Count - 1)].Selected = true;
                // -1 means no row was displayed; an index past the new last row is not restored.
                if (FirstDisplayedScrollingRowIndex != -1 && FirstDisplayedScrollingRowIndex < dgvCallLists.Rows.Count)
                    dgvCallLists.FirstDisplayedScrollingRowIndex = FirstDisplayedScrollingRowIndex;
            }
            catch (Exception)
            {
            }
        }

        // The selected call list's name, or null after telling the user to select one.
        private string SelectedCallList(string sAction)
        {
            // Only a selected row bound to a data row counts, and the name is taken from that
            // row's CallListName.
            if (dgvCallLists.SelectedRows.Count >= 1 && dgvCallLists.SelectedRows[0].DataBoundItem != null)
                return ((DataRowView)dgvCallLists.SelectedRows[0].DataBoundItem).Row["CallListName"].ToString();
            MessageBox.Show(this, "Select the gray area on the left of the record, you want to " + sAction + ".", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            return null;
        }

        private static SqlParameter[] CallListParameter(string sCallListName)
        {
            // A new array is built for each statement, so no parameter object is shared between
            // calls.
            return new SqlParameter[] { new SqlParameter("@CallList", sCallListName) };
        }

        private void SetStatus(string sStatus, string sAction)
        {
            string sCallListName = SelectedCallList(sAction);
            if (sCallListName == null)
                return;
            // The status written is also used for the log text, e.g. 'Activated call list
            // [Leads]'.
            new CDataAccessLayer().DataAccess("UPDATE CallLists SET Status=@Status WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                new SqlParameter[] { new SqlParameter("@Status", sStatus), new SqlParameter("@CallList", sCallListName) });
            TableEditor.InsertIntoActivityLog(sCCMAgentExtension, DateTime.Now.ToString(), sStatus + " call list [" + sCallListName + "]", "0");
            CallListRecords();
        }

        private void bActivate_Click(object sender, EventArgs e)
        {
            // Activate and Deactivate differ only in the status written and the wording of the
            // prompt.
            SetStatus("Activated", "activate");
        }

        private void bDeactivate_Click(object sender, EventArgs e)
        {
            SetStatus("Deactivated", "deactivate");
        }

        private void bBackup_Click(object sender, EventArgs e)
        {
            string sCallListName = SelectedCallList("back up");
            if (sCallListName == null)
                return;
            // Any answer other than Yes leaves the list untouched.
            if (MessageBox.Show(this, "Are you sure you want to back up this call list (" + sCallListName + ")? It is removed from the call lists until it is restored.", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            // Both copies run before either delete, and the records are deleted before their call
            // list, so the list row is removed last.
            pDataAccessLayer.DataAccess("INSERT INTO CallListsBackupTable (" + sCallListColumns + ") SELECT " + sCallListColumns + " FROM CallLists WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            pDataAccessLayer.DataAccess("INSERT INTO AISRecordsBackupTable (" + sRecordColumns + ") SELECT " + sRecordColumns + " FROM AISRecords WHERE CallList=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            pDataAccessLayer.DataAccess("DELETE FROM AISRecords WHERE CallList=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            pDataAccessLayer.DataAccess("DELETE FROM CallLists WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            TableEditor.InsertIntoActivityLog(sCCMAgentExtension, DateTime.Now.ToString(), "Backed up call list [" + sCallListName + "]", "0");
            CallListRecords();
            // The confirmation is shown only after the grid has been reloaded.
            MessageBox.Show(this, "Call list: " + sCallListName + " backed up.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            string sCallListName = SelectedCallList("delete");
            if (sCallListName == null)
                return;
            if (MessageBox.Show(this, "Are you sure you want to delete call list (" + sCallListName + ")?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            // Records are removed before the list row, in the same order a backup uses, and
            // nothing is copied first.
            pDataAccessLayer.DataAccess("DELETE FROM AISRecords WHERE CallList=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            pDataAccessLayer.DataAccess("DELETE FROM CallLists WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, CallListParameter(sCallListName));
            TableEditor.InsertIntoActivityLog(sCCMAgentExtension, DateTime.Now.ToString(), "Deleted call list [" + sCallListName + "]", "0");
            CallListRecords();
            MessageBox.Show(this, "Call list: " + sCallListName + " deleted.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        private void bResetDispositions_Click(object sender, EventArgs e)
        {
            string sCallListName = SelectedCallList("reset");
            if (sCallListName == null)
                return;
            // The dialog gets the list name before it is shown, and the grid is reloaded once the
            // dialog closes, however it was closed.
            MultiSelectDispositions pMultiSelectDispositions = new MultiSelectDispositions();
            pMultiSelectDispositions.sCallList = sCallListName;
            pMultiSelectDispositions.ShowDialog(this);
            CallListRecords();
        }

        private void bPerformance_Click(object sender, EventArgs e)
        {
            string sCallListName = SelectedCallList("view");
            if (sCallListName == null)
                return;
            // The list name becomes the dialog's heading, and nothing is reloaded afterwards.
            CallListPerformance pCallListPerformance = new CallListPerformance();
            pCallListPerformance.sFormHeading = sCallListName;
            pCallListPerformance.ShowDialog(this);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

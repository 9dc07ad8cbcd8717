/*
 * Opens one AISRecords row by its Id in a dialog with one text box per column in sColumns, and
 * saves the edits back. When sCallRecordId is "Add New", it instead inserts a new row into the
 * call list chosen in the combo box. The caller must set sCallRecordId before the form loads,
 * because Load reads it to pick the mode. Save checks the phone number and builds one parameter
 * per column. It then runs either an insert followed by a recount of the list's records, or a
 * single update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// One call record (AISRecords row) to read and change; with sCallRecordId "Add New" it
    /// adds a new, unprocessed record to the call list picked.
    /// </summary>
    public class ViewCallRecord : Form
    {
        /// <summary>
        /// Columns pair with sCaptions by index, so both arrays must stay the same length. This
        /// list drives the boxes, the load and both SQL statements, and each parameter is named @
        /// plus its column.
        /// </summary>
        private static readonly string[] sColumns = { "AISPhoneNumber", "AccountID", "FirstName", "LastName", "AccountPhoneNumber", "DateOfBirth", "ASRText", "CallSystemStatus", "Disposition", "AgentExtension",
            "Address1", "Address2", "City", "State", "Zip", "Country", "EmailAddress", "Comments", "CustomField1", "CustomField2", "CustomField3", "CustomField4", "CustomField5", "CustomField6" };
        private static readonly string[] sCaptions = { "Phone Number", "Account ID", "First Name", "Last Name", "Account Phone", "Date Of Birth", "ASR Text", "Call Status", "Disposition", "Agent Extension",
            "Address 1", "Address 2", "City", "State", "Zip", "Country", "Email Address", "Comments", "Custom Field 1", "Custom Field 2", "Custom Field 3", "Custom Field 4", "Custom Field 5", "Custom Field 6" };

        /// <summary>
        /// Holds either the numeric Id of an AISRecords row or "Add New". Any other text makes
        /// Convert.ToInt32 throw on Load.
        /// </summary>
        public string sCallRecordId = "";
        public ComboBox cbCallList;
        public Label lblProcessed;
        public readonly Dictionary<string, TextBox> txtFields = new Dictionary<string, TextBox>();
        public Button bSave;
        public Button bClose;

        public ViewCallRecord()
        {
            InitializeComponent();
        }

        private bool AddNew
        {
            get { return string.Compare(sCallRecordId, "Add New") == 0; }
        }

        private void InitializeComponent()
        {
            TableLayoutPanel pnlFields = new TableLayoutPanel { Location = new Point(12, 40), AutoSize = true, ColumnCount = 4 };
            this.cbCallList = new ComboBox { Location = new Point(100, 10), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, Name = "cbCallList" };
            this.lblProcessed = new Label { Location = new Point(320, 13), AutoSize = true };
            for (int i = 0; i < sColumns.Length; i++)
            {
                TextBox txtField = new TextBox { Width = 200, Name = "txt" + sColumns[i] };
                pnlFields.Controls.Add(new Label { Text = sCaptions[i] + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                pnlFields.Controls.Add(txtField);
                txtFields[sColumns[i]] = txtField;
            }
            this.bSave = new Button { Location = new Point(12, 380), Text = "&Save" };
            this.bClose = new Button { Location = new Point(93, 380), Text = "&Close" };
            this.bSave.Click += new EventHandler(this.bSave_Click);
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.Controls.AddRange(new Control[] { new Label { Location = new Point(12, 13), AutoSize = true, Text = "Call List:" }, cbCallList, lblProcessed, pnlFields, bSave, bClose });
            this.ClientSize = new Size(640, 415);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ViewCallRecord";
            this.Text = "Call Record";
            this.Load += new EventHandler(this.ViewCallRecord_Load);
        }

        private void ViewCallRecord_Load(object sender, EventArgs e)
        {
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            if (AddNew)
            {
                Text = "Add New Prospect";
                // In add mode the list starts with nothing selected, and Save refuses to go on
                // until a list is picked.
                foreach (DataRow dRow in pDataAccessLayer.DataAccess("Select CallListName FROM CallLists", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows)
                    cbCallList.Items.Add(dRow["CallListName"].ToString());
                return;
            }
            DataTable dtRecord = pDataAccessLayer.DataAccess("SELECT * FROM AISRecords WHERE Id=@Id", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@Id", Convert.ToInt32(sCallRecordId)) }).Tables["dsRecords"];
            // The row can be gone by the time the dialog opens, in which case the form closes
            // itself.
            if (dtRecord.Rows.Count == 0)
            {
                MessageBox.Show(this, "The call record no longer exists.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                Close();
                return;
            }
            DataRow drRecord = dtRecord.Rows[0];
            Text = "Call Record " + sCallRecordId;
            // An existing record shows only its own list, disabled, so its list cannot be changed
            // here.
            cbCallList.Items.Add(drRecord["CallList"].ToString());
            cbCallList.SelectedIndex = 0;
            cbCallList.Enabled = false;
            lblProcessed.Text = "Processed: " + drRecord["ProcessedDateTime"].ToString();
            // A NULL column shows as an empty box.
            foreach (string sColumn in sColumns)
                txtFields[sColumn].Text = drRecord[sColumn].ToString();
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            if (string.Compare(txtFields["AISPhoneNumber"].Text.Trim(), "") == 0)
            {
                MessageBox.Show(this, "Please enter a phone number.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            // An empty box is saved as NULL, as the dialer leaves a field it has not set.
            foreach (string sColumn in sColumns)
                sqlParameters.Add(new SqlParameter("@" + sColumn, txtFields[sColumn].Text.Trim().Length == 0 ? (object)DBNull.Value : txtFields[sColumn].Text.Trim()));
            if (AddNew)
            {
                if (cbCallList.SelectedIndex < 0)
                {
                    MessageBox.Show(this, "Please select a call list.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                sqlParameters.Add(new SqlParameter("@CallList", cbCallList.Text));
                sqlParameters.Add(new SqlParameter("@ImportDateTime", DateTime.Now));
                // The insert selects from CallLists, so GroupName and Campaign are copied from the
                // chosen list and the record starts with RecordProcessed set to 0. If no list
                // matches the name, no row is inserted.
                pDataAccessLayer.DataAccess("INSERT INTO AISRecords (" + string.Join(", ", sColumns) + ", RecordProcessed, CallList, GroupName, Campaign, ImportDateTime) SELECT @" +
                    string.Join(", @", sColumns) + ", 0, CallListName, GroupName, Campaign, @ImportDateTime FROM CallLists WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, sqlParameters.ToArray());
                // The list's Records count is recomputed from AISRecords, not incremented.
                pDataAccessLayer.DataAccess("UPDATE CallLists SET Records=(SELECT COUNT(Id) FROM AISRecords WHERE CallList=@CallList) WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@CallList", cbCallList.Text) });
            }
            else
            {
                sqlParameters.Add(new SqlParameter("@Id", Convert.ToInt32(sCallRecordId)));
                // Every column in sColumns is overwritten, so a cleared box sets its column to
                // NULL. CallList and ProcessedDateTime are not touched.
                pDataAccessLayer.DataAccess("UPDATE AISRecords SET " + string.Join(", ", Array.ConvertAll(sColumns, c => c + "=@" + c)) + " WHERE Id=@Id", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, sqlParameters.ToArray());
            }
            MessageBox.Show(this, "The call record has been saved.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            Close();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

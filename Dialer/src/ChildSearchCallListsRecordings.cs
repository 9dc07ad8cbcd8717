/*
 * Searches the AISRecords table by one of nine fields chosen in a combo box, binds the rows to a
 * read-only grid and shows how many came back. The search button and the Enter key in the criteria
 * box both run bSearchRecords_Click. That handler cleans the text and passes it, with the field
 * name, to CallListRecordsWithPhoneNumber, which builds and runs the query. Choosing Process Date
 * or Disposition opens a picker dialog whose result fills the criteria box and starts a search at
 * once. Clicking a row opens ViewCallRecord for that row's Id and then repeats the search, and a
 * separate button copies the file at sCallListRecordRecordingPath to a place the user picks.
 */
namespace Dialer
{
    using System;
    using System.IO;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public class ChildSearchCallListsRecordings : Form
    {
        private Label label2;
        private TextBox txtRecordCount;
        /// <summary>
        /// Path of the recording file that bPlayRecording_Click copies; "Temp_" is removed from it
        /// before the file is opened, and an empty string means the record has no recording.
        /// Nothing in this form assigns it.
        /// </summary>
        public string sCallListRecordRecordingPath;
        private TextBox textBox17;
        private Panel panel2;
        private Label label1;
        private TextBox txtCallListID;
        private Button bPlayRecording;
        private Panel panel1;
        private ComboBox cbSearchBy;
        private Label label40;
        private Label label41;
        private Button bSearchRecords;
        private TextBox txtSearchCriteria;
        /// <summary>
        /// Column 0 of this grid is bound to Id, which the row click reads to open the record.
        /// </summary>
        public DataGridView dgCallListRecords;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn FirstName;
        private DataGridViewTextBoxColumn LastName;
        private DataGridViewTextBoxColumn TrackingID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn Disposition;
        private DataGridViewTextBoxColumn AgentExtension;
        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it before
        /// use.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ChildSearchCallListsRecordings()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires every event handler. The grid columns
        /// bind by DataPropertyName to column names in the query result, so a renamed database
        /// column leaves its grid column empty. The Tracking ID column shows AccountPhoneNumber and
        /// the Company column shows AccountID.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildSearchCallListsRecordings));
            this.textBox17 = new TextBox();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.txtCallListID = new TextBox();
            this.bPlayRecording = new Button();
            this.panel1 = new Panel();
            this.cbSearchBy = new ComboBox();
            this.label40 = new Label();
            this.label41 = new Label();
            this.bSearchRecords = new Button();
            this.txtSearchCriteria = new TextBox();
            this.dgCallListRecords = new DataGridView();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.FirstName = new DataGridViewTextBoxColumn();
            this.LastName = new DataGridViewTextBoxColumn();
            this.TrackingID = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn();
            this.Disposition = new DataGridViewTextBoxColumn();
            this.AgentExtension = new DataGridViewTextBoxColumn();
            this.label2 = new Label();
            this.txtRecordCount = new TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCallListRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox17
            // 
            this.textBox17.BackColor = Color.White;
            this.textBox17.BorderStyle = BorderStyle.None;
            this.textBox17.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox17.ForeColor = Color.Blue;
            this.textBox17.Location = new Point(4, 544);
            this.textBox17.Multiline = true;
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Size(765, 19);
            this.textBox17.TabIndex = 116;
            this.textBox17.TabStop = false;
            this.textBox17.Text = "Help – **Click on the gray area on the left hand side of the call record to view/edit the call record.";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtCallListID);
            this.panel2.Controls.Add(this.bPlayRecording);
            this.panel2.Location = new Point(637, 541);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(184, 17);
            this.panel2.TabIndex = 115;
            this.panel2.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 88;
            this.label1.Text = "ID:";
            // 
            // txtCallListID
            // 
            this.txtCallListID.BackColor = Color.Gainsboro;
            this.txtCallListID.Location = new Point(29, 7);
            this.txtCallListID.Name = "txtCallListID";
            this.txtCallListID.ReadOnly = true;
            this.txtCallListID.Size = new Size(43, 20);
            this.txtCallListID.TabIndex = 87;
            this.txtCallListID.TabStop = false;
            // 
            // bPlayRecording
            // 
            this.bPlayRecording.BackgroundImage = ((Image)(resources.GetObject("bPlayRecording.BackgroundImage")));
            this.bPlayRecording.Enabled = false;
            this.bPlayRecording.ForeColor = Color.White;
            this.bPlayRecording.Location = new Point(78, 4);
            this.bPlayRecording.Name = "bPlayRecording";
            this.bPlayRecording.Size = new Size(99, 25);
            this.bPlayRecording.TabIndex = 4;
            this.bPlayRecording.Text = "&Get Recording";
            this.bPlayRecording.UseVisualStyleBackColor = true;
            this.bPlayRecording.Click += new EventHandler(this.bPlayRecording_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbSearchBy);
            this.panel1.Controls.Add(this.label40);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.bSearchRecords);
            this.panel1.Controls.Add(this.txtSearchCriteria);
            this.panel1.Location = new Point(4, 566);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(977, 35);
            this.panel1.TabIndex = 114;
            // 
            // cbSearchBy
            // 
            this.cbSearchBy.BackColor = Color.Gainsboro;
            this.cbSearchBy.FormattingEnabled = true;
            this.cbSearchBy.Items.AddRange(new object[] {
                "Phone Number",
                "Last Name",
                "Process Date",
                "Disposition",
                "Address",
                "City",
                "State",
                "Zip",
                "Agent Extension"});
            this.cbSearchBy.Location = new Point(66, 5);
            this.cbSearchBy.Name = "cbSearchBy";
            this.cbSearchBy.Size = new Size(226, 21);
            this.cbSearchBy.TabIndex = 1;
            this.cbSearchBy.SelectedIndexChanged += new EventHandler(this.cbSearchBy_SelectedIndexChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(4, 11);
            this.label40.Name = "label40";
            this.label40.Size = new Size(59, 13);
            this.label40.TabIndex = 21;
            this.label40.Text = "Search By:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(301, 11);
            this.label41.Name = "label41";
            this.label41.Size = new Size(79, 13);
            this.label41.TabIndex = 19;
            this.label41.Text = "Search Criteria:";
            // 
            // bSearchRecords
            // 
            this.bSearchRecords.BackgroundImage = ((Image)(resources.GetObject("bSearchRecords.BackgroundImage")));
            this.bSearchRecords.ForeColor = Color.White;
            this.bSearchRecords.Location = new Point(841, 4);
            this.bSearchRecords.Name = "bSearchRecords";
            this.bSearchRecords.Size = new Size(128, 25);
            this.bSearchRecords.TabIndex = 0;
            this.bSearchRecords.Text = "&Search Records";
            this.bSearchRecords.UseVisualStyleBackColor = true;
            this.bSearchRecords.Click += new EventHandler(this.bSearchRecords_Click);
            // 
            // txtSearchCriteria
            // 
            this.txtSearchCriteria.BackColor = Color.Gainsboro;
            this.txtSearchCriteria.Location = new Point(384, 6);
            this.txtSearchCriteria.MaxLength = 150;
            this.txtSearchCriteria.Name = "txtSearchCriteria";
            this.txtSearchCriteria.Size = new Size(452, 20);
            this.txtSearchCriteria.TabIndex = 2;
            this.txtSearchCriteria.PreviewKeyDown += new PreviewKeyDownEventHandler(this.txtSearchCriteria_PreviewKeyDown);
            // 
            // dgCallListRecords
            // 
            this.dgCallListRecords.AllowUserToAddRows = false;
            this.dgCallListRecords.AllowUserToDeleteRows = false;
            this.dgCallListRecords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCallListRecords.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn6,
                this.dataGridViewTextBoxColumn7,
                this.dataGridViewTextBoxColumn8,
                this.FirstName,
                this.LastName,
                this.TrackingID,
                this.dataGridViewTextBoxColumn12,
                this.dataGridViewTextBoxColumn14,
                this.dataGridViewTextBoxColumn16,
                this.dataGridViewTextBoxColumn17,
                this.Disposition,
                this.AgentExtension});
            this.dgCallListRecords.Location = new Point(4, 5);
            this.dgCallListRecords.Name = "dgCallListRecords";
            this.dgCallListRecords.ReadOnly = true;
            this.dgCallListRecords.Size = new Size(976, 528);
            this.dgCallListRecords.TabIndex = 112;
            this.dgCallListRecords.CellClick += new DataGridViewCellEventHandler(this.dgCallListRecords_CellClick);
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn6.HeaderText = "ID";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.Width = 50;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "AISPhoneNumber";
            this.dataGridViewTextBoxColumn7.HeaderText = "Phone #";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 90;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "AccountID";
            this.dataGridViewTextBoxColumn8.HeaderText = "Company";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 120;
            // 
            // FirstName
            // 
            this.FirstName.DataPropertyName = "FirstName";
            this.FirstName.HeaderText = "First Name";
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            this.FirstName.Width = 125;
            // 
            // LastName
            // 
            this.LastName.DataPropertyName = "LastName";
            this.LastName.HeaderText = "Last Name";
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            this.LastName.Width = 125;
            // 
            // TrackingID
            // 
            this.TrackingID.DataPropertyName = "AccountPhoneNumber";
            this.TrackingID.HeaderText = "Tracking ID";
            this.TrackingID.Name = "TrackingID";
            this.TrackingID.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "DateOfBirth";
            this.dataGridViewTextBoxColumn12.HeaderText = "DOB";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 70;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "ProcessedDateTime";
            this.dataGridViewTextBoxColumn14.HeaderText = "Proc Date Time";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Width = 120;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "ASRText";
            this.dataGridViewTextBoxColumn16.HeaderText = "Last Action";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "CallSystemStatus";
            this.dataGridViewTextBoxColumn17.HeaderText = "Call System Status";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 140;
            // 
            // Disposition
            // 
            this.Disposition.DataPropertyName = "Disposition";
            this.Disposition.HeaderText = "Disposition";
            this.Disposition.Name = "Disposition";
            this.Disposition.ReadOnly = true;
            this.Disposition.Width = 110;
            // 
            // AgentExtension
            // 
            this.AgentExtension.DataPropertyName = "AgentExtension";
            this.AgentExtension.HeaderText = "Agent Ext";
            this.AgentExtension.Name = "AgentExtension";
            this.AgentExtension.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(831, 544);
            this.label2.Name = "label2";
            this.label2.Size = new Size(97, 13);
            this.label2.TabIndex = 117;
            this.label2.Text = "Records Returned:";
            // 
            // txtRecordCount
            // 
            this.txtRecordCount.Location = new Point(931, 540);
            this.txtRecordCount.Name = "txtRecordCount";
            this.txtRecordCount.ReadOnly = true;
            this.txtRecordCount.Size = new Size(49, 20);
            this.txtRecordCount.TabIndex = 118;
            this.txtRecordCount.TabStop = false;
            // 
            // ChildSearchCallListsRecordings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.txtRecordCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox17);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgCallListRecords);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ChildSearchCallListsRecordings";
            this.StartPosition = FormStartPosition.Manual;
            this.Shown += new EventHandler(this.ChildSearchCallListsRecordings_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCallListRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ChildSearchCallListsRecordings_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the SELECT for the chosen field, runs it through CDataAccessLayer and binds the
        /// result. Phone Number needs an exact match, Disposition matches values ending with the
        /// text, Process Date uses a bound date range, and the other fields match the text anywhere
        /// in the value. Every branch sorts newest ProcessedDateTime first. Only
        /// bSearchRecords_Click calls it, always with one of the nine combo box names.
        /// </summary>
        private void CallListRecordsWithPhoneNumber(string sPhoneNumber, string sByField)
        {
            DataSet dsPhoneNumberRecords = null;
            CDataAccessLayer dataAccessLayer = null;
            try
            {
                // The data layer replaces this empty DataSet; if sByField matched no branch it
                // stays empty, Tables["dsRecords"] below is null, and the catch reports the
                // exception.
                dsPhoneNumberRecords = new DataSet();
                dataAccessLayer = new CDataAccessLayer();
                if (string.Compare(sByField, "Phone Number") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE AISPhoneNumber='" + sPhoneNumber + "' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "Last Name") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE LastName LIKE '%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "Address") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE Address1 LIKE'%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "City") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE City LIKE '%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "State") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE State LIKE '%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "Zip") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE Zip LIKE '%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "Agent Extension") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE AgentExtension LIKE '%" + sPhoneNumber + "%' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                else if (string.Compare(sByField, "Process Date") == 0)
                {
                    // The picker's range, BETWEEN 'from' AND 'to', with both dates bound as parameters.
                    string[] sRange = sPhoneNumber.Split('\'');
                    // Splitting on single quotes puts the text inside the first pair at index 1
                    // and inside the second pair at index 3. For criteria shaped like 'A' AND 'B'
                    // the pieces are empty, A, " AND ", B, empty, so A becomes @From and B becomes
                    // @To. Text with fewer than four quotes throws here and lands in the catch.
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE ProcessedDateTime BETWEEN @From AND @To ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                        new SqlParameter[] { new SqlParameter("@From", Convert.ToDateTime(sRange[1])), new SqlParameter("@To", Convert.ToDateTime(sRange[3])) });
                }
                else if (string.Compare(sByField, "Disposition") == 0)
                {
                    dsPhoneNumberRecords = dataAccessLayer.DataAccess("Select * FROM AISRecords WHERE Disposition LIKE '%" + sPhoneNumber + "' ORDER BY ProcessedDateTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                }
                // The count is read from the table named "dsRecords" while the grid binds
                // Tables[0], so the data layer's first table must carry that name. Zero rows clear
                // the grid and the count rather than leaving earlier results on screen.
                if (dsPhoneNumberRecords.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.dgCallListRecords.DataSource = dsPhoneNumberRecords.Tables[0];
                    int iRecordCount = dsPhoneNumberRecords.Tables["dsRecords"].Rows.Count;
                    this.txtRecordCount.Text = iRecordCount.ToString();
                }
                else
                {
                    this.dgCallListRecords.DataSource = null;
                    this.txtRecordCount.Text = "0";
                    MessageBox.Show(this, "No records found.", "PrileDor Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the query or from a date that will not convert, shows the full
                // exception text and leaves the grid unchanged.
                MessageBox.Show(this, "Search Error: " + ex.ToString(), "PrileDor - Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Rejects empty criteria and disables the button while the query runs. It strips single
        /// quotes for every field except Process Date and restores the button afterwards. Besides
        /// the button, it is called by the Enter key, by picker selections and after a record is
        /// viewed.
        /// </summary>
        private void bSearchRecords_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.Compare("", this.txtSearchCriteria.Text) == 0)
                {
                    MessageBox.Show(this, "Please enter a valid search criteria.", "PrileDor Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
                // DoEvents lets the disabled "Searching" button repaint before the query blocks
                // the UI thread.
                this.bSearchRecords.Enabled = false;
                this.bSearchRecords.Text = "Searching";
                System.Windows.Forms.Application.DoEvents();
                if (string.Compare("Phone Number", this.cbSearchBy.Text) == 0)
                {
                    // The value goes between single quotes in the SQL, so quotes are removed; the
                    // result is written back so the box shows exactly what was searched.
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Last Name", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Process Date", this.cbSearchBy.Text) == 0)
                {
                    // Left unstripped because the range text is split on its quotes in
                    // CallListRecordsWithPhoneNumber.
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Disposition", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Address", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("City", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("State", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Zip", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else if (string.Compare("Agent Extension", this.cbSearchBy.Text) == 0)
                {
                    this.txtSearchCriteria.Text = this.txtSearchCriteria.Text.Replace("'", "");
                    this.CallListRecordsWithPhoneNumber(this.txtSearchCriteria.Text, this.cbSearchBy.Text);
                }
                else
                {
                    // The combo box also accepts typed text, so a blank or typed field name that
                    // matches none of the nine items ends here.
                    MessageBox.Show(this, "Please select what you would like to search by.", "PrileDor Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    this.bSearchRecords.Enabled = true;
                    this.bSearchRecords.Text = "Search Records";
                    return;
                }
                this.bSearchRecords.Enabled = true;
                this.bSearchRecords.Text = "Search Records";
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Please input valid search criteria.", "PrileDor Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        private void dgCallListRecords_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column-header row, so header clicks open nothing.
            if (e.RowIndex != -1)
            {
                ViewCallRecord viewCallRecord = new ViewCallRecord();
                viewCallRecord.sCallRecordId = this.dgCallListRecords[0, e.RowIndex].Value.ToString();
                viewCallRecord.ShowDialog(this);
                viewCallRecord.Dispose();
                // The search is rerun after the modal dialog closes so edits show in the grid; it
                // rereads the criteria box, so it needs a non-empty value there.
                this.bSearchRecords_Click(sender, e);
            }
        }

        /// <summary>
        /// Copies the recording in 512-byte chunks to a path picked in a save dialog. The source is
        /// opened before the dialog, so a missing or locked file is reported before the user picks
        /// a target. A 1300-byte file reads 512, 512, 276, then 0, which ends the loop.
        /// </summary>
        private void bPlayRecording_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = null;
            FileStream fsTarget = null;
            FileStream fsSource = null;
            byte[] buffer = null;
            int iBytesRead;
            try
            {
                // An empty ID box stops the copy before any file is opened.
                if (string.Compare(this.txtCallListID.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please select a record by clicking on the grey area on the left hand side of the record.", "PrileDor Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (string.Compare(this.sCallListRecordRecordingPath, "") != 0)
                {
                    fsSource = File.Open(this.sCallListRecordRecordingPath.Replace("Temp_", ""), FileMode.Open, FileAccess.Read, FileShare.Read);
                    saveFileDialog = new SaveFileDialog();
                    // The dialog starts with the full source path as the file name;
                    // FileMode.Create below overwrites an existing target.
                    saveFileDialog.FileName = this.sCallListRecordRecordingPath.Replace("Temp_", "");
                    saveFileDialog.Filter = "wav|*.wav";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        fsTarget = File.Open(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Write);
                        buffer = new byte[512];
                        while (true)
                        {
                            iBytesRead = fsSource.Read(buffer, 0, 512);
                            if (iBytesRead < 1)
                            {
                                break;
                            }
                            fsTarget.Write(buffer, 0, iBytesRead);
                            // DoEvents after each chunk keeps the form responsive during a long
                            // copy.
                            System.Windows.Forms.Application.DoEvents();
                        }
                        fsTarget.Close();
                    }
                    fsSource.Close();
                }
                else
                {
                    MessageBox.Show(this, "This record does not have a recording.", "PrileDor Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Cannot find the recorded file, or it has been opened by another application." + ex.ToString(), "PrileDor - Predictive Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Streams already closed in the try are closed again here, which FileStream
                // allows; this also releases them when an exception skips those calls.
                if (fsTarget != null) fsTarget.Close();
                if (fsSource != null) fsSource.Close();
            }
        }

        private void txtSearchCriteria_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Return in the criteria box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                this.bSearchRecords_Click(sender, e);
            }
        }

        /// <summary>
        /// Each change clears the criteria and makes the box editable again. For Process Date and
        /// Disposition the box is locked so only the picker's value is used, and the search runs as
        /// soon as the modal picker closes. If the picker leaves the value empty, the
        /// empty-criteria check stops that search.
        /// </summary>
        private void cbSearchBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.txtSearchCriteria.ReadOnly = false;
            this.txtSearchCriteria.Text = "";
            if (string.Compare(this.cbSearchBy.Text, "Process Date") == 0)
            {
                this.txtSearchCriteria.ReadOnly = true;
                DateTimePickerForm dateTimePicker = new DateTimePickerForm();
                dateTimePicker.ShowDialog();
                this.txtSearchCriteria.Text = dateTimePicker.sDateTimeSQLString;
                dateTimePicker.Dispose();
                this.bSearchRecords_Click(sender, e);
            }
            else if (string.Compare(this.cbSearchBy.Text, "Disposition") == 0)
            {
                this.txtSearchCriteria.ReadOnly = true;
                SelectDisposition dispositionPicker = new SelectDisposition();
                dispositionPicker.ShowDialog();
                this.txtSearchCriteria.Text = dispositionPicker.sSelectedDisposition;
                dispositionPicker.Dispose();
                this.bSearchRecords_Click(sender, e);
            }
        }
    }
}

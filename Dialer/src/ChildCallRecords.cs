/*
 * Shows rows from the CallRecords table in a grid and lets the user search them by one of three
 * fields, next to a reporting panel with a report list, two date pickers, a run button and a
 * progress bar. The constructor builds the controls and wires their handlers through
 * InitializeComponent, then creates a data access object. A search click checks the text and picks
 * a query method from the exact text of the search-by box. That method runs a quote-escaped SQL
 * query, binds the result to the grid and stores the newest matching Id in the two record markers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    public partial class ChildCallRecords : Form
    {
        /// <summary>
        /// Set to the Id of the newest matching call after each search that finds rows. A search
        /// that finds nothing or fails leaves the previous value.
        /// </summary>
        public string sLastRecordIDCallAction;
        /// <summary>
        /// Set to zero by the constructor. tmrProgressBar, whose Tick handler is wired in
        /// InitializeComponent, fires every 250 ms while it is enabled.
        /// </summary>
        public int iProgressBarValue;
        /// <summary>
        /// Kept equal to sLastRecordIDCallAction by both search methods shown here, because each
        /// assigns it right after that field.
        /// </summary>
        private string sFirstRecordIDCallAction;

        /// <summary>
        /// The search methods build their own CDataAccessLayer for each query and do not use this
        /// instance.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerStats;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar pbReportRunning;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Button bRun;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbBasicReports;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Timer tmrProgressBar;
        private System.Windows.Forms.ComboBox cbSearchRecordsBy;
        private System.Windows.Forms.Button bSearchDialedNumber;
        private System.Windows.Forms.TextBox txtDialedNumber;
        private System.Windows.Forms.TextBox txtNumberOfRecords;
        private System.Windows.Forms.TextBox txtEndDateCallReports;
        private System.Windows.Forms.TextBox txtStartDateCallReports;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button bLoadCallRecords;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button bRunCallReport;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cbCallReportType;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.DataGridView dgCallRecords;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        /// <summary>
        /// Holds tmrProgressBar, which is created with this container. DisposeComponents releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ChildCallRecords()
        {
            // Must run first: it creates every control and attaches the click, tick, shown and
            // data-source handlers. Touching a control before this call throws a
            // NullReferenceException.
            InitializeComponent();

            // The progress bar value starts at zero before any report runs.
            iProgressBarValue = 0;

            pDataAccessLayerStats = new CDataAccessLayer();
        }

        /// <summary>
        /// The search button is disabled while a search runs and re-enabled on every exit path. A
        /// new exit path must do the same, or the button stays disabled.
        /// </summary>
        private void bSearchDialedNumber_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is rejected, so whitespace-only text is still searched.
            if (string.Compare(txtDialedNumber.Text, "") == 0)
            {
                // The button is never disabled on this path, so it needs no re-enable.
                System.Windows.Forms.MessageBox.Show(this, "Please enter a valid search criteria.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                bSearchDialedNumber.Enabled = false;
                // These compare against the exact item texts in cbSearchRecordsBy. Renaming an
                // item there breaks its match here and falls through to the prompt.
                if (string.Compare(cbSearchRecordsBy.Text, "Dialed Number") == 0)
                {
                    // Each branch passes the raw box text. The called method escapes quotes
                    // itself.
                    CallRecordsWithNumber(txtDialedNumber.Text);
                }
                else if (string.Compare(cbSearchRecordsBy.Text, "Call Term Status") == 0)
                {
                    CallRecordsWithCallTermStatus(txtDialedNumber.Text);
                }
                else if (string.Compare(cbSearchRecordsBy.Text, "Custom Field 1") == 0)
                {
                    CallRecordsWithCustomField1(txtDialedNumber.Text);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "Please select what you would like to search by.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    // Returning here skips the "Finished searching" message, because no search
                    // ran.
                    bSearchDialedNumber.Enabled = true; return;
                }
                // Shown after any search that ran, including one that found no rows or reported an
                // error.
                System.Windows.Forms.MessageBox.Show(this, "Finished searching", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                bSearchDialedNumber.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the same query as CallRecordsWithNumber, but matches the search text against
        /// CallTermStatus. Results come newest first, so row 0 is the most recent call.
        /// </summary>
        private void CallRecordsWithCallTermStatus(string sPhoneNumber)
        {
            DataSet ds = null;
            CDataAccessLayer pDataAccessLayerCallReporting = null;

            try
            {
                ds = new DataSet();
                // A new data access object per search, so no connection state is shared with
                // pDataAccessLayerStats.
                pDataAccessLayerCallReporting = new CDataAccessLayer();                

                // Single quotes are doubled so that a quote in the search text stays inside the
                // SQL string literal. A null argument becomes an empty match.
                ds = pDataAccessLayerCallReporting.DataAccess("Select * FROM CallRecords WHERE CallTermStatus='" + (sPhoneNumber ?? "").Replace("'", "''") + "' ORDER BY CallStartTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // The row count is read from the table named "dsRecords", but the grid is bound to
                // Tables[0]. Both must refer to the same result table.
                if (ds.Tables["dsRecords"].Rows.Count >= 1)
                {
                    // Because the query sorts by CallStartTime DESC, this Id belongs to the newest
                    // matching call. The first and last record markers are set to the same value,
                    // so they begin equal after every search.
                    sLastRecordIDCallAction = ds.Tables["dsRecords"].Rows[0]["Id"].ToString(); 
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    // Assigning DataSource raises DataSourceChanged, which InitializeComponent
                    // wires to dgCallRecords_DataSourceChanged. The designer columns fill by
                    // DataPropertyName, so the result must contain Id, TelNumberDialed,
                    // CallStartTime, CallEndTime, CallLength, CallTermStatus and CallChannel.
                    dgCallRecords.DataSource = ds.Tables[0];  
                }
                else
                {
                    // No matches leaves the grid showing its previous results. The record markers
                    // are also left as they were.
                    System.Windows.Forms.MessageBox.Show(this, "No records found.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception error)
            {
                // Any failure, including a missing "dsRecords" table or "Id" column, is reported
                // here instead of being thrown. The caller still shows "Finished searching"
                // afterwards.
                System.Windows.Forms.MessageBox.Show(this, "Error: " + error.ToString(), "PrileDor - Dashboard", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Looks up call records whose TelNumberDialed equals the search text exactly, newest
        /// first. A match binds the grid and records the newest Id.
        /// </summary>
        private void CallRecordsWithNumber(string sPhoneNumber)
        {
            DataSet ds = null;
            CDataAccessLayer pDataAccessLayerCallReporting = null;

            try
            {
                ds = new DataSet();
                pDataAccessLayerCallReporting = new CDataAccessLayer();                

                // Equality match on TelNumberDialed, so formatting must agree exactly: searching
                // "555-1234" does not return a row stored as "5551234". A name such as O'Brien is
                // sent as 'O''Brien', which keeps the literal closed.
                ds = pDataAccessLayerCallReporting.DataAccess("Select * FROM CallRecords WHERE TelNumberDialed='" + (sPhoneNumber ?? "").Replace("'", "''") + "' ORDER BY CallStartTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                if (ds.Tables["dsRecords"].Rows.Count >= 1)
                {
                    // Row 0 is the newest call because of the DESC sort. For example, with matches
                    // at 09:00 and 10:30, the 10:30 row's Id is stored.
                    sLastRecordIDCallAction = ds.Tables["dsRecords"].Rows[0]["Id"].ToString(); 
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    // Binds the same result table that was counted and read, so the grid and the
                    // markers describe one result.
                    dgCallRecords.DataSource = ds.Tables[0];  
                }
                else
                {
                    // The grid keeps whatever it showed before. Clear its DataSource here if an
                    // empty search should empty it.
                    System.Windows.Forms.MessageBox.Show(this, "No records found.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception error)
            {
                // The full exception text, including the stack trace, goes into the dialog. The
                // caller then still shows "Finished searching".
                System.Windows.Forms.MessageBox.Show(this, "Error: " + error.ToString(), "PrileDor - Dashboard", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Releases the designer container, which owns tmrProgressBar. Calling it when the
        /// container is null does nothing.
        /// </summary>
        private void DisposeComponents()
        {
            // The check lets this run even if InitializeComponent never created the container.
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Builds and places every control. The cbSearchRecordsBy item texts must stay identical to
        /// the strings that bSearchDialedNumber_Click compares. txtDialedNumber holds at most 50
        /// characters, and txtNumberOfRecords starts at "100" with a limit of 5 characters. The
        /// date text boxes, bRunCallReport, cbCallReportType and their labels are created hidden.
        /// Layout is suspended while controls are added and resumed at the end, so positions are
        /// applied once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildCallRecords));
            this.cbSearchRecordsBy = new System.Windows.Forms.ComboBox();
            this.bSearchDialedNumber = new System.Windows.Forms.Button();
            this.txtDialedNumber = new System.Windows.Forms.TextBox();
            this.txtNumberOfRecords = new System.Windows.Forms.TextBox();
            this.txtEndDateCallReports = new System.Windows.Forms.TextBox();
            this.txtStartDateCallReports = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.bLoadCallRecords = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.bRunCallReport = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.cbCallReportType = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.dgCallRecords = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pbReportRunning = new System.Windows.Forms.ProgressBar();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.bRun = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbBasicReports = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tmrProgressBar = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgCallRecords)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSearchRecordsBy
            // 
            this.cbSearchRecordsBy.BackColor = System.Drawing.Color.Gainsboro;
            this.cbSearchRecordsBy.FormattingEnabled = true;
            this.cbSearchRecordsBy.Items.AddRange(new object[] {
            "Dialed Number",
            "Call Term Status",
            "Custom Field 1"});
            this.cbSearchRecordsBy.Location = new System.Drawing.Point(206, 480);
            this.cbSearchRecordsBy.Name = "cbSearchRecordsBy";
            this.cbSearchRecordsBy.Size = new System.Drawing.Size(121, 21);
            this.cbSearchRecordsBy.TabIndex = 21;
            // 
            // bSearchDialedNumber
            // 
            this.bSearchDialedNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bSearchDialedNumber.BackgroundImage")));
            this.bSearchDialedNumber.ForeColor = System.Drawing.Color.White;
            this.bSearchDialedNumber.Location = new System.Drawing.Point(465, 478);
            this.bSearchDialedNumber.Name = "bSearchDialedNumber";
            this.bSearchDialedNumber.Size = new System.Drawing.Size(86, 23);
            this.bSearchDialedNumber.TabIndex = 23;
            this.bSearchDialedNumber.Text = "&Search";
            this.bSearchDialedNumber.UseVisualStyleBackColor = true;
            this.bSearchDialedNumber.Click += new System.EventHandler(this.bSearchDialedNumber_Click);
            // 
            // txtDialedNumber
            // 
            this.txtDialedNumber.BackColor = System.Drawing.Color.Gainsboro;
            this.txtDialedNumber.Location = new System.Drawing.Point(330, 480);
            this.txtDialedNumber.MaxLength = 50;
            this.txtDialedNumber.Name = "txtDialedNumber";
            this.txtDialedNumber.Size = new System.Drawing.Size(133, 20);
            this.txtDialedNumber.TabIndex = 22;
            // 
            // txtNumberOfRecords
            // 
            this.txtNumberOfRecords.BackColor = System.Drawing.Color.Gainsboro;
            this.txtNumberOfRecords.Location = new System.Drawing.Point(730, 480);
            this.txtNumberOfRecords.MaxLength = 5;
            this.txtNumberOfRecords.Name = "txtNumberOfRecords";
            this.txtNumberOfRecords.Size = new System.Drawing.Size(51, 20);
            this.txtNumberOfRecords.TabIndex = 26;
            this.txtNumberOfRecords.Text = "100";
            // 
            // txtEndDateCallReports
            // 
            this.txtEndDateCallReports.AcceptsReturn = true;
            this.txtEndDateCallReports.Location = new System.Drawing.Point(78, 346);
            this.txtEndDateCallReports.MaxLength = 10;
            this.txtEndDateCallReports.Name = "txtEndDateCallReports";
            this.txtEndDateCallReports.Size = new System.Drawing.Size(32, 20);
            this.txtEndDateCallReports.TabIndex = 20;
            this.txtEndDateCallReports.Text = "mm/dd/yyyy";
            this.txtEndDateCallReports.Visible = false;
            // 
            // txtStartDateCallReports
            // 
            this.txtStartDateCallReports.Location = new System.Drawing.Point(151, 334);
            this.txtStartDateCallReports.MaxLength = 10;
            this.txtStartDateCallReports.Name = "txtStartDateCallReports";
            this.txtStartDateCallReports.Size = new System.Drawing.Size(34, 20);
            this.txtStartDateCallReports.TabIndex = 19;
            this.txtStartDateCallReports.Text = "mm/dd/yyyy";
            this.txtStartDateCallReports.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(80, 483);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 13);
            this.label5.TabIndex = 33;
            this.label5.Text = "Search Call Records By:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(785, 483);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(64, 13);
            this.label39.TabIndex = 29;
            this.label39.Text = "# of records";
            // 
            // bLoadCallRecords
            // 
            this.bLoadCallRecords.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bLoadCallRecords.BackgroundImage")));
            this.bLoadCallRecords.ForeColor = System.Drawing.Color.White;
            this.bLoadCallRecords.Location = new System.Drawing.Point(599, 478);
            this.bLoadCallRecords.Name = "bLoadCallRecords";
            this.bLoadCallRecords.Size = new System.Drawing.Size(129, 23);
            this.bLoadCallRecords.TabIndex = 25;
            this.bLoadCallRecords.Text = "&Load Call Records";
            this.bLoadCallRecords.UseVisualStyleBackColor = true;
            this.bLoadCallRecords.Click += new System.EventHandler(this.bLoadCallRecords_Click);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(13, 334);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(125, 13);
            this.label41.TabIndex = 31;
            this.label41.Text = "Date Range - Start Date:";
            this.label41.Visible = false;
            // 
            // bRunCallReport
            // 
            this.bRunCallReport.Location = new System.Drawing.Point(16, 343);
            this.bRunCallReport.Name = "bRunCallReport";
            this.bRunCallReport.Size = new System.Drawing.Size(56, 23);
            this.bRunCallReport.TabIndex = 24;
            this.bRunCallReport.Text = "&Run Report";
            this.bRunCallReport.UseVisualStyleBackColor = true;
            this.bRunCallReport.Visible = false;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(116, 350);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(55, 13);
            this.label42.TabIndex = 32;
            this.label42.Text = "End Date:";
            this.label42.Visible = false;
            // 
            // cbCallReportType
            // 
            this.cbCallReportType.FormattingEnabled = true;
            this.cbCallReportType.Items.AddRange(new object[] {
            "Call Report By Agent Extension",
            "Call Report By Call Results",
            "Call Report By Disposition",
            "Call Report By Call Lists",
            "Call Report By Zip/Postal Code",
            "Call Report By Country",
            "Call Report Call Statistics",
            "Campaign Overview Report",
            "Campaign Detail Report",
            "",
            ""});
            this.cbCallReportType.Location = new System.Drawing.Point(260, 334);
            this.cbCallReportType.Name = "cbCallReportType";
            this.cbCallReportType.Size = new System.Drawing.Size(76, 21);
            this.cbCallReportType.TabIndex = 18;
            this.cbCallReportType.Visible = false;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(191, 334);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(62, 13);
            this.label40.TabIndex = 30;
            this.label40.Text = "Call Report:";
            this.label40.Visible = false;
            // 
            // dgCallRecords
            // 
            this.dgCallRecords.AllowUserToAddRows = false;
            this.dgCallRecords.AllowUserToDeleteRows = false;
            this.dgCallRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCallRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24});
            this.dgCallRecords.Location = new System.Drawing.Point(8, 11);
            this.dgCallRecords.DataSourceChanged += new System.EventHandler(this.dgCallRecords_DataSourceChanged);
            this.dgCallRecords.Name = "dgCallRecords";
            this.dgCallRecords.Size = new System.Drawing.Size(969, 449);
            this.dgCallRecords.TabIndex = 28;
            this.dgCallRecords.TabStop = false;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn18.HeaderText = "ID";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "TelNumberDialed";
            this.dataGridViewTextBoxColumn19.HeaderText = "Dialed #";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.Width = 130;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.DataPropertyName = "CallStartTime";
            this.dataGridViewTextBoxColumn20.HeaderText = "Call Start Time";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.Width = 150;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.DataPropertyName = "CallEndTime";
            this.dataGridViewTextBoxColumn21.HeaderText = "Call End Time";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.Width = 150;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.DataPropertyName = "CallLength";
            this.dataGridViewTextBoxColumn22.HeaderText = "Call Length";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.Width = 120;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "CallTermStatus";
            this.dataGridViewTextBoxColumn23.HeaderText = "Call Term Status";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.Width = 200;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.DataPropertyName = "CallChannel";
            this.dataGridViewTextBoxColumn24.HeaderText = "Chan #";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.Width = 80;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pbReportRunning);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.bRun);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cbBasicReports);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Location = new System.Drawing.Point(10, 517);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(967, 78);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Real-Time System Reporting (Report data is affected by the active call lists)";
            // 
            // pbReportRunning
            // 
            this.pbReportRunning.BackColor = System.Drawing.Color.Gainsboro;
            this.pbReportRunning.Location = new System.Drawing.Point(835, 53);
            this.pbReportRunning.Name = "pbReportRunning";
            this.pbReportRunning.Size = new System.Drawing.Size(123, 18);
            this.pbReportRunning.TabIndex = 6;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CalendarMonthBackground = System.Drawing.Color.Gainsboro;
            this.dateTimePicker1.CalendarTitleForeColor = System.Drawing.Color.Gainsboro;
            this.dateTimePicker1.CustomFormat = "";
            this.dateTimePicker1.Location = new System.Drawing.Point(631, 23);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(179, 20);
            this.dateTimePicker1.TabIndex = 2;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(631, 51);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(179, 20);
            this.dateTimePicker2.TabIndex = 3;
            // 
            // bRun
            // 
            this.bRun.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bRun.BackgroundImage")));
            this.bRun.ForeColor = System.Drawing.Color.White;
            this.bRun.Location = new System.Drawing.Point(835, 22);
            this.bRun.Name = "bRun";
            this.bRun.Size = new System.Drawing.Size(122, 24);
            this.bRun.TabIndex = 4;
            this.bRun.Text = "&Run";
            this.bRun.UseVisualStyleBackColor = true;
            this.bRun.Click += new System.EventHandler(this.bRun_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(571, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "End Date:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(566, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(58, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Start Date:";
            // 
            // cbBasicReports
            // 
            this.cbBasicReports.BackColor = System.Drawing.Color.Gainsboro;
            this.cbBasicReports.FormattingEnabled = true;
            this.cbBasicReports.Items.AddRange(new object[] {
            "Abandonment Rate Report",
            "Average Calls To Agent Ratio",
            "Agent Groups Summary",
            "Agent/CCM Activity Detailed",
            "Agent/CCM Login-Logout Activity",
            "Agents Hours Worked",
            "Agents Hours Worked Detailed",
            "Agent/Ready To Receive-Stop Receiving Calls",
            "Calls Answered",
            "Calls Disconnected",
            "Calls Not Answered",
            "Calls Received By Agents",
            "Calls Received By Agents By [Call List]",
            "Calls Received By Agents By [Campaign]",
            "Calls Received By Agents Summary",
            "Calls Received By Agents Summary By [Call List]",
            "Calls Received By Agents Summary By [Campaign]",
            "Calls Received By Agents Disposition Summary",
            "Calls Received By Agents Disposition Summary By [Call List]",
            "Calls Received By Agents Disposition Summary By [Campaign]",
            "Call SIP Termination Summary By [Call List]",
            "Call Status Secondary Summary By [Call List]",
            "Call Status Secondary Summary By [Campaign]",
            "Call Termination Report",
            "Calls Transferred",
            "Calls Transferred But Not Updated By Agents",
            "Calls By Custom Field 1",
            "Disposition Summary By [Call List]",
            "Disposition Summary By [Campaign]",
            "Numbers Dialed That Are No Longer In Service",
            "Originating Agent Performance",
            "Sales By Agents Summary",
            "Total Calls By Campaign",
            "Total Calls Summary By [Campaign]",
            "Total Calls Summary",
            "Total Calls Placed",
            "Total Calls Placed Detailed",
            "Transfer Rate Report",
            "Verifying Agent Performance"});
            this.cbBasicReports.Location = new System.Drawing.Point(56, 36);
            this.cbBasicReports.Name = "cbBasicReports";
            this.cbBasicReports.Size = new System.Drawing.Size(481, 21);
            this.cbBasicReports.TabIndex = 1;
            this.cbBasicReports.Text = "Calls Answered";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Report:";
            // 
            // tmrProgressBar
            // 
            this.tmrProgressBar.Interval = 250;
            this.tmrProgressBar.Tick += new System.EventHandler(this.tmrProgressBar_Tick);
            // 
            // ChildCallRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbSearchRecordsBy);
            this.Controls.Add(this.bSearchDialedNumber);
            this.Controls.Add(this.txtDialedNumber);
            this.Controls.Add(this.txtNumberOfRecords);
            this.Controls.Add(this.txtEndDateCallReports);
            this.Controls.Add(this.txtStartDateCallReports);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.bLoadCallRecords);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.bRunCallReport);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.cbCallReportType);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.dgCallRecords);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChildCallRecords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Shown += new System.EventHandler(this.ChildCallRecords_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgCallRecords)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

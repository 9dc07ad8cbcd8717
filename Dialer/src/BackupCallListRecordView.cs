/*
 * Shows one call list's rows from the backup table in a read-only grid, one page of up to 23 rows
 * at a time. Load calls CallActionRecords, which fetches the lowest 23 Ids and sets both Id
 * anchors to the first row's Id. Previous and Next work out an Id range from
 * sLastRecordIDCallAction and query it with BETWEEN. The anchors are kept as strings and parsed
 * with Convert.ToInt64 on every click, and they are the only state the handlers share. The grid
 * gets a new source only when a query returns rows.
 */
namespace Dialer
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;

    /// <summary>
    /// Pages through AISRecordsBackupTable for one call list, 23 rows at a time. The caller sets
    /// sCallList before Load; a null value is queried as an empty list name.
    /// </summary>
    public class BackupCallListRecordView : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn TrackingID;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn Disposition;
        private System.Windows.Forms.DataGridViewTextBoxColumn AgentExtension;
        public System.Windows.Forms.Button bPrevious;
        public System.Windows.Forms.Button bNext;
        /// <summary>
        /// Id at which the first page starts. Previous never moves below it.
        /// </summary>
        public string sFirstRecordIDCallAction;
        /// <summary>
        /// Id at which the page on screen starts. Paging steps it by 23, so it relies on the list's
        /// Ids being consecutive.
        /// </summary>
        public string sLastRecordIDCallAction;
        /// <summary>
        /// Gets the CallList value of the first row on the first page; the paging handlers don't
        /// change it.
        /// </summary>
        public string sCallListName;

        /// <summary>
        /// Every query filters on this value, with its single quotes doubled so it stays inside the
        /// SQL string literal.
        /// </summary>
        public string sCallList;
        /// <summary>
        /// Its columns bind by DataPropertyName to columns of the returned table, so each new
        /// DataSource refills the same column layout.
        /// </summary>
        public System.Windows.Forms.DataGridView dgCallActionRecords;
        private System.ComponentModel.Container components = null;

        public BackupCallListRecordView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupCallListRecordView));
            this.dgCallActionRecords = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TrackingID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Disposition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AgentExtension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bPrevious = new System.Windows.Forms.Button();
            this.bNext = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgCallActionRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // dgCallActionRecords
            // 
            this.dgCallActionRecords.AllowUserToAddRows = false;
            this.dgCallActionRecords.AllowUserToDeleteRows = false;
            this.dgCallActionRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCallActionRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.dgCallActionRecords.Location = new System.Drawing.Point(3, 7);
            this.dgCallActionRecords.Name = "dgCallActionRecords";
            this.dgCallActionRecords.ReadOnly = true;
            this.dgCallActionRecords.Size = new System.Drawing.Size(936, 538);
            this.dgCallActionRecords.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn6.HeaderText = "ID";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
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
            // bPrevious
            // 
            this.bPrevious.Location = new System.Drawing.Point(307, 568);
            this.bPrevious.Name = "bPrevious";
            this.bPrevious.Size = new System.Drawing.Size(131, 23);
            this.bPrevious.TabIndex = 3;
            this.bPrevious.Text = "&Previous";
            this.bPrevious.UseVisualStyleBackColor = true;
            this.bPrevious.Click += new System.EventHandler(this.bPrevious_Click);
            // 
            // bNext
            // 
            this.bNext.Location = new System.Drawing.Point(445, 568);
            this.bNext.Name = "bNext";
            this.bNext.Size = new System.Drawing.Size(131, 23);
            this.bNext.TabIndex = 4;
            this.bNext.Text = "&Next";
            this.bNext.UseVisualStyleBackColor = true;
            this.bNext.Click += new System.EventHandler(this.bNext_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(823, 568);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(116, 23);
            this.bClose.TabIndex = 5;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // BackupCallListRecordView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 603);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bPrevious);
            this.Controls.Add(this.bNext);
            this.Controls.Add(this.dgCallActionRecords);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupCallListRecordView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Backup Call List Record View";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BackupCallListRecordView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgCallActionRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void BackupCallListRecordView_Load(object sender, System.EventArgs e)
        {            
            // Until this runs, both anchors are null.
            CallActionRecords();            
        }

        /// <summary>
        /// Loads the first page and resets both anchors. Load and bUpdate_Click both reach the data
        /// this way, so the two paths always start from the same page.
        /// </summary>
        private void CallActionRecords()
        {
            DataSet dsAIS=new DataSet();
            CDataAccessLayer objDataAccess = new CDataAccessLayer();

            // The Id of the first returned row, the lowest, becomes the paging anchor.
            dsAIS = objDataAccess.DataAccess("Select TOP 23 * FROM AISRecordsBackupTable WHERE CallList='" + (sCallList ?? string.Empty).Replace("'", "''") + "' ORDER BY Id", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // When nothing is returned, the grid and both anchors keep their earlier values.
            if (dsAIS.Tables["dsRecords"].Rows.Count >= 1)
            {
                sLastRecordIDCallAction = dsAIS.Tables["dsRecords"].Rows[0]["Id"].ToString();
                sCallListName = dsAIS.Tables["dsRecords"].Rows[0]["CallList"].ToString();
                // Both anchors are equal on the first page, so Previous does nothing there.
                sFirstRecordIDCallAction = sLastRecordIDCallAction;                
                // Binding a new table replaces the rows of the page shown before.
                dgCallActionRecords.DataSource = dsAIS.Tables[0];                
            }
        }

        /// <summary>
        /// Steps the anchor back 23 Ids and shows that range. If the first load found no rows, both
        /// anchors are null, which Convert.ToInt64 reads as 0, so the method returns at once.
        /// </summary>
        private void bPrevious_Click(object sender, System.EventArgs e)
        {
            DataSet dsAIS=new DataSet();
            CDataAccessLayer objDataAccess = new CDataAccessLayer();                        

            // Example: first=100 and last=146 gives last=123. When last equals first, the method
            // returns without querying.
            if (Convert.ToInt64(sLastRecordIDCallAction) > Convert.ToInt64(sFirstRecordIDCallAction))
            {
                sLastRecordIDCallAction = Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)-23);
            }
            else
            {
                return;
            }

            // BETWEEN includes both ends, so last=123 asks for Ids 123 through 145.
            dsAIS = objDataAccess.DataAccess("Select * FROM AISRecordsBackupTable WHERE CallList='" + (sCallList ?? string.Empty).Replace("'", "''") + "'" + " AND Id BETWEEN " + Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)) + " AND " + Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)+22), (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // The anchor has already moved back at this point, whether or not any rows are found
            // in the range.
            if (dsAIS.Tables["dsRecords"].Rows.Count >= 1)
            {                
                dgCallActionRecords.DataSource = dsAIS.Tables[0];                
            }
        }

        /// <summary>
        /// Shows the next 23 Ids after the page on screen. A range with no rows stops forward
        /// paging. With a null anchor, read as 0, it asks for Ids 23 through 45.
        /// </summary>
        private void bNext_Click(object sender, System.EventArgs e)
        {            
            DataSet dsAIS=new DataSet();
            CDataAccessLayer objDataAccess = new CDataAccessLayer();

            // Example: last=100 asks for Ids 123 through 145.
            dsAIS = objDataAccess.DataAccess("Select * FROM AISRecordsBackupTable WHERE CallList='" + (sCallList ?? string.Empty).Replace("'", "''") + "'" + " AND Id BETWEEN " + Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)+23) + " AND " + Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)+45), (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            if (dsAIS.Tables["dsRecords"].Rows.Count >= 1)
            {
                // The anchor moves only after rows come back, so clicking Next past the end leaves
                // the current page unchanged.
                sLastRecordIDCallAction = Convert.ToString(Convert.ToInt64(sLastRecordIDCallAction)+23);
                // Rows come back ordered as the database returns them, because this query has no
                // ORDER BY.
                dgCallActionRecords.DataSource = dsAIS.Tables[0];                
            }
        }

        private void bClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the first page and resets both anchors to it.
        /// </summary>
        private void bUpdate_Click(object sender, System.EventArgs e)
        {            
            CDataAccessLayer objDataAccess = new CDataAccessLayer();                        
                                                                                        
            CallActionRecords();
        }
    }    
}

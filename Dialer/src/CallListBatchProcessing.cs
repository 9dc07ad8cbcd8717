/*
 * Imports each chosen CSV file as a new call list for the selected agent group and campaign.
 * Process checks the three choices, reads the AISRecords column names once, then passes each file
 * to ImportFile and lists its one-line result. ImportFile rejects a file before any insert if its
 * name, an existing list, reading or its header fails. It then inserts one AISRecords row per
 * non-blank line and adds the CallLists row last. A failed record insert removes that list's
 * records again and stops the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Call List Batch Processing: turns CSV files into call lists, one list a file, named after
    /// the file. The first line names the AISRecords columns (AISPhoneNumber is required), each
    /// further line is one record.
    /// </summary>
    public class CallListBatchProcessing : Form
    {
        public ListBox lstFiles;
        public ComboBox cmbGroupName;
        public ComboBox cmbCampaign;
        public ListBox lstResults;
        public Button bAddFiles;
        public Button bProcess;
        public Button bClose;

        public CallListBatchProcessing()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstFiles = new ListBox { Location = new Point(12, 28), Size = new Size(460, 95), Name = "lstFiles" };
            this.cmbGroupName = new ComboBox { Location = new Point(100, 132), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbGroupName" };
            this.cmbCampaign = new ComboBox { Location = new Point(322, 132), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbCampaign" };
            this.lstResults = new ListBox { Location = new Point(12, 165), Size = new Size(460, 95), Name = "lstResults" };
            this.bAddFiles = new Button { Location = new Point(12, 270), Text = "&Add Files", AutoSize = true };
            this.bProcess = new Button { Location = new Point(316, 270), Text = "&Process", AutoSize = true };
            this.bClose = new Button { Location = new Point(397, 270), Text = "&Close", AutoSize = true };
            this.bAddFiles.Click += new EventHandler(this.bAddFiles_Click);
            this.bProcess.Click += new EventHandler(this.bProcess_Click);
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.Controls.AddRange(new Control[] {
                new Label { Location = new Point(12, 9), AutoSize = true, Text = "CSV files, one call list each (named after the file):" },
                lstFiles,
                new Label { Location = new Point(12, 135), AutoSize = true, Text = "Agent Group:" }, cmbGroupName,
                new Label { Location = new Point(258, 135), AutoSize = true, Text = "Campaign:" }, cmbCampaign,
                lstResults, bAddFiles, bProcess, bClose });
            this.ClientSize = new Size(484, 305);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CallListBatchProcessing";
            this.Text = "Call List Batch Processing";
            this.Load += new EventHandler(this.CallListBatchProcessing_Load);
        }

        // Agent groups and campaigns, as GenerateSequentialCallList loads them
        private void CallListBatchProcessing_Load(object sender, EventArgs e)
        {
            // Only enabled agent groups are offered, but every campaign is; the chosen texts are
            // stored as they are on each record and on the call list.
            CDataAccessLayer dal = new CDataAccessLayer();
            foreach (DataRow dRow in dal.DataAccess("Select GroupName FROM AgentGroups WHERE Enabled=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows)
                cmbGroupName.Items.Add(dRow["GroupName"].ToString());
            foreach (DataRow dRow in dal.DataAccess("Select CampaignName FROM Campaigns", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows)
                cmbCampaign.Items.Add(dRow["CampaignName"].ToString());
        }

        private void bAddFiles_Click(object sender, EventArgs e)
        {
            // Several files can be picked at once; cancelling adds nothing, and paths already
            // listed are neither removed nor deduplicated.
            OpenFileDialog pOpenFileDialog = new OpenFileDialog { Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*", Multiselect = true };
            if (pOpenFileDialog.ShowDialog(this) == DialogResult.OK)
                lstFiles.Items.AddRange(pOpenFileDialog.FileNames);
        }

        private void bProcess_Click(object sender, EventArgs e)
        {
            if (string.Compare(cmbGroupName.Text, "") == 0)
            {
                MessageBox.Show(this, "Please select an 'Agent Group'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.Compare(cmbCampaign.Text, "") == 0)
            {
                MessageBox.Show(this, "Please select a 'Campaign'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            if (lstFiles.Items.Count == 0)
            {
                MessageBox.Show(this, "Please add the CSV files to process.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            lstResults.Items.Clear();
            List<string> sKnownColumns = new List<string>();
            // Column names are read once per run and lower-cased, so the header check in
            // ImportFile ignores case. Files are then handled in list order, each on its own, so a
            // rejected file does not stop the next.
            foreach (DataRow dRow in new CDataAccessLayer().DataAccess("SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = 'AISRecords'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows)
                sKnownColumns.Add(dRow[0].ToString().ToLowerInvariant());
            foreach (string sFile in lstFiles.Items)
                lstResults.Items.Add(Path.GetFileName(sFile) + ": " + ImportFile(sFile, sKnownColumns));
            MessageBox.Show(this, "Batch processing is complete.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        // Makes one call list of the file, whose first line may name only the AISRecords columns
        // given; says what was imported or why not.
        private string ImportFile(string sFile, List<string> sKnownColumns)
        {
            CDataAccessLayer dal = new CDataAccessLayer();
            string sCallListName = Path.GetFileNameWithoutExtension(sFile);
            // The name is the file name without its extension; a digit or any listed ASCII
            // punctuation rejects it. So 'Leads_May.csv' passes, while 'Leads2.csv' and
            // 'Leads-May.csv' do not; letters and spaces are allowed.
            foreach (char cName in sCallListName)
                if (char.IsDigit(cName) || "!\"#$%&'()*+,-./:;<=>?@[\\]^`{|}~".IndexOf(cName) != -1)
                    return "not imported, please do not use numbers or special characters in the call list name.";
            // A name already in CallLists stops the file before any record is written.
            if (dal.DataAccess("SELECT CallListName FROM CallLists WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@CallList", sCallListName) }).Tables["dsRecords"].Rows.Count >= 1)
                return "not imported, the call list name already exists.";
            string[] sLines;
            try
            {
                sLines = File.ReadAllLines(sFile);
            }
            catch (Exception)
            {
                return "not imported, the file cannot be read.";
            }
            if (sLines.Length == 0)
                return "not imported, the file is empty.";
            string[] sColumns = Values(sLines[0]);
            // Each header name must match an AISRecords column, ignoring case, and contain no
            // space. These names go into the INSERT text as they are, so only names found in the
            // table get there.
            foreach (string sColumn in sColumns)
                if (!sKnownColumns.Contains(sColumn.ToLowerInvariant()) || sColumn.IndexOf(' ') != -1)
                    return "not imported, '" + sColumn + "' is not a call record column.";
            // AISPhoneNumber may be written in any case, e.g. 'aisphonenumber'; every other column
            // is optional.
            if (Array.FindIndex(sColumns, c => string.Compare(c, "AISPhoneNumber", true) == 0) == -1)
                return "not imported, the first line has no AISPhoneNumber column.";
            DateTime dtImport = DateTime.Now;
            int iRecords = 0;
            // Starts after the header; i is zero-based, so the message for a failed insert reports
            // i + 1, the file's own line number (i = 3 is the fourth line).
            for (int i = 1; i < sLines.Length; i++)
            {
                if (sLines[i].Trim().Length == 0)
                    continue;
                string[] sValues = Values(sLines[i]);
                List<SqlParameter> sqlParameters = new List<SqlParameter> {
                    new SqlParameter("@CallList", sCallListName), new SqlParameter("@GroupName", cmbGroupName.Text),
                    new SqlParameter("@Campaign", cmbCampaign.Text), new SqlParameter("@ImportDateTime", dtImport) };
                // Values are matched to header columns by position: missing trailing values become
                // empty strings and extra values are dropped. With header AISPhoneNumber,FirstName
                // and line '5551234', the parameters are @c0='5551234' and @c1=''.
                for (int j = 0; j < sColumns.Length; j++)
                    sqlParameters.Add(new SqlParameter("@c" + j, j < sValues.Length ? sValues[j] : ""));
                // The four fixed parameters come first, so GetRange(4, n) picks @c0 to @c(n-1) in
                // header order. For that header the text is INSERT INTO AISRecords
                // (AISPhoneNumber, FirstName, RecordProcessed, ...) VALUES (@c0, @c1, 0, ...), and
                // every record starts unprocessed.
                dal.DataAccess("INSERT INTO AISRecords (" + string.Join(", ", sColumns) + ", RecordProcessed, CallList, GroupName, Campaign, ImportDateTime) VALUES (" +
                    string.Join(", ", sqlParameters.GetRange(4, sColumns.Length).ConvertAll(p => p.ParameterName)) + ", 0, @CallList, @GroupName, @Campaign, @ImportDateTime)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, sqlParameters.ToArray());
                // When bRecordUdatedOK is false after an insert, no CallLists row is written for
                // the file.
                if (!dal.bRecordUdatedOK)
                {
                    // The records added so far are taken out again, so the file can be imported anew.
                    dal.DataAccess("DELETE FROM AISRecords WHERE CallList=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@CallList", sCallListName) });
                    return "not imported, line " + (i + 1) + " could not be stored.";
                }
                iRecords++;
            }
            // The CallLists row comes only after all records are stored: Records is the count of
            // stored lines, Selected and RecordsProcessed are 0, and Status is 'Deactivated'. A
            // header-only file still gets a list with 0 records.
            dal.DataAccess("INSERT INTO CallLists (CallListName, Selected, Date, Records, GroupName, RecordsProcessed, Status, Campaign) VALUES (@CallList, 0, @Date, @Records, @GroupName, 0, 'Deactivated', @Campaign)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                new SqlParameter[] { new SqlParameter("@CallList", sCallListName), new SqlParameter("@Date", dtImport), new SqlParameter("@Records", iRecords),
                    new SqlParameter("@GroupName", cmbGroupName.Text), new SqlParameter("@Campaign", cmbCampaign.Text) });
            return iRecords + " records imported into call list [" + sCallListName + "].";
        }

        /// <summary>
        /// Splits on every comma, then trims spaces and surrounding double quotes from each piece.
        /// A quoted value holding a comma is still split, so '"Smith, John",5551234' gives 'Smith',
        /// 'John' and '5551234'.
        /// </summary>
        private static string[] Values(string sLine)
        {
            string[] sValues = sLine.Split(',');
            for (int i = 0; i < sValues.Length; i++)
                sValues[i] = sValues[i].Trim().Trim('"');
            return sValues;
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
namespace Dialer
{
    public partial class ChildBackupCallLists : System.Windows.Forms.Form
    {
        public ChildBackupCallLists()
        {
            InitializeComponent();
            dSetCallListRec = new DataSet();
            pDataAccessLayerCallListRec = new CDataAccessLayer();
        }

        private void bViewList_Click(object sender, EventArgs e)
        {
            BackupCallListRecordView BackupCallListView = null;
            CDataAccessLayer clDataAccessLayer = new CDataAccessLayer();

            if (this.dgvCallLists.SelectedRows.Count >= 1)
            {
                BackupCallListView = new BackupCallListRecordView();
                BackupCallListView.sCallList = dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString();
                BackupCallListView.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, "Select the gray area on the left of the record, you want to view.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        private void ChildBackupCallLists_Load(object sender, EventArgs e)
        {
            BackedUpCallListRecords();
        }

        private void BackedUpCallListRecords()
        {
            try
            {
                int FirstDisplayedScrollingRowIndex = 0;
                int iSelectedRow = 0;

                FirstDisplayedScrollingRowIndex = dgvCallLists.FirstDisplayedScrollingRowIndex;

                if (dgvCallLists.SelectedRows.Count >= 1)
                {
                    iSelectedRow = dgvCallLists.SelectedRows[0].Index;
                }

                dSetCallListRec = pDataAccessLayerCallListRec.DataAccess("Select * FROM CallListsBackupTable", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                if (dSetCallListRec.Tables["dsRecords"].Rows.Count >= 1)
                {
                    dgvCallLists.DataSource = dSetCallListRec.Tables[0];

                    dgvCallLists.Rows[0].Selected = true;

                    dgvCallLists.Rows[iSelectedRow].Selected = true;
                }
                else
                {
                    dgvCallLists.Rows.RemoveAt(0);
                }

                if (FirstDisplayedScrollingRowIndex != -1)
                {
                    dgvCallLists.FirstDisplayedScrollingRowIndex = FirstDisplayedScrollingRowIndex;
                }
            }
            catch (Exception)
            {
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bBackupCallList_Click(object sender, EventArgs e)
        {
            CDataAccessLayer clDataAccessLayer = new CDataAccessLayer();
            string sCallListName = null;
            CDataAccessLayer pDataAccessLayer = null;
            bBackupCallList.Enabled = false;
            if (this.dgvCallLists.SelectedRows.Count >= 1)
            {
                sCallListName = dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString();
                if (MessageBox.Show(this, "Are you sure you want to retore this call list (" + sCallListName + ")?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    pDataAccessLayer = new CDataAccessLayer();
                    pDataAccessLayer.DataAccess("INSERT INTO CallLists (CallListName, Selected, Date, Records, GroupName, RecordsProcessed, Status, Campaign) SELECT CallListsBackupTable.CallListName, CallListsBackupTable.Selected, CallListsBackupTable.Date, CallListsBackupTable.Records, CallListsBackupTable.GroupName, CallListsBackupTable.RecordsProcessed, CallListsBackupTable.Status, CallListsBackupTable.Campaign FROM CallListsBackupTable WHERE CallListsBackupTable.CallListName='" + sCallListName.Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                    pDataAccessLayer.DataAccess("INSERT INTO AISRecords (AISPhoneNumber, AccountID, FirstName, AccountPhoneNumber, SocialSecurityNumber, DateOfBirth, RecordProcessed, ProcessedDateTime, Result, ASRText, CallSystemStatus, Disposition, CallList, Address1, Address2, City, State, Zip, Country, Comments, AgentExtension, LastName, CustomField1, CustomField2, CustomField3, CustomField4, CustomField5, CustomField6, GroupName, Campaign, ImportDateTime, PriorityValue, SurveyOption, Recording, WaitDays, EmailAddress) SELECT AISRecordsBackupTable.AISPhoneNumber, AISRecordsBackupTable.AccountID, AISRecordsBackupTable.FirstName, AISRecordsBackupTable.AccountPhoneNumber, AISRecordsBackupTable.SocialSecurityNumber, AISRecordsBackupTable.DateOfBirth, AISRecordsBackupTable.RecordProcessed, AISRecordsBackupTable.ProcessedDateTime, AISRecordsBackupTable.Result, AISRecordsBackupTable.ASRText, AISRecordsBackupTable.CallSystemStatus, AISRecordsBackupTable.Disposition, AISRecordsBackupTable.CallList, AISRecordsBackupTable.Address1, AISRecordsBackupTable.Address2, AISRecordsBackupTable.City, AISRecordsBackupTable.State, AISRecordsBackupTable.Zip, AISRecordsBackupTable.Country, AISRecordsBackupTable.Comments, AISRecordsBackupTable.AgentExtension, AISRecordsBackupTable.LastName, AISRecordsBackupTable.CustomField1, AISRecordsBackupTable.CustomField2, AISRecordsBackupTable.CustomField3, AISRecordsBackupTable.CustomField4, AISRecordsBackupTable.CustomField5, AISRecordsBackupTable.CustomField6, AISRecordsBackupTable.GroupName, AISRecordsBackupTable.Campaign, AISRecordsBackupTable.ImportDateTime, AISRecordsBackupTable.PriorityValue, AISRecordsBackupTable.SurveyOption, AISRecordsBackupTable.Recording, AISRecordsBackupTable.WaitDays, AISRecordsBackupTable.EmailAddress FROM AISRecordsBackupTable WHERE AISRecordsBackupTable.CallList='" + sCallListName.Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    pDataAccessLayer.DataAccess("DELETE FROM AISRecordsBackupTable WHERE CallList='" + dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString().Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    pDataAccessLayer.DataAccess("DELETE FROM CallListsBackupTable WHERE CallListName='" + dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString().Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    BackedUpCallListRecords();

                    MessageBox.Show(this, "Call list: " + sCallListName + " restored.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(this, "Select the gray area on the left of the record, that you want to delete.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            bBackupCallList.Enabled = true;
        }

        private void bClear_Click(object sender, EventArgs e)
        {
            CDataAccessLayer clDataAccessLayer = new CDataAccessLayer();
            string sCallListName = null;
            CDataAccessLayer pDataAccessLayer = null;

            if (this.dgvCallLists.SelectedRows.Count >= 1)
            {
                sCallListName = dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString();
                if (MessageBox.Show(this, "Are you sure you want to delete call list (" + sCallListName + ")?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    pDataAccessLayer = new CDataAccessLayer();
                    pDataAccessLayer.DataAccess("DELETE FROM AISRecordsBackupTable WHERE CallList='" + dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString().Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    pDataAccessLayer.DataAccess("DELETE FROM CallListsBackupTable WHERE CallListName='" + dgvCallLists.Rows[dgvCallLists.SelectedRows[0].Index].Cells[1].FormattedValue.ToString().Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    BackedUpCallListRecords();

                    MessageBox.Show(this, "Call list: " + sCallListName + " deleted.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show(this, "Select the gray area on the left of the record, you want to delete.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
    }
}

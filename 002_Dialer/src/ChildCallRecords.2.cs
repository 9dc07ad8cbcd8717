using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Media;
using System.Net.NetworkInformation;
using System.Management;
using System.Timers;
using System.Globalization;

namespace Dialer
{
	public partial class ChildCallRecords : Form
    {
        private void CallRecords(int iAmountOfRecords)
        {
            DataSet dsCallRecordsAmount = null;
            Exception myException = null;
            CDataAccessLayer myCDAL = null;

            try
            {
                dsCallRecordsAmount = new DataSet();
                myCDAL = new CDataAccessLayer();

                // The record count is concatenated into the SQL as text, which is safe here only
                // because it is an int. DataAccess is always called with the codes 701 and 704,
                // and the delete passes 702 in place of 701.
                dsCallRecordsAmount = myCDAL.DataAccess("Select TOP "+iAmountOfRecords.ToString()+" * FROM CallRecords ORDER BY CallStartTime DESC;", 701, 704);

                // When there are no rows, the grid keeps whatever it showed before and the stored
                // record IDs are left unchanged.
                if (dsCallRecordsAmount.Tables["dsRecords"].Rows.Count >= 1)
                {
                    // Because the query sorts by CallStartTime descending, row 0 is the newest
                    // call. Both the last and first IDs are set to it.
                    sLastRecordIDCallAction = dsCallRecordsAmount.Tables["dsRecords"].Rows[0]["Id"].ToString();
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    dgCallRecords.DataSource = dsCallRecordsAmount.Tables[0];
                }
            }

            catch (Exception e)
            {
                myException = e;
                MessageBox.Show(this, "Error: " + myException.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void ChildCallRecords_Shown(object sender, EventArgs e)
        {
            // Only the exact culture name "en-US" gets month-first pickers. Every other culture,
            // including en-GB and the invariant culture, gets day-first.
            if (String.Compare(CultureInfo.CurrentCulture.Name, "en-US") == 0)
            {
                dateTimePicker1.CustomFormat = "MM/dd/yyyy HH:mm:ss";
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                // The start picker defaults to 24 hours ago and the end picker keeps its existing
                // value.
                dateTimePicker1.Value = System.DateTime.Now.AddDays(-1);

                dateTimePicker2.CustomFormat = "MM/dd/yyyy HH:mm:ss";
                dateTimePicker2.Format = DateTimePickerFormat.Custom;
            }
            else
            {
                dateTimePicker1.CustomFormat = "dd/MM/yyyy HH:mm:ss";
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.Value = System.DateTime.Now.AddDays(-1);

                dateTimePicker2.CustomFormat = "dd/MM/yyyy HH:mm:ss";
                dateTimePicker2.Format = DateTimePickerFormat.Custom;
            }
            // On first show the window loads the 100 newest records.
            CallRecords(100);
        }

        private void bLoadCallRecords_Click(object sender, EventArgs e)
        {
            // Only an empty box is rejected here. Text that isn't a number makes Convert.ToInt32
            // throw, and nothing in this handler catches it.
            if (String.Compare(txtNumberOfRecords.Text, "") == 0)
            {
                MessageBox.Show(this, "Please enter a value between 1 and 99999.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The button is disabled while loading. The "Loaded" message is shown even when
                // CallRecords caught an error or found no rows.
                bLoadCallRecords.Enabled = false;
                CallRecords(Convert.ToInt32(txtNumberOfRecords.Text));
                MessageBox.Show(this, "Loaded", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                bLoadCallRecords.Enabled = true;
            }
           
        }

        private void CallRecordsWithCustomField1(string sPhoneNumber)
        {
            DataSet dsCallRecordsFromAISRecords = null;
            DataSet dsCallRecordsAmount = null;
            int idx;
            CDataAccessLayer myCDAL = null;
            DataSet dsRecords = null;
            DataSet dsCRTemp = null;

            dsCallRecordsAmount = null;
            myCDAL = null;
            Exception myException = null;

            try
            {
                dsCallRecordsFromAISRecords = new DataSet();
                dsRecords = new DataSet();
                dsCallRecordsAmount = new DataSet();
                myCDAL = new CDataAccessLayer();

                // Single quotes are doubled so that a phone number containing ' still forms a
                // valid string literal. A null phone number is searched as an empty string.
                dsCallRecordsFromAISRecords = myCDAL.DataAccess("SELECT Id FROM AISRecords WHERE CustomField1='" + (sPhoneNumber ?? "").Replace("'", "''") + "'", 701, 704);

                if (dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows.Count >= 1)
                {
                    for (idx = 0; idx <(dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows.Count); idx++)
                    {
                        // This runs one query per matching AISRecords Id, matched against
                        // CallRecordID. Merge joins the results into a single table, so row 0 is
                        // newest only within the first Id's result.
                        dsCRTemp = myCDAL.DataAccess("SELECT * FROM CallRecords WHERE CallRecordID=" + dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows[idx]["Id"].ToString() + " ORDER BY CallStartTime DESC;", 701, 704);
                        dsRecords.Merge(dsCRTemp);
                    }
                }
                else
                {
                    MessageBox.Show(this, "No records found.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }


                // If the Ids match but no call rows come back, no message is shown and the grid
                // keeps its earlier contents.
                if (dsRecords.Tables["dsRecords"].Rows.Count >= 1)
                {
                    sLastRecordIDCallAction = dsRecords.Tables["dsRecords"].Rows[0]["Id"].ToString();
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    dgCallRecords.DataSource = dsRecords.Tables[0];
                }
            }

            catch (Exception e)
            {
                myException = e;
                MessageBox.Show(this, "Error: " + myException.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void bDeleteAllCallReocrds_Click(object sender, EventArgs e)
        {
            CDataAccessLayer myCDAL = null;

            if (MessageBox.Show(this, "Are you sure you want to delete all Call Records in the database?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                myCDAL = new CDataAccessLayer();
                // This deletes every CallRecords row with no WHERE clause. Only the Yes answer to
                // the prompt above leads here, and the grid is then cleared to match.
                myCDAL.DataAccess("DELETE FROM CallRecords", 702, 704);
                dgCallRecords.DataSource = null;
            }
        }
	}
}

/*
 * Lets an operator pick one or more dispositions for a call list and reset that list's matching
 * processed records so they are dialled again. The caller sets sCallList before the form loads.
 * The Load handler copies it into sVal and fills the list box with "NOT SET" plus each Description
 * from Dispositions. The reprocess click builds an OR filter from the selected entries and counts
 * the matching processed records. After confirmation it runs three updates: it clears
 * RecordProcessed, recounts the list's processed records, and marks the list as reprocessed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Dialer
{
    public partial class MultiSelectDispositions : Form 
    {
        /// <summary>
        /// sCallList must be assigned before the form is shown, because the Load handler reads it;
        /// sVal is the copy that every query uses.
        /// </summary>
        public string sCallList;
        public string sVal;

        public MultiSelectDispositions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string sValue)
        {
            if(sValue==null)
            {
                return null;
            }
            return sValue.Replace("'","''");
        }

        private void LoadDispositions()
        {
            DataSet dsCallScript=new DataSet();
            CDataAccessLayer cWs=null;

            dsCallScript=new DataSet();
            cWs=new CDataAccessLayer();
            cbDisposition.Items.Clear();
            // "NOT SET" is a placeholder entry; the reprocess handler turns it into a Disposition
            // IS NULL test instead of a literal comparison.
            cbDisposition.Items.Add("NOT SET");
            dsCallScript=cWs.DataAccess("Select Description FROM Dispositions", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // When the query returns no rows, the list holds only the "NOT SET" entry.
            if(dsCallScript.Tables["dsRecords"].Rows.Count>=1)
            {
                for(int i=0; i<dsCallScript.Tables["dsRecords"].Rows.Count; i++)
                {
                    cbDisposition.Items.Add(dsCallScript.Tables["dsRecords"].Rows[i]["Description"].ToString());
                }
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MultiSelectDispositions_Load(object sender, EventArgs e)
        {
            lblCallList.Text = "Call List: " + sCallList;

            sVal = sCallList;

            LoadDispositions();      
        }

        private void bResetCallBackLatterCalls_Click(object sender, EventArgs e)
        {
            string sDispositions;
            DataSet dsRecords;
            CDataAccessLayer cWs;
            bool bFirstWhere;
            int iRecordsFound;

            dsRecords=null;
            sDispositions=null;
            cWs=new CDataAccessLayer();
            dsRecords=new DataSet();
            iRecordsFound=0;
            sDispositions="";
            bFirstWhere=false;

			// This guard keeps sDispositions from being empty, which would leave "AND ()" in the
			// WHERE clauses below.
			if(cbDisposition.SelectedIndices.Count<=0)
			{
                MessageBox.Show(this,"Please select a disposition first.","PrileDor Dashboard",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				return;
			}

            // The first selected item starts the filter and later ones are appended with OR, e.g.
            // selecting "NOT SET" then "Busy" gives "Disposition IS NULL OR Disposition='Busy'".
            for(int i=0; i<cbDisposition.Items.Count; i++)
            {
                if(cbDisposition.GetSelected(i))
                {
                    if(bFirstWhere==false)
                    {
                        if(string.Compare(cbDisposition.GetItemText(cbDisposition.Items[i]),"NOT SET")==0)
                        {
                            sDispositions="Disposition IS NULL";
                        }
                        else
                        {
                            sDispositions="Disposition='"+EscapeSql(cbDisposition.GetItemText(cbDisposition.Items[i]))+"'";
                        }

                        bFirstWhere=true;
                    }
                    else if(bFirstWhere)
                    {
                        if(string.Compare(cbDisposition.GetItemText(cbDisposition.Items[i]),"NOT SET")==0)
                        {
                            sDispositions=sDispositions+" OR Disposition IS NULL";
                        }
                        else
                        {
                            sDispositions=sDispositions+" OR Disposition='"+EscapeSql(cbDisposition.GetItemText(cbDisposition.Items[i]))+"'";
                        }
                    }

                }
            }
            // The filter is wrapped in parentheses so its ORs stay grouped and cannot bypass the
            // CallList and RecordProcessed conditions.
            dsRecords=cWs.DataAccess("SELECT Id FROM AISRecords WHERE CallList='"+EscapeSql(sVal)+"' AND ("+sDispositions+") AND RecordProcessed=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            // The updates run only when matching rows exist and the user answers Yes; both other
            // paths return first.
            if(dsRecords.Tables["dsRecords"].Rows.Count>=1)
            {
                iRecordsFound=dsRecords.Tables["dsRecords"].Rows.Count;
                if(MessageBox.Show(this,dsRecords.Tables["dsRecords"].Rows.Count+
                    " call record/s were found, that have the disposition ["+sDispositions+"]. Would you like to reset/call these call records/telephone numbers again?","PrileDor - Call Center Manager", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1)==DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                MessageBox.Show(this,"There are no call records/telephone numbers to reset, there were no processed call records with this disposition.","PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
                return;
            }

            // Uses the same WHERE clause as the count query, so it resets the records that the
            // confirmation described.
            cWs.DataAccess("UPDATE AISRecords SET RecordProcessed=0, CallSystemStatus='Call Status Reset' WHERE CallList='"+EscapeSql(sVal)+"' AND ("+sDispositions+") AND RecordProcessed=1", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL); // Write to table AISRecords In Database
            // This runs after the reset so the stored RecordsProcessed value no longer counts the
            // records just cleared.
            cWs.DataAccess("UPDATE CallLists SET RecordsProcessed=(SELECT COUNT(*) FROM AISRecords WHERE CallList='"+EscapeSql(sVal)+"' AND RecordProcessed=1) WHERE CallListName='"+EscapeSql(sVal)+"'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
            cWs.DataAccess("UPDATE CallLists SET CallListReprocessed='1' WHERE CallListName='"+EscapeSql(sVal)+"'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
        }
    }
}

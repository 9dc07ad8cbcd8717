/*
 * Loads call records into the dgCallRecords grid and runs the named reports into the same grid.
 * CallRecords and CallRecordsWithCustomField1 each bind a result table and set
 * sLastRecordIDCallAction and sFirstRecordIDCallAction to the Id of its first row. The Shown
 * handler sets the date range pickers and loads the 100 newest records. bRun_Click looks up the
 * chosen report's query in Reports, fills in any call list or campaign filter, and runs the query
 * on a worker thread with @From, @To and @Filter taken from the pickers and the filter. Meanwhile
 * the UI thread keeps pumping messages, so the progress bar timer can tick. Each change of the
 * grid's source goes through dgCallRecords_DataSourceChanged, which shows only the designer
 * columns that the new table can fill.
 */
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
        /// <summary>
        /// Fetches the iAmountOfRecords newest rows by CallStartTime. Row 0 is the newest, so its
        /// Id becomes both the last and the first record ID. Any exception is shown in a message
        /// box and is not passed to the caller.
        /// </summary>
        private void CallRecords(int iAmountOfRecords)
        {
            DataSet dsCallRecordsAmount = null;
            CDataAccessLayer myCDAL = null;

            try
            {
                dsCallRecordsAmount = new DataSet();
                myCDAL = new CDataAccessLayer();

                // The record count is concatenated into the SQL as text, which is safe here only
                // because it is an int. DataAccess is always called with iBrivoLiaDB and iSQL,
                // and the delete passes iBrivoLiaDBUpdate in place of iBrivoLiaDB.
                dsCallRecordsAmount = myCDAL.DataAccess("Select TOP "+iAmountOfRecords.ToString()+" * FROM CallRecords ORDER BY CallStartTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                // An empty result leaves the grid and both ID fields as they were, so the previous
                // records stay on screen.
                if (dsCallRecordsAmount.Tables["dsRecords"].Rows.Count >= 1)
                {
                    sLastRecordIDCallAction = dsCallRecordsAmount.Tables["dsRecords"].Rows[0]["Id"].ToString();
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    dgCallRecords.DataSource = dsCallRecordsAmount.Tables[0];
                }
            }

            catch (Exception e)
            {
                MessageBox.Show(this, "Error: " + e.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// A culture name of exactly "en-US" gets month-first dates, and any other culture, such as
        /// "en-GB", gets day-first dates. Both pickers show 24-hour time with seconds. Only the
        /// start picker is moved, to 24 hours before now. The end picker keeps its own value.
        /// </summary>
        private void ChildCallRecords_Shown(object sender, EventArgs e)
        {
            if (String.Compare(CultureInfo.CurrentCulture.Name, "en-US") == 0)
            {
                dateTimePicker1.CustomFormat = "MM/dd/yyyy HH:mm:ss";
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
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
            CallRecords(100);
        }

        private void bLoadCallRecords_Click(object sender, EventArgs e)
        {
            // An empty box, text that isn't a number and a number outside 1 to 99999 are rejected.
            int iNumberOfRecords;
            // TryParse also rejects text beyond the int range. For example, "250" loads 250 rows,
            // while "0" or "100000" shows the hint.
            if (!int.TryParse(txtNumberOfRecords.Text, out iNumberOfRecords) || iNumberOfRecords < 1 || iNumberOfRecords > 99999)
            {
                MessageBox.Show(this, "Please enter a value between 1 and 99999.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The button is disabled during the load. "Loaded" appears even when CallRecords
                // has caught an error, because CallRecords reports that error itself and returns
                // normally.
                bLoadCallRecords.Enabled = false;
                CallRecords(iNumberOfRecords);
                MessageBox.Show(this, "Loaded", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                bLoadCallRecords.Enabled = true;
            }
           
        }

        /// <summary>
        /// Searches in two steps. It finds every AISRecords Id whose CustomField1 equals the
        /// number, then queries CallRecords for each Id as a CallRecordID and merges the rows into
        /// one DataSet. A null number is searched as an empty string, and quotes are doubled so the
        /// number stays inside the SQL literal.
        /// </summary>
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

            try
            {
                dsCallRecordsFromAISRecords = new DataSet();
                dsRecords = new DataSet();
                dsCallRecordsAmount = new DataSet();
                myCDAL = new CDataAccessLayer();

                dsCallRecordsFromAISRecords = myCDAL.DataAccess("SELECT Id FROM AISRecords WHERE CustomField1='" + (sPhoneNumber ?? "").Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

                if (dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows.Count >= 1)
                {
                    for (idx = 0; idx <(dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows.Count); idx++)
                    {
                        // Each query sorts only its own rows. The merged table therefore lists Ids
                        // in the order AISRecords returned them, each with its calls newest first.
                        // For example, Ids 7 then 3 give 7's calls followed by 3's calls, so row 0
                        // is the newest call of the first Id, not of all Ids.
                        dsCRTemp = myCDAL.DataAccess("SELECT * FROM CallRecords WHERE CallRecordID=" + dsCallRecordsFromAISRecords.Tables["dsRecords"].Rows[idx]["Id"].ToString() + " ORDER BY CallStartTime DESC;", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                        dsRecords.Merge(dsCRTemp);
                    }
                }
                else
                {
                    // Returns before the grid is touched, so the earlier contents stay shown.
                    MessageBox.Show(this, "No records found.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return;
                }


                // When AISRecords matched but no call records were merged, the grid keeps its old
                // contents and no message appears.
                if (dsRecords.Tables["dsRecords"].Rows.Count >= 1)
                {
                    sLastRecordIDCallAction = dsRecords.Tables["dsRecords"].Rows[0]["Id"].ToString();
                    sFirstRecordIDCallAction = sLastRecordIDCallAction;
                    dgCallRecords.DataSource = dsRecords.Tables[0];
                }
            }

            catch (Exception e)
            {
                MessageBox.Show(this, "Error: " + e.ToString(), "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Deletes every row of CallRecords only after a Yes answer. It goes through the
        /// iBrivoLiaDBUpdate database id. Setting the grid source to null makes DataSourceChanged
        /// show all designer columns again.
        /// </summary>
        private void bDeleteAllCallReocrds_Click(object sender, EventArgs e)
        {
            CDataAccessLayer myCDAL = null;

            if (MessageBox.Show(this, "Are you sure you want to delete all Call Records in the database?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                myCDAL = new CDataAccessLayer();
                myCDAL.DataAccess("DELETE FROM CallRecords", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                dgCallRecords.DataSource = null;
            }
        }
	
        // The records processed in the report's period, and the counts the reports share.
        private const string sProcessed = " FROM AISRecords WHERE ProcessedDateTime BETWEEN @From AND @To AND RecordProcessed=1";
        /// <summary>
        /// The columns of the per-record reports. Followed by sProcessed, they form "SELECT ...
        /// FROM AISRecords WHERE ...", to which each report appends its extra conditions.
        /// </summary>
        private const string sRecordColumns = "SELECT Id, AISPhoneNumber, CallList, Campaign, ProcessedDateTime, CallSystemStatus, ASRText, Disposition, AgentExtension";
        /// <summary>
        /// These SUM(CASE ...) counts tally matching rows in the same pass as COUNT(Id), so one row
        /// can hold several counts.
        /// </summary>
        private const string sTransferred = "SUM(CASE WHEN ASRText='Transfer To Agent' THEN 1 ELSE 0 END)";
        private const string sDispositioned = "SUM(CASE WHEN Disposition IS NOT NULL AND Disposition<>'' THEN 1 ELSE 0 END)";
        /// <summary>
        /// LIKE 'Sale%' counts any disposition that begins with "Sale", for example "Sale" and
        /// "Sale - Upgrade".
        /// </summary>
        private const string sSales = "SUM(CASE WHEN Disposition LIKE 'Sale%' THEN 1 ELSE 0 END)";
        /// <summary>
        /// Appended after sProcessed. It keeps only calls that were transferred and have an agent
        /// extension set.
        /// </summary>
        private const string sReceived = " AND ASRText='Transfer To Agent' AND AgentExtension IS NOT NULL AND AgentExtension<>''";
        /// <summary>
        /// Pairs each Login inside the period with the earliest later Logout of the same extension,
        /// and drops logins with no later logout. Only the login has to fall in the period. For
        /// example, Login 09:00 and Logout 12:30 give 210 minutes, and DATEDIFF / 60.0 turns that
        /// into 3.5 hours. Two logins before one logout both pair with that logout.
        /// </summary>
        private const string sLoginPeriods = " FROM (SELECT l.Extension, l.ActivityDateTime AS LoginTime, (SELECT MIN(o.ActivityDateTime) FROM AgentsActivityLog o WHERE o.Extension=l.Extension AND o.Activity='Logout' AND o.ActivityDateTime > l.ActivityDateTime) AS LogoutTime FROM AgentsActivityLog l WHERE l.Activity='Login' AND l.ActivityDateTime BETWEEN @From AND @To) AS w WHERE LogoutTime IS NOT NULL";
        /// <summary>
        /// The shared base of the activity reports, which append further AND conditions and their
        /// own ORDER BY.
        /// </summary>
        private const string sActivity = "SELECT Extension, ActivityDateTime, Activity, RecordID FROM AgentsActivityLog WHERE ActivityDateTime BETWEEN @From AND @To";

        /// <summary>
        /// Builds a count of rows with the given status. For example, Status("EV_GOT_MACHINE")
        /// yields SUM(CASE WHEN CallSystemStatus='EV_GOT_MACHINE' THEN 1 ELSE 0 END). The status is
        /// pasted in as written, and every call here passes a constant.
        /// </summary>
        private static string Status(string sStatus)
        {
            return "SUM(CASE WHEN CallSystemStatus='" + sStatus + "' THEN 1 ELSE 0 END)";
        }

        /// <summary>
        /// Returns six aggregate columns with no SELECT or FROM. The caller adds those around them,
        /// as the Total Calls Summary reports do.
        /// </summary>
        private static string Totals()
        {
            return "COUNT(Id) AS TotalCalls, " + sTransferred + " AS CallsTransferred, " + Status("EV_CALL_NOT_ANSWERED") + " AS CallsNotAnswered, " + Status("EV_GOT_MACHINE") + " AS AnsweringMachines, " +
                Status("EV_CALL_DISCONNECTED") + " AS CallsDisconnected, " + Status("EV_ABANDONED_CALL") + " AS CallsAbandoned";
        }

        // Each report's query; {F} is where a report "By [Call List]" or "By [Campaign]" filters.
        private static readonly System.Collections.Generic.Dictionary<string, string> Reports = new System.Collections.Generic.Dictionary<string, string>
        {
            { "Abandonment Rate Report", "SELECT COUNT(Id) AS CallsProcessed, " + Status("EV_ABANDONED_CALL") + " AS CallsAbandoned, ROUND(100.0 * " + Status("EV_ABANDONED_CALL") + " / COUNT(Id), 2) AS AbandonmentRatePercent" + sProcessed + " HAVING COUNT(Id) > 0" },
            { "Average Calls To Agent Ratio", "SELECT COUNT(Id) AS CallsProcessed, " + sTransferred + " AS CallsToAgents, ROUND(1.0 * COUNT(Id) / NULLIF(" + sTransferred + ", 0), 2) AS CallsPerAgentCall" + sProcessed + " HAVING COUNT(Id) > 0" },
            { "Agent Groups Summary", "SELECT g.GroupName, g.Enabled, g.CallerID, (SELECT COUNT(c.Id) FROM ChannelGroupMapping c WHERE c.GroupName=g.GroupName) AS Channels, (SELECT COUNT(e.Id) FROM PhoneSystemExtList e WHERE e.GroupName=g.GroupName) AS Extensions, " +
                "(SELECT COUNT(a.Id) FROM AISRecords a WHERE a.GroupName=g.GroupName AND a.ProcessedDateTime BETWEEN @From AND @To AND a.RecordProcessed=1) AS CallsProcessed FROM AgentGroups g ORDER BY g.GroupName" },
            { "Agent/CCM Activity Detailed", sActivity + " ORDER BY ActivityDateTime" },
            { "Agent/CCM Login-Logout Activity", sActivity + " AND Activity IN ('Login', 'Logout') ORDER BY ActivityDateTime" },
            { "Agents Hours Worked", "SELECT Extension, ROUND(SUM(DATEDIFF(mi, LoginTime, LogoutTime)) / 60.0, 2) AS HoursWorked" + sLoginPeriods + " GROUP BY Extension ORDER BY Extension" },
            { "Agents Hours Worked Detailed", "SELECT Extension, LoginTime, LogoutTime, ROUND(DATEDIFF(mi, LoginTime, LogoutTime) / 60.0, 2) AS HoursWorked" + sLoginPeriods + " ORDER BY Extension, LoginTime" },
            { "Agent/Ready To Receive-Stop Receiving Calls", sActivity + " AND (Activity LIKE '%Ready To Receive%' OR Activity LIKE '%Stop Receiving%') ORDER BY ActivityDateTime" },
            { "Calls Answered", sRecordColumns + sProcessed + " AND CallSystemStatus NOT IN ('EV_CALL_NOT_ANSWERED', 'EV_NOT_FOUND', 'EV_CALL_BAD') ORDER BY ProcessedDateTime" },
            { "Calls Disconnected", sRecordColumns + sProcessed + " AND CallSystemStatus='EV_CALL_DISCONNECTED' ORDER BY ProcessedDateTime" },
            { "Calls Not Answered", sRecordColumns + sProcessed + " AND CallSystemStatus='EV_CALL_NOT_ANSWERED' ORDER BY ProcessedDateTime" },
            { "Calls Received By Agents", sRecordColumns + sProcessed + sReceived + "{F} ORDER BY ProcessedDateTime" },
            { "Calls Received By Agents Summary", "SELECT AgentExtension, COUNT(Id) AS CallsReceived" + sProcessed + sReceived + "{F} GROUP BY AgentExtension ORDER BY AgentExtension" },
            { "Calls Received By Agents Disposition Summary", "SELECT AgentExtension, Disposition, COUNT(Id) AS Calls" + sProcessed + sReceived + "{F} GROUP BY AgentExtension, Disposition ORDER BY AgentExtension, Disposition" },
            { "Call SIP Termination Summary", "SELECT c.CallTermStatus, COUNT(c.Id) AS Calls FROM CallRecords c JOIN AISRecords a ON a.Id=c.CallRecordID WHERE c.CallStartTime BETWEEN @From AND @To{F} GROUP BY c.CallTermStatus ORDER BY c.CallTermStatus" },
            { "Call Status Secondary Summary", "SELECT CallSystemStatus, COUNT(Id) AS Calls" + sProcessed + "{F} GROUP BY CallSystemStatus ORDER BY CallSystemStatus" },
            { "Call Termination Report", "SELECT CallTermStatus, COUNT(Id) AS Calls FROM CallRecords WHERE CallStartTime BETWEEN @From AND @To GROUP BY CallTermStatus ORDER BY CallTermStatus" },
            { "Calls Transferred", sRecordColumns + sProcessed + " AND ASRText='Transfer To Agent' ORDER BY ProcessedDateTime" },
            { "Calls Transferred But Not Updated By Agents", sRecordColumns + sProcessed + " AND ASRText='Transfer To Agent' AND (Disposition IS NULL OR Disposition='') ORDER BY ProcessedDateTime" },
            { "Calls By Custom Field 1", "SELECT CustomField1, COUNT(Id) AS Calls" + sProcessed + " GROUP BY CustomField1 ORDER BY CustomField1" },
            { "Disposition Summary", "SELECT Disposition, COUNT(Id) AS Records" + sProcessed + "{F} GROUP BY Disposition ORDER BY Disposition" },
            { "Numbers Dialed That Are No Longer In Service", sRecordColumns + sProcessed + " AND CallSystemStatus='EV_NOT_FOUND' ORDER BY ProcessedDateTime" },
            { "Originating Agent Performance", "SELECT AgentExtension, COUNT(Id) AS CallsReceived, " + sDispositioned + " AS CallsDispositioned, " + sSales + " AS Sales" + sProcessed + sReceived + " GROUP BY AgentExtension ORDER BY AgentExtension" },
            { "Sales By Agents Summary", "SELECT AgentExtension, COUNT(Id) AS Sales" + sProcessed + " AND Disposition LIKE 'Sale%' GROUP BY AgentExtension ORDER BY AgentExtension" },
            { "Total Calls By Campaign", "SELECT Campaign, COUNT(Id) AS TotalCalls" + sProcessed + " GROUP BY Campaign ORDER BY Campaign" },
            { "Total Calls Summary By [Campaign]", "SELECT Campaign, " + Totals() + sProcessed + "{F} GROUP BY Campaign ORDER BY Campaign" },
            { "Total Calls Summary", "SELECT " + Totals() + sProcessed + " HAVING COUNT(Id) > 0" },
            { "Total Calls Placed", "SELECT COUNT(Id) AS TotalCallsPlaced FROM CallRecords WHERE CallStartTime BETWEEN @From AND @To HAVING COUNT(Id) > 0" },
            { "Total Calls Placed Detailed", "SELECT Id, TelNumberDialed, CallStartTime, CallEndTime, CallLength, CallTermStatus, CallChannel FROM CallRecords WHERE CallStartTime BETWEEN @From AND @To ORDER BY CallStartTime" },
            { "Transfer Rate Report", "SELECT COUNT(Id) AS CallsProcessed, " + sTransferred + " AS CallsTransferred, ROUND(100.0 * " + sTransferred + " / COUNT(Id), 2) AS TransferRatePercent" + sProcessed + " HAVING COUNT(Id) > 0" },
            { "Verifying Agent Performance", "SELECT AgentAssignedExt AS VerifyingAgent, COUNT(Id) AS CallsVerified, " + sSales + " AS Sales" + sProcessed + " AND AgentAssignedExt IS NOT NULL AND AgentAssignedExt<>'' GROUP BY AgentAssignedExt ORDER BY AgentAssignedExt" },
        };

        private void bRun_Click(object sender, EventArgs e)
        {
            // The combo box text can be typed as well as picked, so it is checked against the item
            // list further down.
            string sReport = cbBasicReports.Text;
            string sFilter = "No Filter Selected";
            string sFilterColumn = null;
            string sQuery = null;
            DataSet dsReport = null;

            // A report "By [Call List]" or "By [Campaign]" runs the query of the name without it,
            // filtered by the list or campaign picked.
            if (sReport.EndsWith(" By [Call List]"))
            {
                // The dialog's choice is read after it closes. It may be null or "No Filter
                // Selected", and both cases leave the report unfiltered below.
                SelectCallList pSelectCallList = new SelectCallList();
                pSelectCallList.ShowDialog(this);
                sFilter = pSelectCallList.sSelectedCallList;
                sFilterColumn = "CallList";
            }
            else if (sReport.EndsWith(" By [Campaign]"))
            {
                SelectCampaign pSelectCampaign = new SelectCampaign();
                pSelectCampaign.ShowDialog(this);
                sFilter = pSelectCampaign.sSelectedCampaign;
                sFilterColumn = "Campaign";
            }
            // The name must be one of the combo box items. Its query is found under the full name
            // first, and for a filtered name also under the name cut before its last " By [". For
            // example, "Disposition Summary By [Campaign]" runs "Disposition Summary".
            if (!cbBasicReports.Items.Contains(sReport) || !(Reports.TryGetValue(sReport, out sQuery) || (sFilterColumn != null && Reports.TryGetValue(sReport.Substring(0, sReport.LastIndexOf(" By [")), out sQuery))))
            {
                MessageBox.Show(this, "Please select a report from the list.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Filters only when a filter column was set and an actual call list or campaign was
            // chosen.
            bool bFiltered = sFilterColumn != null && string.Compare(sFilter ?? "No Filter Selected", "No Filter Selected") != 0;
            // For a Campaign filter, {F} becomes " AND Campaign=@Filter", and with no filter it is
            // removed. The column name comes from this method, and the chosen value reaches the
            // query only as a parameter.
            sQuery = sQuery.Replace("{F}", bFiltered ? " AND " + sFilterColumn + "=@Filter" : "");
            // All three parameters are passed for every report. @Filter gets an empty string when
            // the dialog returned null.
            SqlParameter[] sqlParameters = {
                new SqlParameter("@From", dateTimePicker1.Value), new SqlParameter("@To", dateTimePicker2.Value), new SqlParameter("@Filter", sFilter ?? "") };

            bRun.Enabled = false;
            iProgressBarValue = 0;
            tmrProgressBar.Enabled = true;
            // The lambda writes the captured dsReport. This method reads dsReport only after the
            // thread has ended.
            System.Threading.Thread tReport = new System.Threading.Thread(() => dsReport = new CDataAccessLayer().DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, sqlParameters));
            tReport.Start();
            // Join(50) waits up to 50 ms at a time. DoEvents between waits keeps the form painting
            // and lets the progress bar timer tick. bRun stays disabled during the wait, so the
            // Run button cannot start a second report from inside this loop.
            while (!tReport.Join(50))
                Application.DoEvents();
            // Stops the animation and resets the bar once the thread has finished.
            tmrProgressBar.Enabled = false;
            pbReportRunning.Value = 0;
            bRun.Enabled = true;

            if (dsReport == null)
            {
                MessageBox.Show(this, "The report could not be run, please check the connection to the database.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            // The aggregate reports that use HAVING COUNT(Id) > 0 return no row for an empty
            // period instead of a row of zeros. They end up here, and the rate reports never
            // divide by zero.
            if (dsReport.Tables["dsRecords"].Rows.Count == 0)
            {
                dgCallRecords.DataSource = null;
                MessageBox.Show(this, "No records found.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            // Binding raises DataSourceChanged, which hides the designer columns that this report
            // lacks.
            dgCallRecords.DataSource = dsReport.Tables["dsRecords"];
        }

        // The designer's call record columns show only where the rows shown have their fields, so
        // that a report shows its own columns and the call records show the designer's again.
        private void dgCallRecords_DataSourceChanged(object sender, EventArgs e)
        {
            // A null source or any source that is not a DataTable shows every column. Otherwise a
            // column is hidden when its DataPropertyName is not in the table. For example, after
            // "Calls By Custom Field 1" (CustomField1, Calls), the columns bound to CallRecords
            // fields are hidden.
            DataTable dtShown = dgCallRecords.DataSource as DataTable;
            foreach (DataGridViewColumn column in dgCallRecords.Columns)
                column.Visible = dtShown == null || dtShown.Columns.Contains(column.DataPropertyName);
        }

        // Moves the progress bar along while a report runs.
        private void tmrProgressBar_Tick(object sender, EventArgs e)
        {
            // Steps by 10 and wraps to Minimum once Maximum is reached. With a 0 to 100 range the
            // bar shows 0, 10, ..., 100, then 0. With a Maximum of 95, the step from 90 to 100 is
            // capped to 95, and the next tick wraps.
            iProgressBarValue = iProgressBarValue >= pbReportRunning.Maximum ? pbReportRunning.Minimum : iProgressBarValue + 10;
            pbReportRunning.Value = Math.Min(iProgressBarValue, pbReportRunning.Maximum);
        }
}
}

/*
 * Shows a read-only performance report for one call list in a list box when the form loads. The
 * caller sets sFormHeading to the call list name before the form is shown. The Load handler
 * escapes that name, runs four queries through CDataAccessLayer against AISRecords and appends
 * formatted lines section by section: overall counts with rates, transfers per agent extension,
 * call backs per agent extension, and dispositions. Each section is written only when its query
 * returns rows. An exception stops the remaining sections and appends the error text after
 * whatever lines were already added.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Dialer
{
    public partial class CallListPerformance : Form
    {
        #region "Globals"

        /// <summary>
        /// Call list name. It filters every query and also appears, unescaped, in the report
        /// heading. Load reads it once, so it must be set before the form loads. A null value is
        /// treated as an empty name in the queries.
        /// </summary>
        public string sFormHeading;
        public string sDBSetNowConn;

        #endregion "Globals"

        #region "Initialization"

        /// <summary>
        /// Builds only the controls and loads no data, so fields set between construction and
        /// showing the form still take effect when Load runs.
        /// </summary>
        public CallListPerformance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This button is also the form's AcceptButton and CancelButton and has DialogResult
        /// Cancel, so Enter or Escape end a modal show too. Calling Close also covers a form shown
        /// modelessly.
        /// </summary>
        private void bClose_Click(object sender, EventArgs e)
        {
            // close the call list performance form...
            this.Close();
        }

        /// <summary>
        /// Builds the whole report in one pass. Items are only appended in report order and the
        /// list box is never cleared here. Each section ends with a blank spacer and a dashed
        /// divider.
        /// </summary>
        private void CallListPerformance_Load(object sender, EventArgs e)
        {
            DataSet dsSQLResults = new DataSet();
            // Each of these is replaced by the DataSet that DataAccess returns. dsAgentList is
            // reused for both the transfer query and the call-back query, so the transfer results
            // are gone by the time the call-back section is built.
            DataSet dsAgentList = new DataSet();
            DataSet dsDispositionsList = new DataSet();
            CDataAccessLayer myCDataAccessLayer = null;

            try
            {
                // create new object data layer
                myCDataAccessLayer = new CDataAccessLayer();

                // create objects
                dsSQLResults = new DataSet();
                dsAgentList = new DataSet();
                dsDispositionsList = new DataSet();

                // local variables...
                string sProcessedCalls = "";
                string sTransferedCalls = "";
                string sCallsDisconnected = "";
                string sCallsNotAnswered = "";
                string sCallsAnswerMachineFax = "";
                string sNumbersInDNCList = "";
                string sCallsAbandoned = "";
                string sCallsNotFound = "";

                // call list name escaped for use inside sql string literals...
                string sCallList = (this.sFormHeading ?? "").Replace("'", "''");

                // run sql server query and populate the local dataset using the valid sql server datasource connection...
                dsSQLResults = myCDataAccessLayer.DataAccess("SELECT COUNT(Id) AS TotalCallRecords," +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND WaitDays IS NULL) AS selProcessedCalls, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Transfer To Agent' AND WaitDays IS NULL) AS selTransferedCalls, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_DISCONNECTED') AS selCallsDisconnected, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_CALL_NOT_ANSWERED') AS selCallsNotAnswered, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_GOT_MACHINE') AS selAnswerMachineFax, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Number in DNC list') AS selNumberInDNCList, " +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_ABANDONED_CALL') AS selAbandonedCalls," +
                    " (SELECT COUNT(Id) FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND CallSystemStatus='EV_NOT_FOUND') AS selCallsNotFound" +
                    " FROM AISRecords WHERE CallList='" + sCallList + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // An aggregate with no GROUP BY returns one row even when the list has no records,
                // so this block still runs for an empty list, where every rate is 0%.
                if (dsSQLResults.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.lbPerformanceData.Items.Add("-- Call List: [" + this.sFormHeading + "] --");
                    this.lbPerformanceData.Items.Add("   ");
                    sProcessedCalls = dsSQLResults.Tables["dsRecords"].Rows[0]["selProcessedCalls"].ToString();
                    // This count leaves out records that have WaitDays set, which the report
                    // treats as call backs. It is the divisor for every rate below.
                    this.lbPerformanceData.Items.Add("              Total Calls Processed:  " + sProcessedCalls + "    (Excluding Call Backs)");
                    this.lbPerformanceData.Items.Add("   ");
                    sTransferedCalls = dsSQLResults.Tables["dsRecords"].Rows[0]["selTransferedCalls"].ToString();
                    // Each rate is count / processed * 100, rounded to two places; for example, 25
                    // transferred of 200 processed gives 12.5%, and 1 of 3 gives 33.33%. With no
                    // processed calls the divisor is 1, so a rate reads 0% rather than NaN.
                    this.lbPerformanceData.Items.Add("        Transferred Calls/Rate(%):  " + sTransferedCalls + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sTransferedCalls) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sCallsDisconnected = dsSQLResults.Tables["dsRecords"].Rows[0]["selCallsDisconnected"].ToString();
                    // Only the transfer count repeats the WaitDays IS NULL test. This count and
                    // the later status and DNC counts filter only on list, processed time and
                    // RecordProcessed.
                    this.lbPerformanceData.Items.Add("    Calls Disconnected/Rate(%):  " + sCallsDisconnected + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sCallsDisconnected) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sCallsNotAnswered = dsSQLResults.Tables["dsRecords"].Rows[0]["selCallsNotAnswered"].ToString();
                    this.lbPerformanceData.Items.Add("    Calls Not Answered/Rate(%):  " + sCallsNotAnswered + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sCallsNotAnswered) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sCallsAnswerMachineFax = dsSQLResults.Tables["dsRecords"].Rows[0]["selAnswerMachineFax"].ToString();
                    this.lbPerformanceData.Items.Add("Answer-Fax Machines/Rate(%):  " + sCallsAnswerMachineFax + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sCallsAnswerMachineFax) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sNumbersInDNCList = dsSQLResults.Tables["dsRecords"].Rows[0]["selNumberInDNCList"].ToString();
                    this.lbPerformanceData.Items.Add("  Numbers in DNC List/Rate(%):  " + sNumbersInDNCList + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sNumbersInDNCList) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sCallsAbandoned = dsSQLResults.Tables["dsRecords"].Rows[0]["selAbandonedCalls"].ToString();
                    this.lbPerformanceData.Items.Add("        Abandoned Calls/Rate(%):  " + sCallsAbandoned + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sCallsAbandoned) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    sCallsNotFound = dsSQLResults.Tables["dsRecords"].Rows[0]["selCallsNotFound"].ToString();
                    this.lbPerformanceData.Items.Add("          Calls Not Found/Rate(%):  " + sCallsNotFound + " / (" + Convert.ToString(Math.Round(((Convert.ToDouble(sCallsNotFound) / Math.Max(1, Convert.ToDouble(sProcessedCalls)))) * 100, 2)) + "%)");
                    this.lbPerformanceData.Items.Add("   ");
                    // The divider closes the overall section. Later sections come from separate
                    // queries, so they can appear even when some of these counts are zero.
                    this.lbPerformanceData.Items.Add("-------------------------------------------------------");
                }

                // update the agent breakdowns...
                dsAgentList = myCDataAccessLayer.DataAccess("SELECT COUNT(Id) AS AgentTransfers, AgentExtension FROM AISRecords WHERE CallList='" + sCallList + "' AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // A list with no transfers returns no groups. In that case this whole section,
                // including its spacer and divider, is left out.
                if (dsAgentList.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.lbPerformanceData.Items.Add("   ");
                    for (int i = 0; i < dsAgentList.Tables["dsRecords"].Rows.Count; i++)
                    {
                        // Groups whose extension is empty or "0" are skipped. A NULL extension
                        // also reads as "" through DBNull's ToString, so its group is skipped as
                        // well. The spacer and divider are still added even if every group is
                        // skipped.
                        if (string.Compare(dsAgentList.Tables["dsRecords"].Rows[i]["AgentExtension"].ToString(), "") != 0 && string.Compare(dsAgentList.Tables["dsRecords"].Rows[i]["AgentExtension"].ToString(), "0") != 0)
                        {
                            this.lbPerformanceData.Items.Add("Agent Extension: [" + dsAgentList.Tables["dsRecords"].Rows[i]["AgentExtension"].ToString() + "] - Transferred Call/s (With Disposition Set): [" + dsAgentList.Tables["dsRecords"].Rows[i]["AgentTransfers"].ToString() + "]");
                        }
                    }
                    this.lbPerformanceData.Items.Add("   ");
                    this.lbPerformanceData.Items.Add("-------------------------------------------------------");
                }

                // update the call backs per agent details...
                dsAgentList = myCDataAccessLayer.DataAccess("SELECT COUNT(Id) AS AgentCallBacks, AgentExtension FROM AISRecords WHERE CallList='" + sCallList + "' AND WaitDays IS NOT NULL AND ASRText='Transfer To Agent' GROUP BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // In this report a call back is a transfer record with WaitDays set. These are
                // counted whatever their ProcessedDateTime or RecordProcessed values.
                if (dsAgentList.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.lbPerformanceData.Items.Add("   ");
                    for (int i = 0; i < dsAgentList.Tables["dsRecords"].Rows.Count; i++)
                    {
                        // Only empty or NULL extensions are skipped here. Unlike the transfer
                        // section, an extension of "0" is listed.
                        if (string.Compare(dsAgentList.Tables["dsRecords"].Rows[i]["AgentExtension"].ToString(), "") != 0)
                        {
                            this.lbPerformanceData.Items.Add("Agent Extension: [" + dsAgentList.Tables["dsRecords"].Rows[i]["AgentExtension"].ToString() + "] - Call Backs: [" + dsAgentList.Tables["dsRecords"].Rows[i]["AgentCallBacks"].ToString() + "]");
                        }
                    }
                    this.lbPerformanceData.Items.Add("   ");
                    this.lbPerformanceData.Items.Add("-------------------------------------------------------");
                }

                // update the dispositions breakdowns...
                dsDispositionsList = myCDataAccessLayer.DataAccess("SELECT COUNT(Id) AS DispositionsSet, Disposition FROM AISRecords WHERE CallList='" + sCallList + "' AND WaitDays IS NULL AND ProcessedDateTime IS NOT NULL AND RecordProcessed=1 AND ASRText='Transfer To Agent' GROUP BY Disposition", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // Dispositions are counted over the same records as the transfer rate: processed
                // transfers with no WaitDays. Each distinct disposition forms one group.
                if (dsDispositionsList.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.lbPerformanceData.Items.Add("   ");
                    for (int i = 0; i < dsDispositionsList.Tables["dsRecords"].Rows.Count; i++)
                    {
                        // NULL or empty dispositions are left out, so the listed sets can total
                        // less than the transferred count. For example, 25 transfers of which 5
                        // have no disposition list a sum of 20.
                        if (string.Compare(dsDispositionsList.Tables["dsRecords"].Rows[i]["Disposition"].ToString(), "") != 0)
                        {
                            this.lbPerformanceData.Items.Add("Disposition: [" + dsDispositionsList.Tables["dsRecords"].Rows[i]["Disposition"].ToString() + "] - Set: [" + dsDispositionsList.Tables["dsRecords"].Rows[i]["DispositionsSet"].ToString() + "]");
                        }
                    }
                    this.lbPerformanceData.Items.Add("   ");
                    this.lbPerformanceData.Items.Add("-------------------------------------------------------");
                }
            }
            catch (Exception ex)
            {
                // Reached on any failure, such as the data layer throwing or a missing dsRecords
                // table. Lines already added stay in the list and later sections are not run. The
                // exception's ToString includes its type, message and stack trace.
                this.lbPerformanceData.Items.Add("Error unable to calculate totals: " + ex.ToString());
            }
        }

        #endregion "Initialization"
    }
}

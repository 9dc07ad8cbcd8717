/*
 * Serves every database read and write the dialer needs through one helper, DataAccess. DataAccess
 * builds a connection string from the current user's registry, opens a new SqlConnection for each
 * call, and either fills a DataSet table named "dsRecords" or runs a non-query. The getters pull
 * rows from configuration, status and extension tables, while the setters run parameterized UPDATE
 * or INSERT statements and report success from the bRecordUdatedOK flag that DataAccess writes.
 * GetAISEntry drives record selection: it calls GetNextRecordID, which holds the static mutex
 * while it picks the channel group's next unprocessed record whose area-code time zone is within
 * calling hours, claims that record and updates its call list's progress. The connection and the
 * success flag are instance fields that each DataAccess call overwrites, so a caller must read
 * bRecordUdatedOK straight after its own call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Security.Cryptography;


/// <summary>
/// The setters return 101 when their DataAccess call succeeded and 102 when it failed or something
/// threw. The getters return null or 0 on failure.
/// </summary>
public class CDataAccessLayer: CUtils
{
    /// <summary>
    /// Opened and closed inside each DataAccess call; it holds a handle only between those two
    /// steps.
    /// </summary>
    private RegistryKey key = null;

    /// <summary>
    /// Channel number passed to every LogMessage call in this class; it stays 0 unless a caller
    /// sets it.
    /// </summary>
    public int iChannelDAL = 0;      
    public SqlDataReader sdrAISRecords;
    public System.Data.DataTable dtRecordsGetStartStopTimeResult;
    public AppSettingsReader configurationAppSettings = new AppSettingsReader();
    public SqlConnection sqcConnection;   //Database connection object 

    /// <summary>
    /// Each DataAccess call sets this to the connection string it built, or to null when the
    /// registry key is absent.
    /// </summary>
    public String sReturnDBDispositionConn = null;
    /// <summary>
    /// Written by DataAccess: true after the command completes, false after any exception. The
    /// setters turn it into 101 or 102, so it has to be read before the next DataAccess call on the
    /// same instance.
    /// </summary>
    public bool bRecordUdatedOK = false;
    public bool bPredictiveDialerWait = false;
    /// <summary>
    /// Passed to every LogMessage call as its debug switch.
    /// </summary>
    public Boolean bDebugDB = false;
    /// <summary>
    /// Static and null until something assigns it. GetNextRecordID calls WaitOne on it, so a Mutex
    /// must be set before the first GetAISEntry call.
    /// </summary>
    public static Mutex mtxCounterDataAccess = null;

    /// <summary>
    /// Returns the Id of the next record this channel should dial and marks that record processed.
    /// It returns 0 when the channel has no group, no record fits, the run flag is "0", or an error
    /// occurs.
    /// </summary>
    private int GetNextRecordID(int iChannel)
    {
        int iRetReturn = 0;
        Boolean bProcessRecord = true;
        Boolean bTryNextRecord = false;
        DataTable dtRetAISRecords = null;
        DataRow drChannelGroupMapping = null;
        DataTable dtTimeZones = null;
        DataTable dtCountProcessedRecords = null;
        DataTable dtCountAllRecords = null;
        DataTable dtSystemStartStopFlag = null;
        DataTable dtCheckAnyUnprocRecord = null;

        try
        {
            // Held for the whole selection, including the 10 second waits below. Two channels
            // running this method therefore cannot both read a record before it is set to
            // RecordProcessed=1.
            mtxCounterDataAccess.WaitOne();

            // If the channel has no ChannelGroupMapping row, selection is skipped, a setup hint is
            // logged, and the empty table makes the result 0.
            dtRetAISRecords = DataAccess("SELECT GroupName FROM ChannelGroupMapping WHERE Channel=" + iChannel, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            if (dtRetAISRecords.Rows.Count >= 1)
            {
                drChannelGroupMapping = DataAccess("SELECT GroupName FROM ChannelGroupMapping WHERE Channel=" + iChannel, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];
                LogMessage(iChannelDAL, 645, Module1.LOG_DEBUG_DB, "Group Name[" + drChannelGroupMapping["GroupName"].ToString() + "]", bDebugDB);

                // Each pass does one of four things: accepts a record and breaks with one row,
                // rejects it for time zone and continues, waits and rescans from the start, or
                // gives up and breaks with zero rows.
                while (true)
                {
                    // Only Ids above Module1.ap are considered, lowest first. Setting Module1.ap
                    // to a rejected record's Id makes the next pass move on to the following
                    // record in the group.
                    dtRetAISRecords = DataAccess("SELECT TOP 1 Id, AISPhoneNumber, CallList FROM AISRecords WHERE Id > "+ Module1.ap + 
                                                    " AND GroupName=@GroupName" + 
                                                    " AND RecordProcessed=0 ORDER BY Id ASC", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                    new SqlParameter[] { SqlParam("@GroupName", drChannelGroupMapping["GroupName"].ToString()) }).Tables["dsRecords"];
                    if (dtRetAISRecords.Rows.Count >= 1)
                    {
                        //Check that time zone is matching
                        bTryNextRecord = false;
                        // Reloaded on every pass, so edits to TimeZones take effect during a run.
                        dtTimeZones = DataAccess("SELECT * FROM TimeZones", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
                        foreach (DataRow drTimeZones in dtTimeZones.Rows)
                        {
                            // Compares the first AreaCode.Length characters of the phone number
                            // with the area code, so AreaCode "415" matches "4155550123". Every
                            // matching row is checked, and a record that matches no row is
                            // accepted without any time check.
                            if (string.Compare(drTimeZones["AreaCode"].ToString(), 0, dtRetAISRecords.Rows[0]["AISPhoneNumber"].ToString(), 0, (drTimeZones["AreaCode"].ToString()).Length) == 0)
                            {
                                //If so, then check if time is with "Start / Stop" boundaries
                                var timeToAdd = TimeSpan.FromHours(Convert.ToDouble(drTimeZones["TimeZone"].ToString()));
                                // The local hour is UTC plus the row's TimeZone offset in hours,
                                // and both bounds are inclusive whole hours. Example: TimeZone -5,
                                // StartTime 9, EndTime 17; at 14:30 UTC the local hour is 9 and
                                // the record passes, at 23:10 UTC it is 18 and fails. Because only
                                // the hour is compared, 17:59 still passes.
                                if (DateTime.UtcNow.Add(timeToAdd).Hour >= Convert.ToInt32(drTimeZones["StartTime"].ToString()) && DateTime.UtcNow.Add(timeToAdd).Hour <= Convert.ToInt32(drTimeZones["EndTime"].ToString()))
                                {
                                    // In range for this area code. The remaining rows are still
                                    // scanned, because another matching row can reject the record.
                                    continue;
                                }
                                else
                                {
                                    LogMessage(iChannelDAL, 680, Module1.LOG_INFORMATION, "Did not match current time zone - Record ID [" + dtRetAISRecords.Rows[0]["ID"].ToString() + "] with Phone Number [" + dtRetAISRecords.Rows[0]["AISPhoneNumber"].ToString() + "]", bDebugDB);
                                    // Stores the rejected Id so the next query starts after it.
                                    // The record stays unprocessed and is reached again after a
                                    // rescan resets Module1.ap.
                                    Module1.ap = (int)Convert.ToInt64(dtRetAISRecords.Rows[0]["Id"].ToString());
                                    //do not match so try and get another record
                                    bTryNextRecord = true;
                                    break;
                                }
                            }
                            else
                            {
                                continue;
                            }                   
                        }
                        // A rejected record sends the loop back for the next Id. Otherwise the
                        // record passed, and the loop ends with it held in dtRetAISRecords.
                        if (bTryNextRecord)
                            continue;
                        break;
                    }
                    else
                    {
                        //Added to allow infinit looping when phone numbers are not within time zone AND also allow quiting when dialer has been stoppped
                        dtSystemStartStopFlag = DataAccess("SELECT SystemStartStopFlag FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
                        // Reached when no unprocessed record in the group lies above Module1.ap. A
                        // missing SystemStatus row or a flag of "0" ends the search with no
                        // record.
                        if (dtSystemStartStopFlag.Rows.Count >= 1)
                        {
                            if (string.Compare(dtSystemStartStopFlag.Rows[0]["SystemStartStopFlag"].ToString(), "0") != 0)
                            {
                                // Searches the whole group again, ignoring Module1.ap. A hit means
                                // unprocessed records remain that were skipped for their time
                                // zone.
                                dtCheckAnyUnprocRecord = DataAccess("SELECT TOP 1 Id, AISPhoneNumber, CallList FROM AISRecords WHERE GroupName=@GroupName AND RecordProcessed=0 ORDER BY Id ASC", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                                    new SqlParameter[] { SqlParam("@GroupName", drChannelGroupMapping["GroupName"].ToString()) }).Tables["dsRecords"];
                                if (dtCheckAnyUnprocRecord.Rows.Count >= 1)
                                {
                                    // Writes the waiting reason to every SystemStatus row, then
                                    // sleeps 10 seconds while still holding the mutex, and
                                    // restarts from the lowest Id. This repeats until a record's
                                    // hours open, the flag becomes "0", or the group runs out of
                                    // unprocessed records.
                                    DataAccess("UPDATE SystemStatus SET Reason='Waiting for unprocessed telephone numbers in different time zones.'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                                    Thread.Sleep(10000);
                                    Module1.ap = 0;
                                    continue;
                                }
                                else
                                    break;
                            }
                            else 
                                break;
                        }
                        else
                            break;
                    }
                }

                // Runs only when a record was accepted; a break with zero rows updates nothing.
                if (dtRetAISRecords.Rows.Count >= 1)
                {
                    // Claims the record while the mutex is still held.
                    if (bProcessRecord == true)
                        DataAccess("UPDATE AISRecords SET RecordProcessed=1 WHERE Id=" + dtRetAISRecords.Rows[0]["Id"].ToString(), (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

                    // Counts the processed records in the accepted record's call list, then all
                    // records in that list.
                    dtCountProcessedRecords = DataAccess("SELECT COUNT(Id) as CountProcRec FROM AISRecords WHERE CallList=@CallList AND RecordProcessed=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                         new SqlParameter[] { SqlParam("@CallList", dtRetAISRecords.Rows[0]["CallList"].ToString()) }).Tables["dsRecords"];
                    dtCountAllRecords = DataAccess("SELECT COUNT(Id) as CountProcRec FROM AISRecords WHERE CallList=@CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                   new SqlParameter[] { SqlParam("@CallList", dtRetAISRecords.Rows[0]["CallList"].ToString()) }).Tables["dsRecords"];
                    // When processed reaches the total, the list is marked Complete and
                    // Selected=0; otherwise only its progress count is stored. Example: a list of
                    // 50 records with 50 processed becomes Complete, while 49 processed just
                    // stores 49.
                    if (Convert.ToInt32(dtCountProcessedRecords.Rows[0]["CountProcRec"].ToString()) >= Convert.ToInt32(dtCountAllRecords.Rows[0]["CountProcRec"].ToString()))
                        DataAccess("UPDATE CallLists SET RecordsProcessed=" + Convert.ToString(Convert.ToInt32(dtCountProcessedRecords.Rows[0]["CountProcRec"].ToString())) +
                                    ", Status='Complete', Selected=0 WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                    new SqlParameter[] { SqlParam("@CallList", dtRetAISRecords.Rows[0]["CallList"].ToString()) });
                    else
                        DataAccess("UPDATE CallLists SET RecordsProcessed=" + Convert.ToString(Convert.ToInt32(dtCountProcessedRecords.Rows[0]["CountProcRec"].ToString())) +
                                    " WHERE CallListName=@CallList", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                    new SqlParameter[] { SqlParam("@CallList", dtRetAISRecords.Rows[0]["CallList"].ToString()) });

                }
            }
            else
            {
                LogMessage(iChannelDAL, 736, Module1.LOG_DEVELOPER, "Please setup this channel " + iChannel + " under 'Agent Groups'.", bDebugDB);
            }

            mtxCounterDataAccess.ReleaseMutex();

            // This is the accepted record's Id. When the channel had no group or no record was
            // found, the table is empty and the result is 0.
            if (dtRetAISRecords.Rows.Count > 0)
                iRetReturn = (int)Convert.ToInt64(dtRetAISRecords.Rows[0]["Id"].ToString());
            else
                iRetReturn = 0;
        }
        catch (Exception e)
        {
            // Releases the lock so that a failed query does not leave other channels blocked;
            // iRetReturn stays 0.
            mtxCounterDataAccess.ReleaseMutex();
            LogMessage(iChannelDAL, 758, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return iRetReturn;
    }

    /*************************************************************************************************/
    /* AIS Functions                                                                                 */
    /*************************************************************************************************/
    public System.Data.DataTable GetAISEntry(int iChannel)
    {
        // Returns the full AISRecords row for the Id chosen by GetNextRecordID. When that Id is 0,
        // the table holds only rows with Id 0, if any. Returns null on failure.
        int iRetRecordID = 0;
        System.Data.DataTable dtAISRecordBeans = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            iRetRecordID = GetNextRecordID(iChannel);
            dtAISRecordBeans = this.DataAccess("SELECT * FROM AISRecords WHERE Id=" + iRetRecordID, (int)ApplicationDatabases.iBrivoLiaDB, 703).Tables["dsRecords"];
            dtReturn = dtAISRecordBeans;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 876, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /// <summary>
    /// Wraps a value as a named parameter and turns null into an empty string. Every parameter
    /// therefore carries a value, and these helpers never write SQL NULL.
    /// </summary>
    private static SqlParameter SqlParam(String sName, Object oValue)
    {
        return new SqlParameter(sName, oValue ?? "");
    }

    /// <summary>
    /// Runs a query without parameters through the four-argument overload.
    /// </summary>
    public DataSet DataAccess(String sQueryString, int iTypeOfAccess, int iLocalRemoteDB)
    {
        return DataAccess(sQueryString, iTypeOfAccess, iLocalRemoteDB, null);
    }

    /// <summary>
    /// Builds a connection string, opens a new connection and runs sQueryString according to
    /// iTypeOfAccess. iBrivoLiaDB fills and returns a DataSet whose table is "dsRecords";
    /// iBrivoLiaDBUpdate runs ExecuteNonQuery and returns null. On any exception it logs, clears
    /// bRecordUdatedOK and returns null, so a caller that chains .Tables onto the result throws
    /// into its own catch.
    /// </summary>
    public DataSet DataAccess(String sQueryString, int iTypeOfAccess, int iLocalRemoteDB, SqlParameter[] sqlParameters)
    {
        String sOurConn = null;
        SqlCommand sqcDataAccess = null;
        DataSet myDS = null;
        SqlDataAdapter da = null;

        try
        {
            LogMessage(iChannelDAL, 994, Module1.LOG_DEBUG_DB, sQueryString, bDebugDB);

            // The server address, the Express-instance switch and the encrypted password come from
            // the application's key under HKEY_CURRENT_USER.
            key = Registry.CurrentUser.OpenSubKey("PrileDorCallCenterManager");
            if (key != null)
            {
                // SQLExpress is parsed with Convert.ToBoolean, so it must read "True" or "False".
                // When it is true, the named SQLEXPRESS instance is appended to the server
                // address.
                if (Convert.ToBoolean(key.GetValue("SQLExpress").ToString()))
                {
                    // Decrypt returns an empty string when the stored password cannot be
                    // decrypted, and the login is then attempted with an empty password.
                    sOurConn = "Server=" + key.GetValue("SQLIPAddress").ToString() + "\\SQLEXPRESS;Initial Catalog=PrileDorDialer;User ID=sa;Password=" + Decrypt(key.GetValue("SQLPassword").ToString(), "YOUR_16_CHAR_KEY", true) + ";";
                }
                else
                {
                    sOurConn = "Server=" + key.GetValue("SQLIPAddress").ToString() + ";Initial Catalog=PrileDorDialer;User ID=sa;Password=" + Decrypt(key.GetValue("SQLPassword").ToString(), "YOUR_16_CHAR_KEY", true) + ";";
                }
                key.Close();
            }
            // With no registry key this is null, so the Open below throws and the call ends in the
            // catch.
            sReturnDBDispositionConn = sOurConn;

            sqcConnection = new SqlConnection(sOurConn);
            sqcConnection.Open();
            // Any other iTypeOfAccess value just opens and closes the connection, returns null and
            // still counts as success.
            if (iTypeOfAccess == (int)ApplicationDatabases.iBrivoLiaDB)
            {
                da = new SqlDataAdapter(sQueryString, sqcConnection);
                // The parameters go on the adapter's SelectCommand so that the @names in the query
                // bind.
                if (sqlParameters != null)
                    da.SelectCommand.Parameters.AddRange(sqlParameters);
                myDS = new DataSet();
                da.Fill(myDS, "dsRecords");                
            }
            else if (iTypeOfAccess == (int)ApplicationDatabases.iBrivoLiaDBUpdate)
            {
                sqcDataAccess = new SqlCommand(sQueryString);
                sqcDataAccess.Connection = sqcConnection;
                if (sqlParameters != null)
                    sqcDataAccess.Parameters.AddRange(sqlParameters);
                sqcDataAccess.ExecuteNonQuery();
            }
            sqcConnection.Close();
            // Reached only when the command did not throw. An UPDATE that matched no rows still
            // sets true.
            bRecordUdatedOK = true;
            return myDS;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 1049, Module1.LOG_ERROR, "SQL[" + sQueryString + "] Exception:" + e.ToString(), bDebugDB);
            bRecordUdatedOK = false;
            // Closes the connection if Open had succeeded before the failure.
            if (sqcConnection != null && sqcConnection.State != ConnectionState.Closed)
                sqcConnection.Close();
            return null;
        }
    }

    /// <summary>
    /// Uses the same read/update switch as DataAccess, but against a connection string supplied by
    /// the caller and with no parameter support. It does not touch bRecordUdatedOK or
    /// sReturnDBDispositionConn, and it returns null for updates and on any error.
    /// </summary>
    public DataSet DataAccessMSDynamics(String sQueryString, int iTypeOfAccess, String sMSDynamicsDBConString)
    {
        SqlCommand sqcDataAccess = null;
        DataSet myDS = null;
        String sOurConn = null;
        SqlDataAdapter da = null;

        try
        {
            LogMessage(iChannelDAL, 1080, Module1.LOG_DEBUG_DB, sQueryString, bDebugDB);
            sOurConn = sMSDynamicsDBConString;

            // Reuses the same sqcConnection field that DataAccess overwrites.
            sqcConnection = new SqlConnection(sOurConn);
            sqcConnection.Open();
            if (iTypeOfAccess == (int)ApplicationDatabases.iBrivoLiaDB)
            {
                da = new SqlDataAdapter(sQueryString, sqcConnection);
                myDS = new DataSet();
                da.Fill(myDS, "dsRecords");
            }
            else if (iTypeOfAccess == (int)ApplicationDatabases.iBrivoLiaDBUpdate)
            {
                sqcDataAccess = new SqlCommand(sQueryString);
                sqcDataAccess.Connection = sqcConnection;
                sqcDataAccess.ExecuteNonQuery();
            }
            sqcConnection.Close();
            return myDS;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 1111, Module1.LOG_ERROR, "SQL[" + sQueryString + "] Exception:" + e.ToString(), bDebugDB);
            if (sqcConnection != null && sqcConnection.State != ConnectionState.Closed)
                sqcConnection.Close();
            return null;
        }
    }

    /// <summary>
    /// Inserts one CallRecords row, with every value bound as a string parameter.
    /// </summary>
    public int RecordCallDetails(String sTelNum, String sStartTime, String sEndTime, String sLength, String sTermStatus, String sChannel, String sNumberOfEnquiries, String sRecordID)
    {
        try
        {
            DataAccess("INSERT INTO CallRecords (TelNumberDialed," +
                                "CallStartTime," +
                                "CallEndTime," +
                                "CallLength," +
                                "CallTermStatus," +
                                "CallChannel," +
                                "NumberOfEnquiries," +
                                "CallRecordID) VALUES (@TelNum," +
                                                            "@StartTime," +
                                                            "@EndTime," +
                                                            "@Length," +
                                                            "@TermStatus," +
                                                            "@Channel," +
                                                            "@NumberOfEnquiries," +
                                                            "@RecordID)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, 703,
                                new SqlParameter[] { SqlParam("@TelNum", sTelNum),
                                                     SqlParam("@StartTime", sStartTime),
                                                     SqlParam("@EndTime", sEndTime),
                                                     SqlParam("@Length", sLength),
                                                     SqlParam("@TermStatus", sTermStatus),
                                                     SqlParam("@Channel", sChannel),
                                                     SqlParam("@NumberOfEnquiries", sNumberOfEnquiries),
                                                     SqlParam("@RecordID", sRecordID) });
            // DataAccess catches its own errors, so a database failure shows up here only through
            // bRecordUdatedOK; the outer catch covers anything else.
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 604, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    /**********************************************************************************/
    /* ChannelStatus Database Transactions                                            */
    /**********************************************************************************/

    public int ChannelStatus(String sChannelId, String sRecordId, String sAccountName, String sEnquiryNo, String sChannelStatus, String sASRText)
    {
        // Updates the row for sChannelId and stores sAccountName in the FirstName column. If no
        // row has that ChannelID, nothing changes and the result is still 101.
        try
        {
            DataAccess("UPDATE ChannelStatus SET RecordId=@RecordId," +
                                                    "FirstName=@AccountName," +
                                                    "EnquiryNoPerChannel=@EnquiryNo," +
                                                    "ChannelStatus=@ChannelStatus," +
                                                    "ASRText=@ASRText WHERE ChannelID=@ChannelId", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                                    new SqlParameter[] { SqlParam("@RecordId", sRecordId),
                                                                         SqlParam("@AccountName", sAccountName),
                                                                         SqlParam("@EnquiryNo", sEnquiryNo),
                                                                         SqlParam("@ChannelStatus", sChannelStatus),
                                                                         SqlParam("@ASRText", sASRText),
                                                                         SqlParam("@ChannelId", sChannelId) });
                                                 
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 562, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }        
    }

    public int SystemStatus(string sTotalCalls, string sTotalEnquiries, string sSystemStatus, string sReason)
    {
        // Only the SystemID 1 row is updated.
        try
        {
            DataAccess("UPDATE SystemStatus SET TotalsCalls=@TotalCalls," +
                                                "TotalEnquiries=@TotalEnquiries," +
                                                "SystemStatus=@SystemStatus," +
                                                "Reason=@Reason WHERE SystemID=1", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                                new SqlParameter[] { SqlParam("@TotalCalls", sTotalCalls),
                                                                     SqlParam("@TotalEnquiries", sTotalEnquiries),
                                                                     SqlParam("@SystemStatus", sSystemStatus),
                                                                     SqlParam("@Reason", sReason) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 509, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    public int SetSystemStatusAndReason(String sSystemStatus, String sReason)
    {
        // Like SystemStatus, but leaves the call and enquiry counters unchanged.
        try
        {
            DataAccess("UPDATE SystemStatus SET SystemStatus=@SystemStatus, " +
                                           "Reason=@Reason WHERE SystemID=1", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                           new SqlParameter[] { SqlParam("@SystemStatus", sSystemStatus),
                                                                SqlParam("@Reason", sReason) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 534, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    /// <summary>
    /// Reads the flag from the first SystemStatus row the server returns. A missing row, a failed
    /// query or a non-numeric value gives 0.
    /// </summary>
    public int GetCallRunStopFlag()
    {
        DataRow drRecords = null;
        try
        {
            drRecords = DataAccess("SELECT SystemStartStopFlag FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];
            return (Convert.ToInt16(drRecords["SystemStartStopFlag"].ToString()));
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 386, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// Writes a record's call outcome, with InsuranceResult stored in the Result column. Passing
    /// "0" as sRecordProcessed puts the record back among those GetNextRecordID can choose.
    /// </summary>
    public int UpdateAISRecord(String sRecordId, String sRecordProcessed, String ProcessedDateTime, String InsuranceResult,
                                String sASRText, String sCallSystemStatus)
    {
        try
        {
            DataAccess("UPDATE AISRecords SET RecordProcessed=@RecordProcessed," +
                                                    "ProcessedDateTime=@ProcessedDateTime," +
                                                    "Result=@Result," +
                                                    "ASRText=@ASRText," +
                                                    "CallSystemStatus=@CallSystemStatus WHERE Id=@RecordId", (int)ApplicationDatabases.iBrivoLiaDBUpdate, 703,
                                                    new SqlParameter[] { SqlParam("@RecordProcessed", sRecordProcessed),
                                                                         SqlParam("@ProcessedDateTime", ProcessedDateTime),
                                                                         SqlParam("@Result", InsuranceResult),
                                                                         SqlParam("@ASRText", sASRText),
                                                                         SqlParam("@CallSystemStatus", sCallSystemStatus),
                                                                         SqlParam("@RecordId", sRecordId) });

            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 300, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }        
    }

    /// <summary>
    /// Checks whether the local time falls inside any StartStopTimes window. It returns 801 at the
    /// first window that contains now, 802 after marking the system STOPPED when none does, and 0
    /// on any exception.
    /// </summary>
    public int GetStartStopTimeResult()
    {        
        //loop through all returned result.
        DataRow drRecord = null;
        int iRetVal = 0, i = 0, iRet = 0;
        DateTime dtCurrentTime, dtDBEndTime, dtDBStartTime;

        try
        {
            dtRecordsGetStartStopTimeResult = new DataTable();
            dtRecordsGetStartStopTimeResult = this.DataAccess("SELECT StartTime, EndTime FROM StartStopTimes", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

            for (i = 0; i < dtRecordsGetStartStopTimeResult.Rows.Count; i++)
            {
                drRecord = dtRecordsGetStartStopTimeResult.Rows[i];
                // Keeps only the hour and minute of each stored time and places them on today's
                // date with seconds at 0. A window must therefore not cross midnight if it is ever
                // to match.
                dtDBStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(Convert.ToDateTime(drRecord["StartTime"].ToString()).Hour), Convert.ToInt32(Convert.ToDateTime(drRecord["StartTime"].ToString()).Minute), 0);
                dtDBEndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Convert.ToInt32(Convert.ToDateTime(drRecord["EndTime"].ToString()).Hour), Convert.ToInt32(Convert.ToDateTime(drRecord["EndTime"].ToString()).Minute), 0);
                dtCurrentTime = DateTime.Now;

                LogMessage(iChannelDAL, 335, Module1.LOG_DEBUG_DB, "DB Start Time:" + dtDBStartTime.ToString(), bDebugDB);
                LogMessage(iChannelDAL, 336, Module1.LOG_DEBUG_DB, "DB End Time:" + dtDBEndTime.ToString(), bDebugDB);
                LogMessage(iChannelDAL, 337, Module1.LOG_DEBUG_DB, "Current Time:" + dtCurrentTime.ToString(), bDebugDB);

                // Both bounds are inclusive. Example: for a window of 08:00 to 17:30, at 12:00 the
                // start compares -1 and the end +1, so it is valid; at 17:30:20 the end compares
                // -1, so the window fails.
                iRetVal = DateTime.Compare(dtDBStartTime, dtCurrentTime);
                iRet = DateTime.Compare(dtDBEndTime, dtCurrentTime);

                if (iRetVal <= 0)
                {
                    if (iRet >= 0)
                    {
                        LogMessage(iChannelDAL, 344, Module1.LOG_INFORMATION, "Got Valid Start Time: " + drRecord["StartTime"].ToString() + " End Time:" + drRecord["EndTime"].ToString(), bDebugDB);
                        return (801);
                    }
                }
            }
            LogMessage(iChannelDAL, 352, Module1.LOG_INFORMATION, "No valid start time: " + drRecord["StartTime"].ToString() + " End Time:" + drRecord["EndTime"].ToString(), bDebugDB);
            // The STOPPED status and reason are written to the SystemStatus row with SystemID 1
            // before 802 is returned.
            SetSystemStatusAndReason("STOPPED", "Dialer has been stopped due to user set Start and Stop times set under the Configuration tab.");
            return (802);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 362, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// Adds the configured CallTimeout, in minutes (fractions allowed), to dtStart and compares the
    /// result with DateTime.Now. It returns 901 once that moment has passed, 902 before or exactly
    /// at it, and 0 on error. Example: start 10:00 with timeout 5 gives 901 at 10:06 and 902 at
    /// 10:05:00. dtStart has to be local time.
    /// </summary>
    public int GetCallTimeout(DateTime dtStart)
    {
        DataRow drRecords = null;

        try
        {
            drRecords = DataAccess("SELECT CallTimeout FROM ConfigurationSettings", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];

            DateTime dtCurrent = DateTime.Now;
            if (DateTime.Compare(dtStart.AddMinutes(Convert.ToDouble(drRecords["CallTimeout"].ToString())), dtCurrent) < 0)
            {
                return (901);
            }

            return (902);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 272, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /**************************************************************************************/
    /* ASR Keyword                                                                        */
    /**************************************************************************************/

    public System.Data.DataTable GetASRKewords()
    {
        // Returns only the ASRKeywords rows with Enable=1, or null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;
        try
        {
            dtRetRecords = this.DataAccess("SELECT * FROM ASRKeywords WHERE Enable=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 220, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    public System.Data.DataTable GetLastRecordID()
    {
        // Returns the whole AISRecords row with the highest ID, an empty table when the table is
        // empty, or null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;
        try
        {
            dtRetRecords = this.DataAccess("SELECT * FROM AISRecords WHERE Id=(SELECT MAX(ID) FROM AISRecords)", (int)ApplicationDatabases.iBrivoLiaDB, 703).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 783, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /**************************************************************************/
    /* SystemCounters                                                        */
    /*************************************************************************/
    public System.Data.DataTable GetSystemCounters()
    {
        // Reads the call and enquiry totals from every SystemStatus row; returns null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            dtRetRecords = this.DataAccess("SELECT TotalsCalls, TotalEnquiries FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 831, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /**************************************************************************************/
    /* Blending/Bridging                                                                  */
    /**************************************************************************************/
    public System.Data.DataTable GetTransferNumbers()
    {
        // Lists every extension, whatever its group or status; returns null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            dtRetRecords = this.DataAccess("Select Extension FROM PhoneSystemExtList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 111, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    public System.Data.DataTable GetIPPBXandOutboundGatewayAddress()
    {
        // Returns the outbound SIP registration server and user id rows, or null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            dtRetRecords = this.DataAccess("SELECT OutSIPRegSIPServer, OutSIPRegUserID FROM SIPServerRegistration", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 901, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /// <summary>
    /// Returns the first extension the server lists for the group. A group with no extensions, a
    /// non-integer value or a failed query gives 0, because Rows[0] on an empty table throws into
    /// the catch.
    /// </summary>
    public int GetExtensionFromGroup(String sGroupName)
    {
        DataRow drRecords = null;

        try
        {
            drRecords = DataAccess("Select Extension FROM PhoneSystemExtList WHERE GroupName=@GroupName", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                   new SqlParameter[] { SqlParam("@GroupName", sGroupName) }).Tables["dsRecords"].Rows[0];
            return (Convert.ToInt32(drRecords["Extension"].ToString()));
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 136, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// Sets Status and RecordIdTransferred on every row with that extension.
    /// </summary>
    public int SetExstensionStatus(String sStatus, String sRecordID, String sExtension)
    {
        try
        {
            DataAccess("UPDATE PhoneSystemExtList SET Status=@Status," +
                                                        "RecordIdTransferred=@RecordID" + 
                                                        " WHERE Extension=@Extension", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                                        new SqlParameter[] { SqlParam("@Status", sStatus),
                                                                             SqlParam("@RecordID", sRecordID),
                                                                             SqlParam("@Extension", sExtension) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 433, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    /**************************************************************************/
    /* GeneralConfiguration                                                  */
    /*************************************************************************/
    public System.Data.DataTable GetConfigurationSettings()
    {
        // Returns all ConfigurationSettings rows, or null on failure.
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            dtRetRecords = this.DataAccess("SELECT * FROM ConfigurationSettings", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 243, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /// <summary>
    /// A stored CallRate of 0 is replaced with 100000, so a result of 0 comes only from the catch.
    /// </summary>
    public int GetCallRate()
    {
        DataRow drRecords = null;

        try
        {
            drRecords = DataAccess("SELECT CallRate FROM ConfigurationSettings", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];
            int iVar = Convert.ToInt32(drRecords["CallRate"].ToString());
            if (iVar == 0)
                iVar = 100000;
            return (iVar);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 63, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// No value is substituted here, so a stored 0 and a failure both return 0.
    /// </summary>
    public int GetCallAnswerTimeout()
    {
        DataRow drRecords = null;        

        try
        {
            drRecords = DataAccess("SELECT CallAnswerTimeout FROM ConfigurationSettings", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];
            int iVar = Convert.ToInt32(drRecords["CallAnswerTimeout"].ToString());
            return (iVar);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 87, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// Hands out the channel group's Idle extensions in turn, using the Processed column as the
    /// marker. Example: with Idle extensions A and B, the first call returns A and B and marks A,
    /// the second returns B and marks B, and the third finds none, resets the group, returns A and
    /// B and marks A again.
    /// </summary>
    public System.Data.DataTable GetTransferNumberForAgentGroup(int iChannel)
    {
        System.Data.DataTable dtRetTransferNumber = null;
        System.Data.DataTable dtReturn = null;
        DataRow drChannelGroupMapping = null;

        try
        {
            drChannelGroupMapping = this.DataAccess("SELECT GroupName FROM ChannelGroupMapping WHERE Channel=" + iChannel, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];

            dtRetTransferNumber = this.DataAccess("Select Extension FROM PhoneSystemExtList WHERE GroupName=@GroupName AND Processed=0 AND Status='Idle'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                  new SqlParameter[] { SqlParam("@GroupName", drChannelGroupMapping["GroupName"].ToString()) }).Tables["dsRecords"];
            // Every Idle extension in the group has already been handed out, or none is Idle, so
            // Processed is cleared for the whole group and the query runs again.
            if (dtRetTransferNumber.Rows.Count <= 0)
            {
                this.DataAccess("UPDATE PhoneSystemExtList SET Processed=0 WHERE GroupName=@GroupName", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                new SqlParameter[] { SqlParam("@GroupName", drChannelGroupMapping["GroupName"].ToString()) });
                dtRetTransferNumber = this.DataAccess("Select Extension FROM PhoneSystemExtList WHERE GroupName=@GroupName AND Processed=0 AND Status='Idle'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                                      new SqlParameter[] { SqlParam("@GroupName", drChannelGroupMapping["GroupName"].ToString()) }).Tables["dsRecords"];
                // If no extension is Idle even after the reset, Rows[0] throws and the method
                // returns null.
                this.DataAccess("UPDATE PhoneSystemExtList SET Processed=1 WHERE Extension=@Extension", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                new SqlParameter[] { SqlParam("@Extension", dtRetTransferNumber.Rows[0]["Extension"].ToString()) });
            }
            else
            {
                // Only the first row the server returns is marked, although the returned table can
                // list several extensions.
                this.DataAccess("UPDATE PhoneSystemExtList SET Processed=1 WHERE Extension=@Extension", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                                new SqlParameter[] { SqlParam("@Extension", dtRetTransferNumber.Rows[0]["Extension"].ToString()) });
            }

            dtReturn = dtRetTransferNumber;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 197, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /// <summary>
    /// Puts a record back as unprocessed. GetNextRecordID picks it again once Module1.ap is below
    /// its Id, for example after a rescan sets Module1.ap to 0.
    /// </summary>
    public int ResetCallRecordRecordProcessed(String ID)
    {
        try
        {
            DataAccess("UPDATE AISRecords SET RecordProcessed=0 WHERE Id=@Id", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                       new SqlParameter[] { SqlParam("@Id", ID) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 457, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    public System.Data.DataTable GetCallerIDFromAgentGroups(String sGroupName)
    {
        System.Data.DataTable dtRetRecords = null;
        System.Data.DataTable dtReturn = null;

        try
        {
            // Returns the CallerID and UseSIPCID rows for the group, or null on failure.
            dtRetRecords = this.DataAccess("SELECT CallerID, UseSIPCID FROM AgentGroups WHERE GroupName=@GroupName", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                                           new SqlParameter[] { SqlParam("@GroupName", sGroupName) }).Tables["dsRecords"];
            dtReturn = dtRetRecords;
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 926, Module1.LOG_ERROR, e.ToString(), bDebugDB);
        }
        return dtReturn;
    }

    /// <summary>
    /// Counts the unprocessed records in all groups by loading every one of them. Both "all
    /// processed" and a failed query return 0.
    /// </summary>
    public int CheckAllRecordsAreProcessed()
    {
        System.Data.DataTable dtRetRecords = null;
        
        try
        {
            dtRetRecords = this.DataAccess("SELECT * FROM AISRecords WHERE RecordProcessed=0", (int)ApplicationDatabases.iBrivoLiaDB, 703).Tables["dsRecords"];
            
            return (dtRetRecords.Rows.Count);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 807, Module1.LOG_ERROR, e.ToString(), bDebugDB);            
        }
        return 0;
    }

    /// <summary>
    /// Uses the channel's first mapping row. Convert.ToInt16 limits GroupID to the short range, and
    /// a value outside it, a missing row or a failed query returns 0.
    /// </summary>
    public int GetGroupIDAgentGroup(int iChannel)
    {  
        DataRow drRecords = null;

        try
        {
            drRecords = DataAccess("SELECT GroupID FROM ChannelGroupMapping WHERE Channel=" + iChannel, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"].Rows[0];
            return (Convert.ToInt16(drRecords["GroupID"].ToString()));
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 157, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (0);
        }
    }

    /// <summary>
    /// Marks every record with the same CustomField4 value as processed, the current one included.
    /// A null argument becomes an empty string and matches the records whose CustomField4 is empty.
    /// </summary>
    public int MarkDuplicateCustomFieldsAsProcessed(String sCustomFeildString)
    {
        try
        {
            DataAccess("UPDATE AISRecords SET RecordProcessed=1 WHERE CustomField4=@CustomField", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                       new SqlParameter[] { SqlParam("@CustomField", sCustomFeildString) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 409, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }

    /// <summary>
    /// Returns input unchanged when bProcess is false, and "" for empty input. Otherwise it
    /// Base64-decodes input, decrypts it with TripleDES in ECB mode with PKCS7 padding using the
    /// ASCII bytes of key, and reads the result as UTF-8. Any failure, such as bad Base64, a key
    /// that is not 16 or 24 bytes long, or bad padding, returns "".
    /// </summary>
    public String Decrypt(String input, String key, Boolean bProcess)
    {
        TripleDESCryptoServiceProvider desCryptoProvider = null;
        String sRetDecryption;        
        byte[] inputByteArray = null;
        ICryptoTransform desDecrypt = null;
        byte[] result = null;

        try
        {
            if (bProcess == false)
            {
                sRetDecryption = input;
            }
            else if (String.Compare(input, "") == 0)
            {
                sRetDecryption = "";
            }
            else
            {
                inputByteArray = Convert.FromBase64String(input);
                desCryptoProvider = new TripleDESCryptoServiceProvider();

                desCryptoProvider.Key = Encoding.ASCII.GetBytes(key);
                desCryptoProvider.Mode = CipherMode.ECB;
                desCryptoProvider.Padding = PaddingMode.PKCS7;
                desDecrypt = desCryptoProvider.CreateDecryptor();
                result = desDecrypt.TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
                desCryptoProvider.Clear();

                sRetDecryption = Encoding.UTF8.GetString(result);
            }
        }
        catch (Exception)
        {
            sRetDecryption = "";
        }

        return (sRetDecryption);
    }

    /// <summary>
    /// Writes SystemStartStopFlag on the SystemID 1 row. GetNextRecordID waits for out-of-hours
    /// records only while this flag reads something other than "0", so writing "0" lets it give up.
    /// </summary>
    public int SetCallRunStopFlag(String sRunStop)
    {
        try
        {
            DataAccess("UPDATE SystemStatus SET SystemStartStopFlag=@RunStop WHERE SystemID=1", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                       new SqlParameter[] { SqlParam("@RunStop", sRunStop) });
            return (bRecordUdatedOK ? 101 : 102);
        }
        catch (Exception e)
        {
            LogMessage(iChannelDAL, 482, Module1.LOG_ERROR, e.ToString(), bDebugDB);
            return (102);
        }
    }
}

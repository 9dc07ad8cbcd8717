/*
 * Calls CDataAccessLayer directly against the shared database, with no page involved, and checks
 * what each dialer call reads or writes. DataAccess returns a DataSet whose table is named
 * dsRecords for selects, and null for updates and for failures. bRecordUdatedOK tells those two
 * null cases apart. Other tests cover record handout by channel, status writes, settings result
 * codes, round-robin transfer extensions, and queries on a given connection string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Xunit;

namespace Dialer.Tests
{
    // The data access and the Predictive Dialer's public calls of CDataAccessLayer.
    public class DataLayerTests : IClassFixture<Database>
    {
        /// <summary>
        /// Creates the shared mutex only once per run before each new data layer, as the page tests
        /// do.
        /// </summary>
        static CDataAccessLayer Dal() { CDataAccessLayer.mtxCounterDataAccess = CDataAccessLayer.mtxCounterDataAccess ?? new Mutex(); return new CDataAccessLayer(); }

        [Fact]
        public void DataAccessSelectsAndExecutesWithAndWithoutParameters()
        {
            var dal = Dal();
            // The iBrivoLiaDB value selects, and iBrivoLiaDBUpdate executes without returning
            // rows.
            var seeded = dal.DataAccess("SELECT TOP 1 * FROM SystemStatus", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
            Assert.Equal("STOPPED", seeded.Rows[0]["SystemStatus"]);
            Assert.Equal("EEEE", Database.Scalar("SELECT Max FROM Adi"));

            // The parameter value contains a quote and is stored and found again unchanged. The
            // update returns null and sets the success flag.
            Assert.Null(dal.DataAccess("INSERT INTO Campaigns (CampaignName) VALUES (@Name)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new[] { new SqlParameter("@Name", "O'Brien") }));
            Assert.True(dal.bRecordUdatedOK);
            var found = dal.DataAccess("SELECT CampaignName FROM Campaigns WHERE CampaignName=@Name", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, new[] { new SqlParameter("@Name", "O'Brien") }).Tables["dsRecords"];
            Assert.Equal(1, found.Rows.Count);

            // A failing query also returns null but clears the flag, so callers must read the flag
            // to tell failure from an update.
            Assert.Null(dal.DataAccess("SELECT * FROM NoSuchTable", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL));
            Assert.False(dal.bRecordUdatedOK);
        }

        [Fact]
        public void GetAISEntryHandsOutTheGroupsRecordsInOrderAndCompletesTheList()
        {
            // Channel 3 maps to Sales. Spring holds two Sales records, and a Support record in
            // another list must never be handed out on this channel.
            Database.Execute("INSERT INTO ChannelGroupMapping (Channel, GroupID, GroupName) VALUES (3, 1, 'Sales')");
            Database.Execute("INSERT INTO CallLists (CallListName, Records, RecordsProcessed, Status, GroupName) VALUES ('Spring', 2, 0, 'Activated', 'Sales')");
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, RecordProcessed, CallList, GroupName) VALUES ('2125550101', 0, 'Spring', 'Sales'), ('2125550102', 0, 'Spring', 'Sales'), ('3125550103', 0, 'Other', 'Support')");
            var dal = Dal();
            Module1.ap = 0;

            // Each call returns the group's next unprocessed record in insertion order, and the
            // list stays Activated while records remain.
            Assert.Equal("2125550101", dal.GetAISEntry(3).Rows[0]["AISPhoneNumber"]);
            Assert.Equal("Activated", Database.Scalar("SELECT Status FROM CallLists WHERE CallListName='Spring'"));
            Assert.Equal("2125550102", dal.GetAISEntry(3).Rows[0]["AISPhoneNumber"]);
            // Handing out the last record marks the list Complete with RecordsProcessed set to 2.
            Assert.Equal("Complete", Database.Scalar("SELECT Status FROM CallLists WHERE CallListName='Spring'"));
            Assert.Equal("2", Database.Scalar("SELECT RecordsProcessed FROM CallLists WHERE CallListName='Spring'"));
            // When no records are left, the result is an empty table, and an unmapped channel such
            // as 9 also gets one.
            Assert.Equal(0, dal.GetAISEntry(3).Rows.Count);
            Assert.Equal(0, dal.GetAISEntry(9).Rows.Count);
        }

        [Fact]
        public void GetAISEntrySkipsNumbersOutsideTheirTimeZonesHours()
        {
            int hour = DateTime.UtcNow.Hour;
            Database.Execute("INSERT INTO ChannelGroupMapping (Channel, GroupID, GroupName) VALUES (4, 2, 'Zones')");
            // Area code 415 gets offset 0 and a window that starts and ends on the next UTC hour.
            // At 14 UTC, for example, the window is 15 to 15, so the current hour falls outside
            // it. Area code 212 is allowed from 0 to 23.
            Database.Execute("INSERT INTO TimeZones (AreaCode, TimeZone, StartTime, EndTime) VALUES ('415', '0', " + (hour + 1) % 24 + ", " + (hour + 1) % 24 + "), ('212', '0', 0, 23)");
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, RecordProcessed, CallList, GroupName) VALUES ('4155550100', 0, 'Zoned', 'Zones'), ('2125550100', 0, 'Zoned', 'Zones')");
            Module1.ap = 0;
            Assert.Equal("2125550100", Dal().GetAISEntry(4).Rows[0]["AISPhoneNumber"]);
            // The skipped number is left unprocessed rather than marked as used.
            Assert.Equal("0", Database.Scalar("SELECT RecordProcessed FROM AISRecords WHERE AISPhoneNumber='4155550100'"));
        }

        [Fact]
        public void TheDialersStatusCallsWriteTheirTables()
        {
            var dal = Dal();
            Database.Execute("INSERT INTO ChannelStatus (ChannelID) VALUES (1)");
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, RecordProcessed, CustomField4) VALUES ('5550001', 0, 'dup'), ('5550002', 0, 'dup'), ('5550003', 0, 'other')");
            string id = Database.Scalar("SELECT Id FROM AISRecords WHERE AISPhoneNumber='5550001'");

            // The values are passed as text and stored as typed columns: the start time becomes a
            // DateTime and "60" becomes the integer CallLength.
            dal.RecordCallDetails("5550001", "12/14/2026 5:03:07 PM", "12/14/2026 5:04:07 PM", "60", "EV_CALL_ANSWERED", "1", "0", id);
            var call = Database.Query("SELECT * FROM CallRecords").Rows[0];
            Assert.Equal(new DateTime(2026, 12, 14, 17, 3, 7), call["CallStartTime"]);
            Assert.Equal(60, call["CallLength"]);

            dal.ChannelStatus("1", id, "Ann", "2", "EV_DIALING", "hello");
            Assert.Equal("EV_DIALING", Database.Scalar("SELECT ChannelStatus FROM ChannelStatus WHERE ChannelID=1"));

            dal.SystemStatus("5", "2", "RUNNING", "Dialing");
            Assert.Equal("5", Database.Scalar("SELECT TotalsCalls FROM SystemStatus"));
            dal.SetSystemStatusAndReason("STOPPED", "Done");
            Assert.Equal("Done", Database.Scalar("SELECT Reason FROM SystemStatus"));

            dal.UpdateAISRecord(id, "1", "12/14/2026 5:04:07 PM", "Sale", "Transfer To Agent", "EV_CALL_ANSWERED");
            var rec = Database.Query("SELECT * FROM AISRecords WHERE Id=" + id).Rows[0];
            Assert.Equal("Transfer To Agent", rec["ASRText"]);
            Assert.Equal(1, rec["RecordProcessed"]);
            // The reset returns the record to unprocessed so it can be handed out again.
            dal.ResetCallRecordRecordProcessed(id);
            Assert.Equal("0", Database.Scalar("SELECT RecordProcessed FROM AISRecords WHERE Id=" + id));

            // Every record that shares the CustomField4 value is marked processed, and records
            // with other values are left alone.
            dal.MarkDuplicateCustomFieldsAsProcessed("dup");
            Assert.Equal("2", Database.Scalar("SELECT COUNT(*) FROM AISRecords WHERE CustomField4='dup' AND RecordProcessed=1"));
            Assert.Equal("0", Database.Scalar("SELECT RecordProcessed FROM AISRecords WHERE CustomField4='other'"));

            // The call returns 101 here, the same code SetExstensionStatus returns after its
            // update, and GetCallRunStopFlag reads the stored flag back.
            Assert.Equal(101, dal.SetCallRunStopFlag("1"));
            Assert.Equal(1, dal.GetCallRunStopFlag());
            dal.SetCallRunStopFlag("0");
            Assert.Equal(0, dal.GetCallRunStopFlag());
        }

        [Fact]
        public void TheDialersSettingsCallsApplyTheirRules()
        {
            var dal = Dal();
            // Before the settings are changed, GetCallRate returns 100000. After CallRate is set
            // to 40, it returns 40.
            Assert.Equal(100000, dal.GetCallRate());
            Database.Execute("UPDATE ConfigurationSettings SET CallRate=40, CallTimeout=5");
            Assert.Equal(40, dal.GetCallRate());
            // With a 5-minute CallTimeout, a start 6 minutes ago gives 901 and a start 4 minutes
            // ago gives 902.
            Assert.Equal(901, dal.GetCallTimeout(DateTime.Now.AddMinutes(-6)));
            Assert.Equal(902, dal.GetCallTimeout(DateTime.Now.AddMinutes(-4)));

            Database.Execute("INSERT INTO StartStopTimes (StartTime, EndTime) VALUES ('" + DateTime.Now.AddHours(2).ToString("MM/dd/yyyy HH:mm:ss") + "', '" + DateTime.Now.AddHours(3).ToString("MM/dd/yyyy HH:mm:ss") + "')");
            // A window two to three hours ahead gives 802.
            Assert.Equal(802, dal.GetStartStopTimeResult());
            Database.Execute("INSERT INTO StartStopTimes (StartTime, EndTime) VALUES ('" + DateTime.Today.ToString("MM/dd/yyyy") + " 0:00:00', '" + DateTime.Today.ToString("MM/dd/yyyy") + " 23:59:00')");
            // Adding a window that covers today up to 23:59 gives 801, so one row covering the
            // current time is enough even when another row does not.
            Assert.Equal(801, dal.GetStartStopTimeResult());
        }

        [Fact]
        public void TransferNumbersGoRoundRobinOverTheGroupsIdleExtensions()
        {
            Database.Execute("INSERT INTO ChannelGroupMapping (Channel, GroupID, GroupName) VALUES (7, 3, 'Closers')");
            // Channel 7 maps to Closers, which has two idle extensions, one busy extension, and an
            // idle extension in another group.
            Database.Execute("INSERT INTO PhoneSystemExtList (Extension, GroupName, Status, Processed) VALUES ('201', 'Closers', 'Idle', 0), ('202', 'Closers', 'Idle', 0), ('203', 'Closers', 'Busy', 0), ('301', 'Others', 'Idle', 0)");
            var dal = Dal();
            // The calls alternate between the idle extensions 201 and 202, and skip busy 203 and
            // the other group's 301.
            Assert.Equal("201", dal.GetTransferNumberForAgentGroup(7).Rows[0]["Extension"]);
            Assert.Equal("202", dal.GetTransferNumberForAgentGroup(7).Rows[0]["Extension"]);
            Assert.Equal("201", dal.GetTransferNumberForAgentGroup(7).Rows[0]["Extension"]);

            // The status and transferred record id are stored on the extension. Once 202 is busy,
            // only 201 is left to hand out.
            Assert.Equal(101, dal.SetExstensionStatus("Busy", "42", "202"));
            Assert.Equal("Busy,42", string.Join(",", Database.Query("SELECT Status, RecordIdTransferred FROM PhoneSystemExtList WHERE Extension='202'").Rows[0].ItemArray));
            Assert.Equal("201", dal.GetTransferNumberForAgentGroup(7).Rows[0]["Extension"]);
        }

        [Fact]
        public void DataAccessMSDynamicsRunsOnTheConnectionStringItIsGiven()
        {
            var dal = Dal();
            // The connection string is passed in, and the result uses the same dsRecords table
            // name as DataAccess.
            var ds = dal.DataAccessMSDynamics("SELECT Language FROM AgentInterfaceLanguage", (int)ApplicationDatabases.iBrivoLiaDB, "Server=127.0.0.1;Initial Catalog=PrileDorDialer;User ID=sa;Password=;");
            Assert.Equal("English", ds.Tables["dsRecords"].Rows[0][0]);
            // Port 1 with a two-second timeout cannot connect, and the call returns null instead
            // of throwing.
            Assert.Null(dal.DataAccessMSDynamics("SELECT 1", (int)ApplicationDatabases.iBrivoLiaDB, "Server=127.0.0.1,1;Initial Catalog=PrileDorDialer;User ID=sa;Password=;Connect Timeout=2"));
        }
    }
}

/*
 * Drives the agent pages through their buttons inside Ui.Run and then checks the tables the dialer
 * reads. Modals records the last message box text and each dialog opened. The first test builds a
 * group, maps a channel and two extensions to it, and then calls the data layer on that channel.
 * The other tests check agent flags and the per-agent counts in the performance grid. All tests
 * share the Database fixture, so the agent test empties Agents when it finishes.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The agent pages as Form1 opens them.
    public class AgentPageTests : IClassFixture<Database>
    {
        [Fact]
        public void AGroupWithAChannelAndAnExtensionIsWhatTheDialerDialsAndTransfersWith()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    // The extension set here is the one activity is logged under, which is checked
                    // against AgentsActivityLog after the page closes.
                    var page = new ChildAgentGroupsPredictiveAlgorithm { sCCMAgentExtension = "700" };
                    page.Show();
                    // Clicking Add before anything is filled in must stop at the empty-name check.
                    page.teAgentGroups.bAdd.PerformClick();
                    Assert.Equal("Please enter the 'Group Name'.", modals.Last);
                    page.teAgentGroups.Fill("Closers", "1", "5550100", "0", "Round Robin");
                    page.teAgentGroups.bAdd.PerformClick();
                    // The second Add repeats the name Closers, so it must hit the uniqueness check
                    // instead of inserting a second group.
                    page.teAgentGroups.bAdd.PerformClick();
                    Assert.Equal("Please enter a unique 'Group Name'.", modals.Last);

                    page.teChannels.Fill("5", "Closers");
                    page.teChannels.bAdd.PerformClick();
                    page.teExtensions.Fill("301", "Closers");
                    page.teExtensions.bAdd.PerformClick();
                    page.teExtensions.Fill("302", "Closers");
                    page.teExtensions.bAdd.PerformClick();
                    page.Close();
                }
            });
            // Channel 5 resolves to Closers only because its mapping row carries the same GroupID
            // as the group row.
            Assert.Equal(Database.Scalar("SELECT GroupID FROM AgentGroups WHERE GroupName='Closers'"), Database.Scalar("SELECT GroupID FROM ChannelGroupMapping WHERE Channel=5"));
            Assert.Equal("Added agent group [Closers]", Database.Scalar("SELECT Activity FROM AgentsActivityLog WHERE Extension='700' ORDER BY Id"));
            // This unprocessed record for Closers gives GetAISEntry(5) a record to return.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, RecordProcessed, CallList, GroupName) VALUES ('5558001', 0, 'Team', 'Closers')");
            // The shared mutex is created only when no earlier test has created it, so every test
            // in the run uses the same one.
            CDataAccessLayer.mtxCounterDataAccess = CDataAccessLayer.mtxCounterDataAccess ?? new Mutex();
            Module1.ap = 0;
            var dal = new CDataAccessLayer();
            Assert.Equal("5558001", dal.GetAISEntry(5).Rows[0]["AISPhoneNumber"]);
            // Two calls on the same channel return 301 and then 302, so the group's extensions are
            // handed out in turn.
            Assert.Equal("301", dal.GetTransferNumberForAgentGroup(5).Rows[0]["Extension"]);
            Assert.Equal("302", dal.GetTransferNumberForAgentGroup(5).Rows[0]["Extension"]);
        }

        [Fact]
        public void AnAgentWithBothFlagsIsWhoMayLogInToTheDashboard()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildAgentAdministration();
                    page.Show();
                    // The last two values are the flags the query below reads. Agent 800 gets both
                    // flags, and 801 gets only the first.
                    page.teAgents.Fill("800", "supervisor", "s3cret", "1", "1");
                    page.teAgents.bAdd.PerformClick();
                    page.teAgents.Fill("801", "agent", "pw", "1", "0");
                    page.teAgents.bAdd.PerformClick();
                    // The extension 801 is reused with a different username, and the page rejects
                    // it on extension alone.
                    page.teAgents.Fill("801", "again", "pw", "0", "0");
                    page.teAgents.bAdd.PerformClick();
                    Assert.Equal("Please enter a unique 'Extension'.", modals.Last);
                    page.Close();
                }
            });
            Assert.Equal("800", Database.Scalar("SELECT Extension FROM Agents WHERE LoginRequired=1 AND CallCenterManagerFlag=1 AND Username='supervisor' AND Password='s3cret'"));
            // Only one row has both flags, so agent 801 with one flag is not counted.
            Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM Agents WHERE LoginRequired=1 AND CallCenterManagerFlag=1"));
            // Agents is emptied so the shared fixture does not carry these rows into other tests.
            Database.Execute("DELETE FROM Agents");
        }

        [Fact]
        public void ThePerformanceGridCountsEachAgentsRecordsAndOpensTheirDetails()
        {
            // Agent 210 has three processed records, two of them transfers, with dispositions
            // Sale, NULL and empty. Agent 220 has one processed and one unprocessed transfer.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, RecordProcessed, AgentExtension, ASRText, Disposition) VALUES " +
                "('1', 1, '210', 'Transfer To Agent', 'Sale'), ('2', 1, '210', 'Transfer To Agent', NULL), ('3', 1, '210', 'x', ''), ('4', 1, '220', 'Transfer To Agent', 'Sale'), ('5', 0, '220', 'Transfer To Agent', 'Sale')");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildAgentPerformanceSystemReports();
                    page.Show();
                    var rows = page.dgvAgentPerformance.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", ((DataRowView)r.DataBoundItem).Row.ItemArray)).ToList();
                    // The columns are extension, processed records, transfers and non-empty
                    // dispositions. For 210 that gives 3, 2 and 1. For 220 the unprocessed record
                    // is left out, which gives 1, 1 and 1.
                    Assert.Equal(new[] { "210,3,2,1", "220,1,1,1" }, rows);
                    // OnDialog runs as the details dialog opens and checks that it received the
                    // extension of the row that was double-clicked.
                    modals.OnDialog = d => Assert.Equal(220, d.Field<int>("iAgentExtension"));
                    // The arguments are column 0 and row 1, which is the 220 row.
                    page.RaiseWith("dgvAgentPerformance_CellDoubleClick", new DataGridViewCellEventArgs(0, 1));
                    Assert.IsType<AgentPerformanceDetails>(modals.Dialogs.Single());
                    page.Close();
                }
            });
        }
    }
}

/*
 * Opens Form1 the way the application starts it, then checks its loading, the start and stop
 * controls, its timers, every navigation item, the login prompt and the connection dialog.
 * LicensedDatabase prepares the database by calling Form1's private SetMaxAgentInterfaces through
 * reflection before the class's tests run, while LicenceGateTests uses the plain Database fixture
 * to show the start stopping at the gate. MainWindow holds the shared helpers: Pump runs the
 * message loop until a condition holds or a deadline passes, Open shows Form1 and waits for it to
 * settle, and Item fetches a ribbon item by field name. Tests change timer-driven state in the
 * database and then raise the timer handlers directly instead of waiting for them.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Dialer.Tests
{
    // The main window, begun behind the licence gate: the fixture does what the Predictive
    // Dialer does at its launch, through Form1's own SetMaxAgentInterfaces.
    public class LicensedDatabase : Database
    {
        public LicensedDatabase()
        {
            // Passes 8 to SetMaxAgentInterfaces, and using disposes the short-lived Form1 once the
            // call returns. If the method is renamed, GetMethod returns null and the Invoke call
            // throws.
            Ui.Run(() => { using (var f = new Form1()) f.GetType().GetMethod("SetMaxAgentInterfaces", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { 8 }); });
        }
    }

    public static class MainWindow
    {
        // Lets the window's events and timers run until the condition holds.
        public static void Pump(Func<bool> until, int milliseconds = 15000)
        {
            // Polls every 20 ms, letting DoEvents run the pending messages and timers on this
            // thread. The condition is checked once more after the loop, so a timeout fails with
            // "timed out"; the default limit is 15000 ms.
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(until(), "timed out");
        }

        // Shows Form1 as the start does and waits until it has loaded its first page.
        public static Form1 Open(Modals modals)
        {
            var f = new Form1();
            f.Show();
            // Waits for any of three outcomes: the form is disposed, an MDI child page is visible,
            // or a message was shown while the form is hidden. Because && binds tighter than ||,
            // the last clause needs both of its parts.
            Pump(() => f.IsDisposed || f.MdiChildren.Any(c => c.Visible) || modals.Messages.Count > 0 && !f.Visible);
            return f;
        }

        public static RibbonItem Item(Form1 f, string name) => f.Field<RibbonItem>(name);
    }

    public class LicenceGateTests : IClassFixture<Database>
    {
        [Fact]
        public void TheStartStopsAtTheLicenceGateOnTheSeededDatabase()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var f = MainWindow.Open(modals);
                    // After Open the form may still be closing, so the test waits until it is
                    // disposed or hidden. Exactly one message, the launch request, must have been
                    // shown.
                    MainWindow.Pump(() => f.IsDisposed || !f.Visible);
                    Assert.StartsWith("Please launch the Predictive Dialer", modals.Messages.Single());
                }
            });
        }
    }

    public class MainWindowTests : IClassFixture<LicensedDatabase>
    {
        [Fact]
        public void LoadingRunsTheSchemaChecksFillsTheCountersAndShowsTheOverview()
        {
            // Dropping HuntStrategy before the form loads lets the test see the schema check add
            // it back: the column count is 1 afterwards.
            Database.Execute("ALTER TABLE AgentGroups DROP COLUMN HuntStrategy");
            // Total calls is expected to be the sum of RecordsProcessed, 7 + 5 = 12. The dialing
            // and ringing channels count as active, giving 2, and two of the three agents are
            // ready, giving 2 waiting.
            Database.Execute("INSERT INTO CallLists (CallListName, RecordsProcessed, Status) VALUES ('Alpha', 7, 'Deactivated'), ('Beta', 5, 'Deactivated')");
            Database.Execute("INSERT INTO ChannelStatus (ChannelID, ChannelStatus) VALUES (1, 'EV_DIALING'), (2, 'EV_RINGING'), (3, 'EV_IDLE')");
            Database.Execute("INSERT INTO AdiInstances (Extension, Status) VALUES ('101', 'Ready to receive calls'), ('102', 'Ready to receive calls'), ('103', 'Logged out')");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var f = MainWindow.Open(modals);
                    Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME='AgentGroups' AND COLUMN_NAME='HuntStrategy'"));
                    Assert.IsType<ChildGeneralOverview>(f.MdiChildren.Single(c => c.Visible));
                    Assert.Equal("12", f.Field<RibbonTextBox>("txtTotalCalls").TextBoxText);
                    // The channel and agent counters are filled after the total, so the test waits
                    // for them instead of reading them at once.
                    MainWindow.Pump(() => f.Field<RibbonTextBox>("txtActiveChannels").TextBoxText == "2" && f.Field<RibbonTextBox>("txtAgentsWaitingForCalls").TextBoxText == "2");
                    f.Close();
                }
            });
        }

        [Fact]
        public void StartCallsNeedsAnActivatedListAndAnAgentGroupThenStopAndDisconnectSetTheirFlags()
        {
            // With every list deactivated and every group deleted, the first click meets both
            // missing prerequisites, and the list check is reported first.
            Database.Execute("UPDATE CallLists SET Status='Deactivated'");
            Database.Execute("DELETE FROM AgentGroups");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var f = MainWindow.Open(modals);
                    var start = MainWindow.Item(f, "bStartCalls");
                    // Each attempt sets Enabled to true before PerformClick, so the prerequisite
                    // checks run whatever state the button was left in.
                    start.Enabled = true;
                    start.PerformClick();
                    Assert.StartsWith("Please activate a call list", modals.Last);

                    Database.Execute("INSERT INTO CallLists (CallListName, Status) VALUES ('Gamma', 'Activated')");
                    start.Enabled = true;
                    start.PerformClick();
                    Assert.StartsWith("Please add an Agent Group", modals.Last);
                    // A refused start leaves SystemStartStopFlag at 0. With an activated list and
                    // an enabled group the flag becomes 1, Stop returns it to 0, and the confirmed
                    // disconnect sets DisconnectAllCallsFlag to 1.
                    Assert.Equal("0", Database.Scalar("SELECT SystemStartStopFlag FROM SystemStatus"));

                    Database.Execute("INSERT INTO AgentGroups (GroupName, Enabled) VALUES ('Sales', 1)");
                    start.Enabled = true;
                    start.PerformClick();
                    Assert.Equal("1", Database.Scalar("SELECT SystemStartStopFlag FROM SystemStatus"));

                    MainWindow.Item(f, "bStopCalls").PerformClick();
                    Assert.Equal("0", Database.Scalar("SELECT SystemStartStopFlag FROM SystemStatus"));

                    modals.Answer = DialogResult.Yes;
                    f.Field<ToolStripMenuItem>("toolStripDisconnectAllCallStopDialer").PerformClick();
                    Assert.Equal("1", Database.Scalar("SELECT DisconnectAllCallsFlag FROM SystemStatus"));
                    f.Close();
                }
            });
        }

        [Fact]
        public void ImportantInformationIsShownOnceANewInstantMessageRaisesTheCounterAndTheTitleCountsTheTrialDays()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var f = MainWindow.Open(modals);
                    Database.Execute("UPDATE SystemStatus SET ImportantInformation='Channel 3 is down'");
                    // The tick handler is raised twice, but the text must be shown only once,
                    // after which the column is cleared to an empty string.
                    f.Raise("tmrGraphCallRecords_Tick_1");
                    f.Raise("tmrGraphCallRecords_Tick_1");
                    Assert.Equal(1, modals.Messages.Count(m => m == "Channel 3 is down"));
                    Assert.Equal("", Database.Scalar("SELECT ImportantInformation FROM SystemStatus"));

                    // The message is dated one minute after GETDATE(), so it is later than the
                    // form's load when tmrCheckIM_Tick runs. The counter must then read 1 and be
                    // enabled.
                    Database.Execute("INSERT INTO InstantMessaging (MessageDateTime, FromAgent, ToAgent, Message) VALUES (DATEADD(mi, 1, GETDATE()), '101', 'CCM', 'Need help')");
                    f.Raise("tmrCheckIM_Tick");
                    var counter = MainWindow.Item(f, "rlInstantMessageCounter");
                    Assert.Equal("1", counter.Text);
                    Assert.True(counter.Enabled);

                    f.Raise("tmrCheckDaysLeft_Tick");
                    // Only the end of the title is checked, so the text before the trial-days
                    // suffix may vary.
                    Assert.EndsWith(" - Trial days left, (44) days", f.Text);
                    f.Close();
                }
            });
        }

        [Fact]
        public void EveryRibbonButtonOrbItemAndMenuItemOpensItsPage()
        {
            // Maps each Form1 field name to the MDI page type it should show; several pages can be
            // reached from both a ribbon button and an orb item.
            var pages = new (string item, Type page)[]
            {
                ("rbOverView", typeof(ChildGeneralOverview)), ("rbCallLists", typeof(ChildAnalyzeCallLists)), ("rbManageCallLists", typeof(ChildManageCallLists)),
                ("rbBackedCallLists", typeof(ChildBackupCallLists)), ("rbSearchCallLists", typeof(ChildSearchCallListsRecordings)), ("rbCampaigns", typeof(ChildCampaigns)),
                ("rbScheduling", typeof(CallListScheduler)), ("rbAgentPerformanceGrid", typeof(ChildAgentPerformanceSystemReports)), ("rbAgentGroupsPdAlg", typeof(ChildAgentGroupsPredictiveAlgorithm)),
                ("ribbonButton4", typeof(ChildAgentView)), ("rbAdministrateAgents", typeof(ChildAgentAdministration)), ("rbCallRecordsReports", typeof(ChildCallRecords)),
                ("rbEmailManager", typeof(ChildEmailManager)), ("rbSettings", typeof(ChildSystemSettings)), ("rbAgentScriptsLabels", typeof(ChildAgentScriptsCustomLabels)),
                ("rbCustomFields", typeof(ChildCustomLabels)), ("rbInstantMessaging", typeof(ChildInstantMessaging)),
                ("rbOrbAgentCCMAdministration", typeof(ChildAgentAdministration)), ("romAgentGroupsPredictiveDialingAlgorithm", typeof(ChildAgentGroupsPredictiveAlgorithm)),
                ("romAgentPerformanceGridReports", typeof(ChildAgentPerformanceSystemReports)), ("romBackedUpCallLists", typeof(ChildBackupCallLists)), ("romCallListGraphs", typeof(ChildAnalyzeCallLists)),
                ("romCallRecords", typeof(ChildCallRecords)), ("romManageCallLists", typeof(ChildManageCallLists)), ("romSystemOverView", typeof(ChildGeneralOverview)),
                ("romSearchCallLists", typeof(ChildSearchCallListsRecordings)), ("romViewAgents", typeof(ChildAgentView)), ("rmOrbSettings", typeof(ChildSystemSettings)),
                ("rmOrbEmailManager", typeof(ChildEmailManager)), ("rOrbAgentScriptsCustomLabels", typeof(ChildAgentScriptsCustomLabels)), ("rbOrbCustomFields", typeof(ChildCustomLabels)),
                ("rbOrbInstantMessaging", typeof(ChildInstantMessaging)), ("rbOrbCampaigns", typeof(ChildCampaigns)), ("rbOrbScheduling", typeof(CallListScheduler)),
            };
            // These items open modal dialogs rather than pages. A field may be a RibbonItem or a
            // ToolStripMenuItem, so it is read by reflection and clicked according to its runtime
            // type.
            var dialogs = new (string item, Type dialog)[]
            {
                ("rbMnuDispositions", typeof(AgentDispositions)), ("rbMnuConfigureSurveyQuestions", typeof(ConfigureSurvey)),
                ("configurationFileToolStripMenuItem", typeof(SQLConnectionInformationLaunchFromApp)), ("addCallRecordsManuallyToolStripMenuItem", typeof(ViewCallRecord)),
                ("callListBatchProcessingToolStripMenuItem", typeof(CallListBatchProcessing)), ("mnuGenerateSequentialCallList", typeof(GenerateSequentialCallList)),
                ("configureSurveyQuestionsToolStripMenuItem", typeof(ConfigureSurvey)), ("configureDispositionsToolStripMenuItem", typeof(AgentDispositions)),
                ("gridViewDispositionsToolStripMenuItem", typeof(GridViewDisposition)),
            };
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var f = MainWindow.Open(modals);
                    foreach (var (item, page) in pages)
                    {
                        MainWindow.Item(f, item).PerformClick();
                        // Waits up to 5 seconds for a visible child of the expected type.
                        MainWindow.Pump(() => f.MdiChildren.Any(c => c.Visible && c.GetType() == page), 5000);
                        // No page has a close box: Form1 alone closes a page and makes it anew.
                        Assert.False(f.MdiChildren.First(c => c.Visible && c.GetType() == page).ControlBox);
                    }
                    foreach (var (item, dialog) in dialogs)
                    {
                        var o = f.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        if (o is RibbonItem r) r.PerformClick(); else ((ToolStripMenuItem)o).PerformClick();
                        // The last dialog recorded by Modals must be of the listed type.
                        Assert.IsType(dialog, modals.Dialogs.Last());
                    }
                    f.Close();
                }
            });
        }

        [Fact]
        public void TheLoginIsAskedForARefusedPairIsToldAndClosingLogsTheLogout()
        {
            // LoginRequired on this manager row makes Form1 ask for a login during Open. The row
            // is deleted in finally, so later tests in the class start without it.
            Database.Execute("INSERT INTO Agents (Extension, Username, Password, LoginRequired, CallCenterManagerFlag) VALUES ('500', 'manager', 'pw', 1, 1)");
            try
            {
                Ui.Run(() =>
                {
                    using (var modals = new Modals())
                    {
                        int tries = 0;
                        // The handler answers the LogIn dialog first with a wrong password, which
                        // is refused with a single message, and then with the right one, so it
                        // runs exactly twice.
                        modals.OnDialog = d =>
                        {
                            var login = Assert.IsType<LogIn>(d);
                            login.txtUsername.Text = "manager";
                            login.txtPassword.Text = tries++ == 0 ? "wrong" : "pw";
                            login.bLogIn.PerformClick();
                        };
                        var f = MainWindow.Open(modals);
                        Assert.Equal(2, tries);
                        Assert.StartsWith("The username or password you entered does not match", modals.Messages.Single());
                        f.Close();
                    }
                });
                // Closing the form writes a Logout after the Login, both under extension 500, in
                // Id order.
                Assert.Equal("Login,Logout", string.Join(",", Database.Query("SELECT Activity FROM AgentsActivityLog WHERE Extension='500' ORDER BY Id").Rows.Cast<DataRow>().Select(r => r[0])));
            }
            finally
            {
                Database.Execute("DELETE FROM Agents");
            }
        }

        [Fact]
        public void TheConfigurationDialogWritesASettingCDataAccessLayerConnectsWith()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var dialog = new SQLConnectionInformationLaunchFromApp();
                    // An empty handler lets any dialog the configuration form opens return without
                    // input.
                    modals.OnDialog = d => { };
                    dialog.Show();
                    // The address is filled in after Show, so Pump waits for the value that the
                    // finally block below restores.
                    MainWindow.Pump(() => dialog.txtSQLIPAddress.Text == "127.0.0.1");
                    dialog.txtSQLIPAddress.Text = "";
                    dialog.bUpdate.PerformClick();
                    Assert.Equal("Please enter the IP address of the SQL Server.", modals.Last);
                    // bIPUpdated stays false when validation fails and turns true once a valid
                    // address is saved.
                    Assert.False(dialog.bIPUpdated);

                    dialog.txtSQLIPAddress.Text = "localhost";
                    dialog.txtSQLPassword.Text = "secret";
                    dialog.bUpdate.PerformClick();
                    Assert.True(dialog.bIPUpdated);
                }
            });
            var key = Registry.CurrentUser.OpenSubKey("PrileDorCallCenterManager", true);
            try
            {
                Assert.Equal("localhost", key.GetValue("SQLIPAddress"));
                var dal = new CDataAccessLayer();
                // The password is stored encrypted, so Decrypt must give back the typed text.
                Assert.Equal("secret", dal.Decrypt(key.GetValue("SQLPassword").ToString(), "YOUR_16_CHAR_KEY", true));
                // A real query must then succeed, and the connection string it reports must name
                // the new server. This shows that CDataAccessLayer reads the saved setting.
                Assert.NotNull(dal.DataAccess("SELECT Max FROM Adi", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL));
                Assert.Contains("Server=localhost;", dal.sReturnDBDispositionConn);
            }
            finally
            {
                key.SetValue("SQLIPAddress", "127.0.0.1");
                key.SetValue("SQLPassword", "");
            }
        }
    }
}

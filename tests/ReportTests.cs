/*
 * Checks the call records page's reports, record loading and search against rows the constructor
 * seeds once per class. It also checks the messages and dialogs the page raises. Every test drives
 * the page inside Ui.Run, so all form work happens on the one UI thread, and it creates Modals
 * inside that action so its timer ticks on that thread. Run selects a report by its text, raises
 * the Run handler and flattens the grid's table into comma-joined rows. That lets each assertion
 * compare plain strings.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The Call Records/System Reports page as Form1 opens it.
    public class ReportTests : IClassFixture<Database>
    {
        public ReportTests()
        {
            // xUnit builds a new instance for every test while the Database fixture loads once per
            // class, so this guard keeps the seed rows from being inserted again by the second and
            // third test.
            if (Database.Scalar("SELECT COUNT(*) FROM AISRecords") != "0")
                return;
            // Transferred: 301 twice (Spring/Promo: Sale, No Sale), 302 once (Fall/Holiday: Sale); one not answered; one outside the period.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, CallList, Campaign, RecordProcessed, ProcessedDateTime, ASRText, Disposition, AgentExtension, CallSystemStatus) VALUES " +
                "('5550001', 'Spring', 'Promo', 1, '12/02/2026 9:00:00 AM', 'Transfer To Agent', 'Sale', '301', 'EV_CALL_ANSWERED'), " +
                "('5550002', 'Spring', 'Promo', 1, '12/02/2026 9:05:00 AM', 'Transfer To Agent', 'No Sale', '301', 'EV_CALL_ANSWERED'), " +
                "('5550003', 'Fall', 'Holiday', 1, '12/02/2026 9:10:00 AM', 'Transfer To Agent', 'Sale', '302', 'EV_CALL_ANSWERED'), " +
                "('5550004', 'Spring', 'Promo', 1, '12/02/2026 9:15:00 AM', NULL, NULL, NULL, 'EV_CALL_NOT_ANSWERED'), " +
                "('5550005', 'Spring', 'Promo', 1, '11/20/2026 9:15:00 AM', 'Transfer To Agent', 'Sale', '301', 'EV_CALL_ANSWERED')");
            // Agent 300 logs in and out two and a half hours apart. The third row is an activity
            // that is neither a login nor a logout.
            Database.Execute("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES ('300', '12/02/2026 9:00:00 AM', 'Login', 0), ('300', '12/02/2026 11:30:00 AM', 'Logout', 0), ('300', '12/02/2026 10:00:00 AM', 'Update Email [x]', 0)");
            // Builds 120 call records, each i minutes older than now. The ones where i is a
            // multiple of 3 (0, 3, …, 117) are the 40 bad calls counted in the search test.
            for (int i = 0; i < 120; i++)
                Database.Execute("INSERT INTO CallRecords (TelNumberDialed, CallStartTime, CallTermStatus, CallRecordID) VALUES ('555" + i.ToString("D4") + "', DATEADD(mi, -" + i + ", GETDATE()), '" + (i % 3 == 0 ? "EV_CALL_BAD" : "EV_CALL_ANSWERED") + "', " + (1000 + i) + ")");
        }

        /// <summary>
        /// Opens the page, lets its first load fill the grid, then sets a period whose only seeded
        /// day is the day of the first four AIS rows.
        /// </summary>
        static ChildCallRecords Open()
        {
            var page = new ChildCallRecords();
            page.Show();
            // The period is changed only after the grid holds rows, so the initial load is over
            // before the test touches the pickers.
            MainWindow.Pump(() => page.Field<DataGridView>("dgCallRecords").Rows.Count > 0);
            page.Field<DateTimePicker>("dateTimePicker1").Value = new DateTime(2026, 12, 1);
            page.Field<DateTimePicker>("dateTimePicker2").Value = new DateTime(2026, 12, 3);
            return page;
        }

        /// <summary>
        /// Returns an empty array when the handler left no DataSource. Otherwise each row becomes
        /// its values joined by commas, where a database null becomes an empty field.
        /// </summary>
        static string[] Run(ChildCallRecords page, string report)
        {
            page.Field<ComboBox>("cbBasicReports").Text = report;
            page.Raise("bRun_Click");
            var grid = page.Field<DataGridView>("dgCallRecords");
            if (grid.DataSource != null)
                ShowsItsColumnsOnly(grid);
            return grid.DataSource == null ? new string[0] : ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)).ToArray();
        }

        /// <summary>
        /// Compares the table's column names with the data properties of the visible grid columns,
        /// sorted so order does not matter. It fails when a report leaves a column from an earlier
        /// result showing or hides one of its own.
        /// </summary>
        static void ShowsItsColumnsOnly(DataGridView grid)
        {
            string Names(System.Collections.Generic.IEnumerable<string> names) => string.Join(",", names.OrderBy(n => n));
            Assert.Equal(Names(((DataTable)grid.DataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName)),
                Names(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.DataPropertyName)));
        }

        [Fact]
        public void TheReportsCountByAgentCallListCampaignRateAndActivity()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = Open();
                    // The fifth AIS row lies outside the period, so agent 301 counts 2 and not 3.
                    Assert.Equal(new[] { "301,2", "302,1" }, Run(page, "Calls Received By Agents Summary"));
                    // Set before the run so that the call list dialog the report opens gets Spring
                    // chosen before Modals closes it.
                    modals.OnDialog = d => d.Field<ComboBox>("cbCallListFilter").SelectedItem = "Spring";
                    Database.Execute("INSERT INTO CallLists (CallListName) VALUES ('Spring'), ('Fall')");
                    // The in-period Spring rows have dispositions Sale, No Sale and null. The null
                    // row shows as an empty first field.
                    Assert.Equal(new[] { ",1", "No Sale,1", "Sale,1" }, Run(page, "Disposition Summary By [Call List]"));
                    Assert.IsType<SelectCallList>(modals.Dialogs.Last());
                    // Searches nested controls, since the campaign combo is found wherever it sits
                    // in the dialog.
                    modals.OnDialog = d => d.Controls.Find("cbCampaignFilter", true).Cast<ComboBox>().Single().SelectedItem = "Holiday";
                    Database.Execute("INSERT INTO Campaigns (CampaignName) VALUES ('Promo'), ('Holiday')");
                    Assert.Equal(new[] { "Holiday,1,1,0,0,0,0" }, Run(page, "Total Calls Summary By [Campaign]"));
                    // Four AIS rows fall in the period and three were transferred, so 3 / 4 × 100
                    // gives 75.
                    Assert.Equal(new[] { "4,3,75" }, Run(page, "Transfer Rate Report"));
                    // The login and logout of extension 300 span 2.5 hours. The other activity row
                    // does not change the total.
                    Assert.Equal(new[] { "300,2.5" }, Run(page, "Agents Hours Worked"));
                    // Only two of the three activity rows are returned, which leaves out the
                    // non-login activity.
                    Assert.Equal(2, Run(page, "Agent/CCM Login-Logout Activity").Length);

                    // This text is not one of the list's entries, so the page answers with the
                    // selection message.
                    Run(page, "Sales Forecast");
                    Assert.Equal("Please select a report from the list.", modals.Last);
                    // Moves the period to days with no seeded rows, so the next report must come
                    // back empty with a message.
                    page.Field<DateTimePicker>("dateTimePicker1").Value = new DateTime(2020, 1, 1);
                    page.Field<DateTimePicker>("dateTimePicker2").Value = new DateTime(2020, 1, 2);
                    Assert.Empty(Run(page, "Calls Transferred"));
                    Assert.Equal("No records found.", modals.Last);
                    page.Field<TextBox>("txtNumberOfRecords").Text = "5";
                    page.Raise("bLoadCallRecords_Click");
                    // Loading call records after a report must again show only the call record
                    // table's own columns.
                    ShowsItsColumnsOnly(page.Field<DataGridView>("dgCallRecords"));
                    page.Close();
                }
            });
        }

        [Fact]
        public void EveryReportInTheListRuns()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = Open();
                    var reports = page.Field<ComboBox>("cbBasicReports").Items.Cast<string>().ToList();
                    // The exact count fails if an entry is added to or removed from the list
                    // without this test being revisited.
                    Assert.Equal(39, reports.Count);
                    foreach (var report in reports)
                    {
                        int before = modals.Messages.Count;
                        Run(page, report);
                        // Each report may only stay silent or say that nothing was found. The
                        // report name and last message go into the failure text.
                        Assert.True(modals.Messages.Count == before || modals.Last == "No records found.", report + ": " + modals.Last);
                    }
                    page.Close();
                }
            });
        }

        [Fact]
        public void TheCallRecordsLoadTheNewestAndSearchByEachField()
        {
            // Adds an AIS row with a custom field plus a call record whose CallRecordID is that
            // row's Id. Its old start time keeps it out of the newest 100, so only a search can
            // find it.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, CustomField1, RecordProcessed) VALUES ('5559999', 'ACC-7', 1)");
            string id = Database.Scalar("SELECT Id FROM AISRecords WHERE CustomField1='ACC-7'");
            Database.Execute("INSERT INTO CallRecords (TelNumberDialed, CallStartTime, CallTermStatus, CallRecordID) VALUES ('5559999', '01/01/2020', 'EV_GOT_MACHINE', " + id + ")");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = Open();
                    var grid = page.Field<DataGridView>("dgCallRecords");
                    int Rows() => ((DataTable)grid.DataSource).Rows.Count;
                    // After the one older row is added there are 121 call records, and the default
                    // load shows 100 of them.
                    Assert.Equal(100, Rows());
                    page.Field<TextBox>("txtNumberOfRecords").Text = "7";
                    page.Raise("bLoadCallRecords_Click");
                    Assert.Equal(7, Rows());
                    // A count that is not a number must raise the range message and leave the load
                    // button enabled for another try.
                    page.Field<TextBox>("txtNumberOfRecords").Text = "seven";
                    page.Raise("bLoadCallRecords_Click");
                    Assert.Equal("Please enter a value between 1 and 99999.", modals.Last);
                    Assert.True(page.Field<Button>("bLoadCallRecords").Enabled);

                    var by = page.Field<ComboBox>("cbSearchRecordsBy");
                    var text = page.Field<TextBox>("txtDialedNumber");
                    // Searching with empty text gives the criteria message.
                    page.Raise("bSearchDialedNumber_Click");
                    Assert.Equal("Please enter a valid search criteria.", modals.Last);
                    text.Text = "5559999";
                    by.SelectedItem = "Dialed Number";
                    page.Raise("bSearchDialedNumber_Click");
                    Assert.Equal(1, Rows());
                    text.Text = "EV_CALL_BAD";
                    by.SelectedItem = "Call Term Status";
                    page.Raise("bSearchDialedNumber_Click");
                    // Matches the 40 records seeded as bad calls.
                    Assert.Equal(40, Rows());
                    text.Text = "ACC-7";
                    by.SelectedItem = "Custom Field 1";
                    page.Raise("bSearchDialedNumber_Click");
                    // The custom field search reaches the call record through the AIS Id stored as
                    // its CallRecordID.
                    Assert.Equal("5559999", ((DataTable)grid.DataSource).Rows[0]["TelNumberDialed"]);
                    page.Close();
                }
            });
        }
    }
}

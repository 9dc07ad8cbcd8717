/*
 * xUnit tests that drive the dialer's settings page, its imports, the general overview charts and
 * the data access layer, each check built the same way: seed data where needed, work the real form
 * inside Ui.Run, collect every modal message through Modals, then read the results back from the
 * database. The Database fixture is shared by the class and used for direct SQL seeding and
 * checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The Settings page (with its imports), the overview page and the purchase dialog.
    public class SettingsTests : IClassFixture<Database>
    {
        [Fact]
        public void TheDialingSettingsSavedAreWhatTheDialerReads()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildSystemSettings { sCCMAgentExtension = "700" };
                    page.Show();
                    // The configuration values are entered as text; the fourth is left blank. The
                    // asserts below expect 25 and 40 to come back as the call rate and answer
                    // timeout.
                    page.teConfiguration.Fill("25", "40", "3", "", "2");
                    page.teConfiguration.bUpdate.PerformClick();

                    // An invalid start time must be rejected with a message, leaving no row. Only
                    // the valid 00:00–23:59 window that follows is saved.
                    page.teStartStopTimes.Fill("soon", "18:00");
                    page.teStartStopTimes.bAdd.PerformClick();
                    Assert.Equal("Please enter the 'Start Time' as a time of day, for example 08:30.", modals.Last);
                    page.teStartStopTimes.Fill("00:00", "23:59");
                    page.teStartStopTimes.bAdd.PerformClick();
                    page.Close();
                }
            });
            var dal = new CDataAccessLayer();
            Assert.Equal(25, dal.GetCallRate());
            Assert.Equal(40, dal.GetCallAnswerTimeout());
            // The same saved settings give different results for a time four minutes ago and two
            // minutes ago, so the expected value depends on elapsed time.
            Assert.Equal(901, dal.GetCallTimeout(DateTime.Now.AddMinutes(-4)));
            Assert.Equal(902, dal.GetCallTimeout(DateTime.Now.AddMinutes(-2)));
            Assert.Equal(801, dal.GetStartStopTimeResult());
            // Exactly one configuration row must exist after the save.
            Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM ConfigurationSettings"));
        }

        [Fact]
        public void ACompanySavedIsReadBackOnTheNextOpen()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildSystemSettings();
                    page.Show();
                    page.teCompany.Fill("Acme Calls", "1 Main St", "Springfield", "IL", "USA");
                    page.teCompany.bUpdate.PerformClick();
                    page.Close();

                    // A fresh page instance checks that the company values persist, not merely
                    // that they stayed in the old form's controls.
                    var again = new ChildSystemSettings();
                    again.Show();
                    again.teCompany.Fill();
                    Assert.Equal("Acme Calls", again.teCompany.Fields[0].pControl.Text);
                    Assert.Equal("USA", again.teCompany.Fields[4].pControl.Text);
                    again.Close();
                }
            });
            // The update must leave a single company row.
            Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM CompanyInformation"));
        }

        // Picks the file in the open file dialog as the user would: opens its folder first, since the
        // dialog starts in the folder it last showed, which may be gone.
        static void PickFile(Form dialog, string path)
        {
            // Typing the folder and clicking Open navigates there first; the second pass types the
            // full path and opens the file.
            foreach (string typed in new[] { Path.GetDirectoryName(path), path })
            {
                // The file name box is located as the dialog's editable drop-down combo box.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = typed;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }
        }

        [Fact]
        public void TheImportsOnTheSettingsPageFillTheDoNotCallListAndTheTimeZones()
        {
            string dnc = Path.Combine(Path.GetTempPath(), "dnc.csv"), zones = Path.Combine(Path.GetTempPath(), "zones.csv");
            // Three lines but only two distinct numbers: the import must report 2 and store
            // 5559001 once.
            File.WriteAllText(dnc, "5559001\n5559002\n5559001\n");
            File.WriteAllText(zones, "212,-5\n415,-8\n");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                using (var main = new Form1())
                {
                    var page = new ChildSystemSettings { MdiParent = main };
                    page.Show();
                    // OnDialog runs for each dialog the handler shows. The file dialog gets the
                    // file picked; the import dialog has its Import handler called directly.
                    modals.OnDialog = d =>
                    {
                        if (d is ImportDNC import) { import.bImport_Click(null, EventArgs.Empty); return; }
                        PickFile(d, dnc);
                    };
                    // The page's click handler is invoked by name, as a button click would.
                    page.Raise("bImportDNC_Click");
                    Assert.StartsWith("Import is complete, 2 numbers", modals.Last);

                    modals.OnDialog = d =>
                    {
                        if (d is ImportTimeZones import)
                        {
                            // These choices plus hours 8 and 20 must yield rows such as
                            // 212,-5,8,20, so the same hours apply to every imported area code.
                            d.Field<ComboBox>("cbAreaCode").SelectedIndex = 0;
                            d.Field<ComboBox>("cbTimeZone").SelectedIndex = 1;
                            d.Field<ComboBox>("cbStartTime").Text = "8";
                            d.Field<ComboBox>("cbEndTime").Text = "20";
                            import.bImport_Click(null, EventArgs.Empty);
                            return;
                        }
                        PickFile(d, zones);
                    };
                    page.Raise("bImportTimeZones_Click");

                    // The file is gone by the time Import is clicked.
                    Exception failure = null;
                    bool enabled = false;
                    // The third pass deletes the picked file inside the import dialog, so the
                    // import fails after the file was chosen.
                    modals.OnDialog = d =>
                    {
                        if (d is ImportTimeZones import)
                        {
                            File.Delete(zones);
                            // Any exception escaping the handler is captured so the test can
                            // assert that none did.
                            try { import.bImport_Click(null, EventArgs.Empty); } catch (Exception e) { failure = e; }
                            // Read after the failed import: the Import button must be enabled
                            // again so the user can retry.
                            enabled = d.Field<Button>("bImport").Enabled;
                            return;
                        }
                        PickFile(d, zones);
                    };
                    page.Raise("bImportTimeZones_Click");
                    Assert.Null(failure);
                    Assert.True(enabled);
                    // The error is the second-to-last message, not the last one.
                    Assert.StartsWith("The file you are trying to import has been opened", modals.Messages[modals.Messages.Count - 2]);
                    page.Close();
                }
            });
            Assert.Equal("5559001,5559002", string.Join(",", Database.Query("SELECT PhoneNumber FROM DoNotCallList ORDER BY PhoneNumber").Rows.Cast<System.Data.DataRow>().Select(r => r[0])));
            // Exactly two time-zone rows: the failed import added none.
            Assert.Equal("212,-5,8,20|415,-8,8,20", string.Join("|", Database.Query("SELECT AreaCode, TimeZone, StartTime, EndTime FROM TimeZones ORDER BY AreaCode").Rows.Cast<System.Data.DataRow>().Select(r => string.Join(",", r.ItemArray))));
        }

        [Fact]
        public void TheOverviewShowsTheChannelsNowAndTodaysCallsByResult()
        {
            // Two dialing channels and one idle give the expected chart EV_DIALING=2, EV_IDLE=1.
            Database.Execute("INSERT INTO ChannelStatus (ChannelID, ChannelStatus) VALUES (1, 'EV_DIALING'), (2, 'EV_DIALING'), (3, 'EV_IDLE')");
            // The call from two days ago must be left out, so today's EV_CALL_BAD count is 1, not
            // 2.
            Database.Execute("INSERT INTO CallRecords (TelNumberDialed, CallStartTime, CallTermStatus) VALUES ('1', GETDATE(), 'EV_CALL_ANSWERED'), ('2', GETDATE(), 'EV_CALL_ANSWERED'), ('3', GETDATE(), 'EV_CALL_BAD'), ('4', DATEADD(dd, -2, GETDATE()), 'EV_CALL_BAD')");
            Ui.Run(() =>
            {
                var page = new ChildGeneralOverview();
                page.Show();
                // Each chart point is formatted as label=value and joined with commas, in series
                // order.
                string Points(System.Windows.Forms.DataVisualization.Charting.Chart c) => string.Join(",", c.Series["Default"].Points.Select(p => p.AxisLabel + "=" + p.YValues[0]));
                Assert.Equal("EV_DIALING=2,EV_IDLE=1", Points(page.chartChannels));
                Assert.Equal("EV_CALL_ANSWERED=2,EV_CALL_BAD=1", Points(page.chartCalls));
                Database.Execute("UPDATE ChannelStatus SET ChannelStatus='EV_IDLE'");
                // GraphOverview must reread the table: after the update all three channels show as
                // EV_IDLE=3.
                page.GraphOverview();
                Assert.Equal("EV_IDLE=3", Points(page.chartChannels));
                page.Close();
            });
        }
    }
}

/*
 * Exercises the call list pages by clicking their buttons or raising their handlers, then checks
 * the shared database. It covers activation, backup and restore, disposition reset, delete, batch
 * CSV import, campaigns, schedules and sequential generation. AddList seeds a list and its
 * records, and OpenOn opens the manage page with only that list selected. Each test uses its own
 * list name because all tests share one fixture. Modals keeps the last message text and answers
 * confirmation prompts with Answer. OnDialog runs checks inside each dialog a page opens.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The call list pages as Form1 opens them.
    public class CallListTests : IClassFixture<Database>
    {
        /// <summary>
        /// Inserts one deactivated CallLists row in group Sales and campaign Promo whose Records
        /// equals the count. It then adds that many AISRecords with disposition Busy. Because of i
        /// % 2, even-numbered records stay unprocessed and odd-numbered ones are processed. With
        /// two records, N0 is unprocessed and N1 is processed.
        /// </summary>
        static void AddList(string name, int records)
        {
            Database.Execute("INSERT INTO CallLists (CallListName, Selected, Date, Records, GroupName, RecordsProcessed, Status, Campaign) VALUES ('" + name + "', 0, '12/01/2026', " + records + ", 'Sales', 0, 'Deactivated', 'Promo')");
            for (int i = 0; i < records; i++)
                Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, FirstName, CallList, GroupName, Campaign, RecordProcessed, Disposition, ProcessedDateTime) VALUES ('55590" + i + "', 'N" + i + "', '" + name + "', 'Sales', 'Promo', " + i % 2 + ", 'Busy', '12/02/2026 9:30:00 AM')");
        }

        /// <summary>
        /// Each row's selection is set to whether its CallListName matches, which also deselects
        /// every other row, so the buttons act on one list only.
        /// </summary>
        static ChildManageCallLists OpenOn(string name)
        {
            var page = new ChildManageCallLists { sCCMAgentExtension = "700" };
            page.Show();
            foreach (DataGridViewRow row in page.dgvCallLists.Rows)
                row.Selected = ((DataRowView)row.DataBoundItem)["CallListName"].ToString() == name;
            return page;
        }

        [Fact]
        public void ActivatingAListMakesItOneThatStartCallsCounts()
        {
            AddList("Autumn", 1);
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = OpenOn("Autumn");
                    page.bActivate.PerformClick();
                    // The Activated status is what start-calls counting depends on, so the status
                    // is checked right after the click.
                    Assert.Equal("Activated", Database.Scalar("SELECT Status FROM CallLists WHERE CallListName='Autumn'"));
                    Assert.Contains("Autumn", Database.Query("SELECT CallListName FROM CallLists WHERE Status='Activated'").Rows.Cast<DataRow>().Select(r => r[0]));
                    // ORDER BY Id DESC reads the newest log entry, because other tests also log
                    // under extension 700.
                    Assert.Contains("Activated call list [Autumn]", Database.Scalar("SELECT Activity FROM AgentsActivityLog WHERE Extension='700' ORDER BY Id DESC"));
                    page.bDeactivate.PerformClick();
                    Assert.Equal("Deactivated", Database.Scalar("SELECT Status FROM CallLists WHERE CallListName='Autumn'"));

                    // When no row is selected, Activate shows the hint text instead of changing
                    // any list.
                    page.dgvCallLists.ClearSelection();
                    page.bActivate.PerformClick();
                    Assert.Equal("Select the gray area on the left of the record, you want to activate.", modals.Last);
                    page.Close();
                }
            });
        }

        [Fact]
        public void ABackedUpListIsRestoredUnchangedOnTheBackedUpPage()
        {
            AddList("Winter", 3);
            // Snapshots the list's records as text before backup so the restore can be compared
            // column by column. Ordering by phone number makes both snapshots line up.
            string before = string.Join("|", Database.Query("SELECT AISPhoneNumber, FirstName, RecordProcessed, Disposition, ProcessedDateTime, GroupName, Campaign FROM AISRecords WHERE CallList='Winter' ORDER BY AISPhoneNumber").Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = OpenOn("Winter");
                    page.bBackup.PerformClick();
                    Assert.Equal("Call list: Winter backed up.", modals.Last);
                    page.Close();
                }
            });
            // Backup moves the records: none are left in AISRecords, and all three are now in the
            // backup table.
            Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM AISRecords WHERE CallList='Winter'"));
            Assert.Equal("3", Database.Scalar("SELECT COUNT(*) FROM AISRecordsBackupTable WHERE CallList='Winter'"));
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var backups = new ChildBackupCallLists();
                    backups.Show();
                    // The grid is read by field name, and the row is chosen by the formatted text
                    // of its second column.
                    var grid = backups.Field<DataGridView>("dgvCallLists");
                    foreach (DataGridViewRow row in grid.Rows)
                        row.Selected = row.Cells[1].FormattedValue.ToString() == "Winter";
                    // Raise calls the click handler directly, so the restore runs on the selected
                    // Winter row.
                    backups.Raise("bBackupCallList_Click");
                    Assert.Equal("Call list: Winter restored.", modals.Last);
                    backups.Close();
                }
            });
            // The restored records must match the snapshot in every listed column, including the
            // processed flags and disposition times.
            Assert.Equal(before, string.Join("|", Database.Query("SELECT AISPhoneNumber, FirstName, RecordProcessed, Disposition, ProcessedDateTime, GroupName, Campaign FROM AISRecords WHERE CallList='Winter' ORDER BY AISPhoneNumber").Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray))));
            Assert.Equal("3", Database.Scalar("SELECT Records FROM CallLists WHERE CallListName='Winter'"));
        }

        [Fact]
        public void DeleteRemovesTheListAndItsRecordsAndTheListsDialogsOpenOnIt()
        {
            AddList("Summer", 2);
            // Busy is added with MarkComplete 0 so the dispositions dialog has it to choose.
            Database.Execute("INSERT INTO Dispositions (Description, MarkComplete) VALUES ('Busy', 0)");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = OpenOn("Summer");
                    // Runs while the MultiSelectDispositions dialog is open. It checks that the
                    // dialog received the list name, picks Busy, and raises the reset handler.
                    modals.OnDialog = d =>
                    {
                        Assert.Equal("Summer", d.Field<string>("sCallList"));
                        d.Field<ListBox>("cbDisposition").SelectedItem = "Busy";
                        d.Raise("bResetCallBackLatterCalls_Click");
                    };
                    page.bResetDispositions.PerformClick();
                    Assert.IsType<MultiSelectDispositions>(modals.Dialogs.Last());
                    // Only one record is found because, of N0 and N1, only N1 was processed.
                    Assert.StartsWith("1 call record/s were found", modals.Last);
                    // Only the processed record is reset; the one not yet called keeps its status.
                    Assert.Equal("N0:0:,N1:0:Call Status Reset", string.Join(",", Database.Query("SELECT FirstName, RecordProcessed, CallSystemStatus FROM AISRecords WHERE CallList='Summer' ORDER BY FirstName").Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray))));
                    // The performance dialog must receive the list name as its heading.
                    modals.OnDialog = d => Assert.Equal("Summer", d.Field<string>("sFormHeading"));
                    page.bPerformance.PerformClick();
                    Assert.IsType<CallListPerformance>(modals.Dialogs.Last());

                    // Answering No to the delete prompt must leave the list row in place.
                    modals.Answer = DialogResult.No;
                    page.bDelete.PerformClick();
                    Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM CallLists WHERE CallListName='Summer'"));
                    // Answering Yes deletes the list, and the checks after Ui.Run confirm that
                    // both the list row and its records are gone.
                    modals.Answer = DialogResult.Yes;
                    page.bDelete.PerformClick();
                    page.Close();
                }
            });
            Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM CallLists WHERE CallListName='Summer'"));
            Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM AISRecords WHERE CallList='Summer'"));
        }

        [Fact]
        public void BatchProcessingMakesAListPerFileAndRefusesBadNamesAndFilesWithoutPhones()
        {
            // The group and campaign rows are added so that both combo boxes have these items to
            // select.
            Database.Execute("INSERT INTO AgentGroups (GroupName, Enabled) VALUES ('Batch', 1)");
            Database.Execute("INSERT INTO Campaigns (CampaignName) VALUES ('Fall')");
            string dir = Path.Combine(Path.GetTempPath(), "batch");
            Directory.CreateDirectory(dir);
            // Three files are created. Prospects has a phone column and two rows, List2 has a
            // digit in its name, and NoPhones has no AISPhoneNumber column.
            string good = Path.Combine(dir, "Prospects.csv"), badName = Path.Combine(dir, "List2.csv"), noPhone = Path.Combine(dir, "NoPhones.csv");
            File.WriteAllText(good, "AISPhoneNumber,FirstName,City\n5557001,Ann,Boston\n5557002,Bob,Denver\n");
            File.WriteAllText(badName, "AISPhoneNumber\n5557003\n");
            File.WriteAllText(noPhone, "FirstName\nCarl\n");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var dialog = new CallListBatchProcessing();
                    dialog.Show();
                    dialog.lstFiles.Items.AddRange(new object[] { good, badName, noPhone });
                    dialog.Raise("bProcess_Click");
                    // Processing before a group is chosen stops at the group prompt.
                    Assert.Equal("Please select an 'Agent Group'.", modals.Last);
                    dialog.cmbGroupName.SelectedItem = "Batch";
                    dialog.cmbCampaign.SelectedItem = "Fall";
                    dialog.Raise("bProcess_Click");
                    // The results list holds one line per file, in the order the files were added.
                    var results = dialog.lstResults.Items.Cast<string>().ToList();
                    Assert.Equal("Prospects.csv: 2 records imported into call list [Prospects].", results[0]);
                    Assert.Contains("numbers or special characters", results[1]);
                    Assert.Contains("no AISPhoneNumber column", results[2]);
                    dialog.Close();
                }
            });
            // The list name is the file name without its extension. The new list holds 2 records,
            // starts Deactivated and belongs to the chosen group.
            var list = Database.Query("SELECT * FROM CallLists WHERE CallListName='Prospects'").Rows[0];
            Assert.Equal(2, list["Records"]);
            Assert.Equal("Deactivated", list["Status"]);
            Assert.Equal("Batch", list["GroupName"]);
            // The extra City column is stored on the record, which stays unprocessed and takes the
            // chosen campaign.
            Assert.Equal("Denver", Database.Scalar("SELECT City FROM AISRecords WHERE CallList='Prospects' AND AISPhoneNumber='5557002' AND RecordProcessed=0 AND Campaign='Fall'"));
            // Refused files create no call list.
            Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM CallLists WHERE CallListName IN ('List2', 'NoPhones')"));
        }

        [Fact]
        public void CampaignsAndSchedulesAreAddedChangedAndRemoved()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var campaigns = new ChildCampaigns();
                    campaigns.Show();
                    var editor = campaigns.teCampaigns;
                    // Field 0 holds the campaign name and field 1 the caller ID, which the check
                    // after Update reads from CampaignCallerID.
                    editor.Fields[0].pControl.Text = "Holiday";
                    editor.Fields[1].pControl.Text = "5550100";
                    editor.bAdd.PerformClick();
                    // The second Add repeats the name Holiday and must be refused as not unique.
                    editor.bAdd.PerformClick();
                    Assert.Equal("Please enter a unique 'Campaign Name'.", modals.Last);
                    // Update and Delete act on the selected row, so the last row is selected
                    // before each of them.
                    editor.dgvRecords.Rows.Cast<DataGridViewRow>().Last().Selected = true;
                    editor.Fields[1].pControl.Text = "5550199";
                    editor.bUpdate.PerformClick();
                    Assert.Equal("5550199", Database.Scalar("SELECT CampaignCallerID FROM Campaigns WHERE CampaignName='Holiday'"));
                    editor.dgvRecords.Rows.Cast<DataGridViewRow>().Last().Selected = true;
                    editor.bDelete.PerformClick();
                    Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM Campaigns WHERE CampaignName='Holiday'"));
                    campaigns.Close();

                    // A list with no records is added so it can be picked in the scheduler's call
                    // list combo box.
                    AddList("Spring", 0);
                    var scheduler = new CallListScheduler();
                    scheduler.Show();
                    var schedule = scheduler.teScheduling;
                    // Adding with no call list chosen stops at the call list prompt.
                    schedule.bAdd.PerformClick();
                    Assert.Equal("Please enter the 'Call List'.", modals.Last);
                    ((ComboBox)schedule.Fields[0].pControl).SelectedItem = "Spring";
                    // Field 2 is left unset, and the stored row holds only the list, action,
                    // occurrence, day and time.
                    schedule.Fields[1].pControl.Text = "Activate Call List";
                    schedule.Fields[3].pControl.Text = "Weekly";
                    schedule.Fields[4].pControl.Text = "Monday";
                    schedule.Fields[5].pControl.Text = "08:00";
                    schedule.bAdd.PerformClick();
                    schedule.dgvRecords.Rows[0].Selected = true;
                    // Only the time is changed before Update, so the single row must read 09:30
                    // with its other fields kept.
                    schedule.Fields[5].pControl.Text = "09:30";
                    schedule.bUpdate.PerformClick();
                    Assert.Equal("Spring,Activate Call List,Weekly,Monday,09:30", string.Join(",", Database.Query("SELECT CallList, Action, Occurrence, Day, Time FROM Scheduling").Rows[0].ItemArray));
                    schedule.dgvRecords.Rows[0].Selected = true;
                    schedule.bDelete.PerformClick();
                    Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM Scheduling"));
                    scheduler.Close();
                }
            });
        }

        [Fact]
        public void ASequentialCallListIsGeneratedWithItsNumbers()
        {
            Database.Execute("INSERT INTO AgentGroups (GroupName, Enabled) VALUES ('Seq', 1)");
            Database.Execute("INSERT INTO Campaigns (CampaignName) VALUES ('SeqCampaign')");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var dialog = new GenerateSequentialCallList();
                    dialog.Show();
                    // The range runs from 0098 to 0101 inclusive. The area code and prefix are
                    // placed in front and the leading zeros are kept, giving 2125550098 through
                    // 2125550101.
                    dialog.Field<TextBox>("txtAreaCode").Text = "212";
                    dialog.Field<TextBox>("txtPrefix").Text = "555";
                    dialog.Field<TextBox>("txtRangeOne").Text = "0098";
                    dialog.Field<TextBox>("txtRangeTwo").Text = "0101";
                    dialog.Field<ComboBox>("cmbGroupName").SelectedItem = "Seq";
                    dialog.Field<ComboBox>("cmbCampaign").SelectedItem = "SeqCampaign";
                    // Seq2 contains a digit, so the name check refuses it before anything is
                    // generated.
                    dialog.Field<TextBox>("txtCallListName").Text = "Seq2";
                    dialog.Raise("bGenerate_Click");
                    Assert.Equal("Please do not use numbers or special characters in the call list name", modals.Last);
                    dialog.Field<TextBox>("txtCallListName").Text = "Sequence";
                    dialog.Raise("bGenerate_Click");
                    Assert.Equal("Call list [Sequence] generated.", modals.Last);
                }
            });
            // Ordering by Id gives insertion order, which runs from the low end of the range
            // upward.
            Assert.Equal("2125550098,2125550099,2125550100,2125550101", string.Join(",", Database.Query("SELECT AISPhoneNumber FROM AISRecords WHERE CallList='Sequence' AND GroupName='Seq' ORDER BY Id").Rows.Cast<DataRow>().Select(r => r[0])));
            var list = Database.Query("SELECT Records, Status, Date FROM CallLists WHERE CallListName='Sequence'").Rows[0];
            // Records equals the four generated numbers, and Date is today's date with no time
            // part.
            Assert.Equal(4, list["Records"]);
            Assert.Equal(DateTime.Today, list["Date"]);
        }
    }
}

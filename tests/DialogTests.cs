/*
 * Drives the dispositions, survey, disposition-grid, call-record and search dialogs on the UI
 * thread through Ui.Run. Each test presses their buttons and sets their private controls, reached
 * by name with Field, then checks the result in message texts read from a Modals instance and in
 * rows read back through the Database fixture. Setting Answer or OnDialog on the Modals instance
 * before a click decides how the next confirmation or child dialog is handled. Rows seeded with
 * Database.Execute are written before the dialog is shown, so they are in place when it loads its
 * data.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The dialogs as Form1 and the Search Call Lists page open them.
    public class DialogTests : IClassFixture<Database>
    {
        /// <summary>
        /// Runs a trivial query through CDataAccessLayer, discarding its result, only so that the
        /// connection string can then be read back from sReturnDBDispositionConn. The first test
        /// hands that string to the dispositions dialog through sDBSetNowConn.
        /// </summary>
        static string Connection()
        {
            var dal = new CDataAccessLayer();
            dal.DataAccess("SELECT 1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            return dal.sReturnDBDispositionConn;
        }

        [Fact]
        public void DispositionsAreAddedUpdatedAndDeletedThroughTheHostedControl()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var dialog = new AgentDispositions { sDBSetNowConn = Connection() };
                    dialog.Show();
                    var control = dialog.ucDispositions;
                    // This description is expected to be refused, and only the start of the
                    // message text is checked.
                    control.Field<TextBox>("txtDescription").Text = "Add to Do Not Call List";
                    control.Field<Button>("bAdd").PerformClick();
                    Assert.StartsWith("You cannot add this disposition", modals.Last);

                    control.Field<TextBox>("txtDescription").Text = "Call Back";
                    // With the days-based call rule chosen, the value typed into txtDays is stored
                    // in WaitDays: 3 here, then 5 after the update below.
                    control.Field<ComboBox>("cbCallRule").Text = "Call Back In Specified Amount Of Days";
                    control.Field<TextBox>("txtDays").Text = "3";
                    control.Field<Button>("bAdd").PerformClick();
                    Assert.Equal("Disposition added.", modals.Last);
                    Assert.Equal("3", Database.Scalar("SELECT WaitDays FROM Dispositions WHERE Description='Call Back'"));

                    var list = control.Field<ComboBox>("cbDispositions");
                    // Selecting the last entry relies on the disposition just added being at the
                    // end of cbDispositions.
                    list.SelectedIndex = list.Items.Count - 1;
                    control.Field<TextBox>("txtDays").Text = "5";
                    control.Field<Button>("bUpdate").PerformClick();
                    Assert.Equal("5", Database.Scalar("SELECT WaitDays FROM Dispositions WHERE Description='Call Back'"));

                    control.Field<TextBox>("txtDescription").Text = "Call Back";
                    // Answer is set to Yes before the click so the delete confirmation goes ahead;
                    // the count of 0 shows the row is gone.
                    modals.Answer = DialogResult.Yes;
                    control.Field<Button>("bDelete").PerformClick();
                    Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM Dispositions WHERE Description='Call Back'"));
                    dialog.Close();
                }
            });
        }

        [Fact]
        public void TheDispositionControlGivesUpOnADatabaseItCannotReach()
        {
            // This connection string is expected to reach no server. The query runs on a worker
            // task so the test can bound how long the control keeps trying.
            var dal = new DispositionControl.DataAccessLayer { sDBSetConnString = "Server=127.0.0.1,9;Initial Catalog=PrileDorDialer;User ID=sa;Password=;" };
            var call = Task.Run(() => dal.DataAccess("SELECT * FROM Dispositions", dal.DAL_SELECT));
            // If the call has not ended within 60 seconds, Wait returns false, no exception is
            // recorded, and the AggregateException check fails.
            var failure = Record.Exception(() => call.Wait(60000));
            // Task.Wait wraps the failure in an AggregateException, and its inner exception must
            // be exactly a SqlException.
            Assert.IsType<SqlException>(Assert.IsType<AggregateException>(failure).InnerException);
        }

        [Fact]
        public void SurveyQuestionsAreAddedChangedAndRemoved()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var dialog = new ConfigureSurvey();
                    dialog.Show();
                    var editor = dialog.teQuestions;
                    // Clicking Add while the Question field is empty gives the required-field
                    // message.
                    editor.bAdd.PerformClick();
                    Assert.Equal("Please enter the 'Question'.", modals.Last);

                    editor.Fields[0].pControl.Text = "Would you recommend us?";
                    editor.bAdd.PerformClick();
                    Assert.Equal("Would you recommend us?", Database.Scalar("SELECT Question FROM SurveyQuestions"));
                    // Adding the same text a second time is refused as a duplicate; the count of 1
                    // further down confirms that only one row exists.
                    editor.bAdd.PerformClick();
                    Assert.Equal("Please enter a unique 'Question'.", modals.Last);

                    // The row is selected before Update and before each Delete. Because the table
                    // holds a single question, row 0 is that question.
                    editor.dgvRecords.Rows[0].Selected = true;
                    editor.Fields[0].pControl.Text = "How did you hear of us?";
                    editor.bUpdate.PerformClick();
                    Assert.Equal("How did you hear of us?", Database.Scalar("SELECT Question FROM SurveyQuestions"));

                    editor.dgvRecords.Rows[0].Selected = true;
                    // Answer No cancels the delete, so the count stays at 1. Yes then removes the
                    // row, and a third Delete on the empty grid asks the user to select a row
                    // instead.
                    modals.Answer = DialogResult.No;
                    editor.bDelete.PerformClick();
                    Assert.Equal("1", Database.Scalar("SELECT COUNT(*) FROM SurveyQuestions"));
                    modals.Answer = DialogResult.Yes;
                    editor.bDelete.PerformClick();
                    Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM SurveyQuestions"));
                    editor.bDelete.PerformClick();
                    Assert.StartsWith("Select the gray area", modals.Last);
                    dialog.Close();
                }
            });
        }

        [Fact]
        public void GridViewDispositionShowsTheDispositions()
        {
            // Seeds one disposition before the dialog opens. The grid must then show it with
            // WaitDays displayed as the text 0, and it must show exactly four columns.
            Database.Execute("INSERT INTO Dispositions (Description, MarkComplete, CallRule, WaitDays) VALUES ('Sale', 1, 'Mark Record Complete - Default', '0')");
            Ui.Run(() =>
            {
                var dialog = new GridViewDisposition();
                dialog.Show();
                Assert.Contains(dialog.dgvDispositions.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Description"].Value == "Sale" && r.Cells["WaitDays"].Value.ToString() == "0");
                Assert.Equal(4, dialog.dgvDispositions.Columns.Count);
                dialog.Close();
            });
        }

        [Fact]
        public void ACallRecordIsChangedAndANewProspectIsAddedToTheChosenList()
        {
            // The list row supplies GroupName and Campaign, which a new record saved to Spring is
            // expected to copy.
            Database.Execute("INSERT INTO CallLists (CallListName, GroupName, Campaign, Records) VALUES ('Spring', 'Sales', 'Promo', 1)");
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, FirstName, CallList, RecordProcessed) VALUES ('5551000', 'Ann', 'Spring', 1)");
            string id = Database.Scalar("SELECT Id FROM AISRecords WHERE AISPhoneNumber='5551000'");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    // An existing Id opens that record for editing, while the literal "Add New" as
                    // sCallRecordId opens an empty record.
                    var view = new ViewCallRecord { sCallRecordId = id };
                    view.Show();
                    Assert.Equal("Ann", view.txtFields["FirstName"].Text);
                    view.txtFields["FirstName"].Text = "Anne";
                    view.txtFields["Comments"].Text = "Call after 5";
                    view.bSave.PerformClick();

                    var add = new ViewCallRecord { sCallRecordId = "Add New" };
                    add.Show();
                    // Saving without a phone number is refused with a message.
                    add.bSave.PerformClick();
                    Assert.Equal("Please enter a phone number.", modals.Last);
                    add.txtFields["AISPhoneNumber"].Text = "5552000";
                    add.cbCallList.SelectedItem = "Spring";
                    add.bSave.PerformClick();
                }
            });
            // These checks run after Ui.Run returns. The edited fields are stored and Disposition
            // stays NULL, even though the record had been processed. The new row takes the list's
            // group and campaign and has RecordProcessed set to 0.
            var changed = Database.Query("SELECT FirstName, Comments, Disposition FROM AISRecords WHERE Id=" + id).Rows[0];
            Assert.Equal("Anne", changed["FirstName"]);
            Assert.Equal("Call after 5", changed["Comments"]);
            Assert.Equal(DBNull.Value, changed["Disposition"]);
            var added = Database.Query("SELECT * FROM AISRecords WHERE AISPhoneNumber='5552000'").Rows[0];
            Assert.Equal("Spring", added["CallList"]);
            Assert.Equal("Sales", added["GroupName"]);
            Assert.Equal("Promo", added["Campaign"]);
            Assert.Equal(0, added["RecordProcessed"]);
        }

        /// <summary>
        /// Reads AISPhoneNumber from each row's bound DataRowView. It keeps only numbers starting
        /// with 5553, so rows left by other tests in the shared class fixture do not change the
        /// comparison.
        /// </summary>
        static string[] Phones(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => ((System.Data.DataRowView)r.DataBoundItem)["AISPhoneNumber"].ToString()).Where(v => v.StartsWith("5553")).ToArray();

        [Fact]
        public void TheSearchByProcessDateAndByDispositionUsesThePickers()
        {
            Database.Execute("INSERT INTO Dispositions (Description, MarkComplete) VALUES ('Interested', 0)");
            // Two records: 5553001, processed on 12/10 with Interested, and 5553002, processed on
            // 12/12 with Busy. The range 12/9 to 12/11 keeps only the first record, and so does
            // filtering on Interested.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, ProcessedDateTime, Disposition, RecordProcessed) VALUES ('5553001', '12/10/2026 10:00:00 AM', 'Interested', 1), ('5553002', '12/12/2026 10:00:00 AM', 'Busy', 1)");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildSearchCallListsRecordings();
                    page.Show();
                    var searchBy = page.Field<ComboBox>("cbSearchBy");
                    var grid = page.Field<DataGridView>("dgCallListRecords");
                    // OnDialog is set before the option is chosen, because the choice opens the
                    // picker and this handler fills it in and confirms it.
                    modals.OnDialog = d =>
                    {
                        var picker = Assert.IsType<DateTimePickerForm>(d);
                        picker.dtpFrom.Value = new DateTime(2026, 12, 9);
                        picker.dtpTo.Value = new DateTime(2026, 12, 11);
                        picker.bOK.PerformClick();
                    };
                    searchBy.SelectedItem = "Process Date";
                    Assert.Equal(new[] { "5553001" }, Phones(grid));

                    // Going back to index 0 first makes the next Process Date choice a real
                    // change, so the picker opens again. Cancelling it leaves no criteria, which
                    // produces the validation message.
                    modals.OnDialog = d => ((DateTimePickerForm)d).bCancel.PerformClick();
                    searchBy.SelectedIndex = 0;
                    searchBy.SelectedItem = "Process Date";
                    Assert.Equal("Please enter a valid search criteria.", modals.Last);

                    modals.OnDialog = d =>
                    {
                        // Find with true also searches nested child controls, and Single requires
                        // exactly one match.
                        var combo = d.Controls.Find("cbDispositionFilter", true).Cast<ComboBox>().Single();
                        Assert.IsType<SelectDisposition>(d);
                        combo.SelectedItem = "Interested";
                    };
                    searchBy.SelectedItem = "Disposition";
                    Assert.Equal(new[] { "5553001" }, Phones(grid));
                    page.Close();
                }
            });
        }
    }
}

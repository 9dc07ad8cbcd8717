/*
 * Exercises the email, script, custom-label, instant-messaging and agent-view pages. The tests
 * fill their private fields and call their click handlers by name through Raise, then verify the
 * rows those handlers wrote once Ui.Run has returned. Adding the same email name twice doubles as
 * a check that duplicates are refused. The messaging and agent pages may fill their lists after
 * Show, so MainWindow.Pump waits for the expected extension or grid row before the test acts on
 * it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dialer.Tests
{
    // The pages the first commit holds whole, working through the SQL Server stand-in.
    public class ExistingPageTests : IClassFixture<Database>
    {
        [Fact]
        public void EmailsScriptsAndCustomLabelsAreStored()
        {
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var emails = new ChildEmailManager();
                    emails.Show();
                    emails.Field<ComboBox>("cbEmailName").Text = "Welcome";
                    // The text contains markup and an apostrophe, and the final check expects it
                    // back unchanged.
                    emails.Field<TextBox>("txtEmailMessage").Text = "<b>Hello, it's us</b>";
                    emails.Raise("bEmailAdd_Click");
                    Assert.Equal("Email has been stored.", modals.Last);
                    emails.Raise("bEmailAdd_Click");
                    Assert.Equal("Please enter a unique 'Email Name'.", modals.Last);
                    emails.Close();

                    // The script page uses the same control and handler names as the email page,
                    // but its text ends up in the Scripts table.
                    var scripts = new ChildAgentScriptsCustomLabels { sCCMAgentExtension = "" };
                    scripts.Show();
                    scripts.Field<ComboBox>("cbEmailName").Text = "Opening";
                    scripts.Field<TextBox>("txtEmailMessage").Text = "Hello, this is the call center's line.";
                    scripts.Raise("bEmailAdd_Click");
                    Assert.Equal("Script has been stored.", modals.Last);
                    scripts.Close();

                    var labels = new ChildCustomLabels { sCCMAgentExtension = "" };
                    labels.Show();
                    labels.Field<TextBox>("txtCustomDescription1").Text = "Account Manager";
                    labels.Raise("bUpdate_Click");
                    // Updated is the confirmation the label page shows. CustomFieldName1 is read
                    // back after Ui.Run returns.
                    Assert.Equal("Updated", modals.Last);
                    labels.Close();
                }
            });
            Assert.Equal("<b>Hello, it's us</b>", Database.Scalar("SELECT EmailMessage FROM EmailList WHERE EmailName='Welcome'"));
            Assert.Equal("Hello, this is the call center's line.", Database.Scalar("SELECT ScriptText FROM Scripts WHERE ScriptName='Opening'"));
            Assert.Equal("Account Manager", Database.Scalar("SELECT CustomFieldName1 FROM CustomFields"));
        }

        [Fact]
        public void AMessageIsSentToAnAgentOnlineAndAnAgentIsRemovedFromTheView()
        {
            // One agent at extension 150 with a ready status. The messaging combo is expected to
            // list this agent, and the agent view to show it as its single row.
            Database.Execute("INSERT INTO AdiInstances (MACAddress, IPAddress, Extension, Status) VALUES ('00:11', '10.0.0.5', '150', 'Ready to receive calls')");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var messaging = new ChildInstantMessaging();
                    messaging.Show();
                    MainWindow.Pump(() => messaging.Field<ComboBox>("cbToIM").Items.Contains("150"));
                    messaging.Field<ComboBox>("cbToIM").SelectedItem = "150";
                    messaging.Field<TextBox>("txtIMMessage").Text = "Please take line 3";
                    messaging.Raise("bSendIM_Click");
                    messaging.Close();

                    var agents = new ChildAgentView();
                    agents.Show();
                    var grid = agents.Field<DataGridView>("dgAgentStatus");
                    MainWindow.Pump(() => grid.Rows.Count == 1);
                    grid.Rows[0].Selected = true;
                    // Yes confirms the removal, and the final count of 0 shows that the
                    // AdiInstances row was deleted.
                    modals.Answer = DialogResult.Yes;
                    agents.Raise("bRemove_Click");
                    agents.Close();
                }
            });
            var message = Database.Query("SELECT FromAgent, ToAgent, Message, MessageDateTime FROM InstantMessaging").Rows.Cast<System.Data.DataRow>().Single();
            // The first three columns joined with commas must read sender CCM, recipient 150, then
            // the text. The stored time must be within five minutes of now.
            Assert.Equal("CCM,150,Please take line 3", string.Join(",", message.ItemArray.Take(3)));
            Assert.True(Math.Abs((DateTime.Now - (DateTime)message["MessageDateTime"]).TotalMinutes) < 5);
            Assert.Equal("0", Database.Scalar("SELECT COUNT(*) FROM AdiInstances"));
        }
    }
}

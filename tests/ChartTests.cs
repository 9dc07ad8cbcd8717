/*
 * Seeds two lists with transfers and unanswered calls, opens the Call List Graphs page, and reads
 * its charts. The charts show a call status snapshot, transfers by disposition, and per-agent
 * transferred and dispositioned counts. The agent chart shows eight agents at a time, and Next and
 * Previous page through them. Choosing a list or a disposition in the combo boxes redraws the
 * charts. Double-clicking the transfer chart opens a larger copy in a dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Dialer.Tests
{
    // The Call List Graphs page, drawn through the chart stand-in.
    public class ChartTests : IClassFixture<Database>
    {
        /// <summary>
        /// Joins the points of a series as label=value. Points with an empty label and a zero value
        /// are skipped, and each label is cut at its first colon, so a label of X:Y reads as X.
        /// </summary>
        static string Points(Chart chart, string series) =>
            string.Join(",", chart.Series[series].Points.Where(p => p.AxisLabel.Length > 0 || p.YValues[0] != 0).Select(p => (p.AxisLabel.Contains(":") ? p.AxisLabel.Substring(0, p.AxisLabel.IndexOf(':')) : p.AxisLabel) + "=" + p.YValues[0]));

        [Fact]
        public void TheGraphsCountEachListDispositionAndAgentAndTheTransferChartEnlarges()
        {
            Database.Execute("INSERT INTO CallLists (CallListName) VALUES ('ListA'), ('ListB')");
            Database.Execute("INSERT INTO Dispositions (Description, MarkComplete) VALUES ('Sale', 1), ('No Sale', 1)");
            // Ten agents take one transfer each: agents 401-406 on ListA (Sale for the even ones), 407-410 on ListB (Sale for 407).
            for (int i = 1; i <= 10; i++)
                Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, CallList, RecordProcessed, ProcessedDateTime, ASRText, Disposition, AgentExtension, CallSystemStatus) VALUES ('55500" + i + "', '" + (i <= 6 ? "ListA" : "ListB") + "', 1, GETDATE(), 'Transfer To Agent', '" + (i % 2 == 0 && i <= 6 || i == 7 ? "Sale" : "No Sale") + "', '" + (400 + i) + "', 'EV_CALL_ANSWERED')");
            // One unanswered call per list gives Calls Not Answered a count of 2 for all lists and
            // 1 when only ListB is chosen.
            Database.Execute("INSERT INTO AISRecords (AISPhoneNumber, CallList, RecordProcessed, ProcessedDateTime, CallSystemStatus) VALUES ('5559100', 'ListA', 1, GETDATE(), 'EV_CALL_NOT_ANSWERED'), ('5559101', 'ListB', 1, GETDATE(), 'EV_CALL_NOT_ANSWERED')");
            Ui.Run(() =>
            {
                using (var modals = new Modals())
                {
                    var page = new ChildAnalyzeCallLists();
                    page.Show();
                    var snapshot = page.Field<Chart>("chart1");
                    var transfers = page.Field<Chart>("chart2");
                    var agents = page.Field<Chart>("chart4");
                    // MainWindow.Pump runs until the agent chart has points, and only then are any
                    // charts read.
                    MainWindow.Pump(() => agents.Series["Calls Transferred"].Points.Count > 0);
                    Assert.Equal("Transferred Calls=10,Calls Disconnected=0,Calls Not Answered=2,Ans/Fax Machines=0,Numbers in DNC List=0,Abandoned Calls=0,Calls Not Found=0", Points(snapshot, "Default"));
                    // The Sale records are agents 402, 404, 406 and 407, which makes 4 Sale and 6
                    // No Sale.
                    Assert.Equal("No Sale=6,Sale=4", Points(transfers, "Default"));
                    Assert.Equal(2, transfers.Series["Default"].Points.Count);
                    // The first page holds eight agents, 401 to 408, each with one transfer.
                    Assert.Equal("401=1,402=1,403=1,404=1,405=1,406=1,407=1,408=1", Points(agents, "Calls Transferred"));
                    Assert.Equal(8, agents.Series["Calls Dispositioned"].Points.Count);

                    // Next shows the remaining two agents, and Previous returns to a full page of
                    // eight.
                    page.Raise("bNextSetOfRecords_Click");
                    Assert.Equal("409=1,410=1", Points(agents, "Calls Transferred"));
                    page.Raise("bPreviuosSetOfRecords_Click");
                    Assert.Equal(8, agents.Series["Calls Transferred"].Points.Count);

                    // Choosing ListB narrows the charts to agents 407 to 410, giving 4 transfers,
                    // 1 of them a Sale.
                    page.Field<ComboBox>("cbAnalyzeCallLists").SelectedItem = "ListB";
                    Assert.Equal("Transferred Calls=4,Calls Disconnected=0,Calls Not Answered=1,Ans/Fax Machines=0,Numbers in DNC List=0,Abandoned Calls=0,Calls Not Found=0", Points(snapshot, "Default"));
                    Assert.Equal("No Sale=3,Sale=1", Points(transfers, "Default"));

                    page.Field<ComboBox>("cbAnalyzDisposition").SelectedItem = "Sale";
                    // With Sale chosen, the dispositioned series is 1 for 407 only and 0 for the
                    // other ListB agents.
                    Assert.Equal("407=1,408=0,409=0,410=0", string.Join(",", agents.Series["Calls Transferred"].Points.Select((p, n) => p.AxisLabel + "=" + agents.Series["Calls Dispositioned"].Points[n].YValues[0])));

                    string enlarged = null;
                    // The dialog's chart is read while it is open, because the dialog is gone by
                    // the time the page closes.
                    modals.OnDialog = d => enlarged = Points(d.Field<Chart>("chart2"), "Default") + "/" + d.Field<Chart>("chart2").Series["Default"].Points.Count;
                    page.Raise("chart2_DoubleClick");
                    Assert.IsType<CallResultsDispositionGraph>(modals.Dialogs.Single());
                    Assert.Equal("No Sale=3,Sale=1/2", enlarged);
                    page.Close();
                }
            });
        }
    }
}

/*
 * Fills a read-only grid once, on load, with per-extension counts from AISRecords. Double-clicking
 * a data row opens AgentPerformanceDetails for that row's extension as a modal dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Agent Performance Grid: per agent extension the records processed, the calls transferred
    /// to the agent and those the agent dispositioned. A double click on a row shows the
    /// agent's details.
    /// </summary>
    public class ChildAgentPerformanceSystemReports : Form
    {
        public DataGridView dgvAgentPerformance;

        public ChildAgentPerformanceSystemReports()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvAgentPerformance = new DataGridView();
            this.dgvAgentPerformance.AllowUserToAddRows = false;
            this.dgvAgentPerformance.AllowUserToDeleteRows = false;
            this.dgvAgentPerformance.ReadOnly = true;
            this.dgvAgentPerformance.MultiSelect = false;
            this.dgvAgentPerformance.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAgentPerformance.BackgroundColor = Color.White;
            this.dgvAgentPerformance.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAgentPerformance.Dock = DockStyle.Fill;
            this.dgvAgentPerformance.Name = "dgvAgentPerformance";
            this.dgvAgentPerformance.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvAgentPerformance_CellDoubleClick);
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.dgvAgentPerformance);
            this.ControlBox = false;
            this.Name = "ChildAgentPerformanceSystemReports";
            this.Text = "Agent Performance Grid (double click an agent for details)";
            this.Load += new EventHandler(this.ChildAgentPerformanceSystemReports_Load);
        }

        private void ChildAgentPerformanceSystemReports_Load(object sender, EventArgs e)
        {
            // Counts only processed records that have an agent extension. A record counts as
            // transferred when ASRText is exactly 'Transfer To Agent' and as dispositioned when
            // Disposition is non-empty, so one record can add to both counts.
            DataSet dSetAgents = new CDataAccessLayer().DataAccess("SELECT AgentExtension, COUNT(Id) AS RecordsProcessed, " +
                "SUM(CASE WHEN ASRText='Transfer To Agent' THEN 1 ELSE 0 END) AS CallsTransferred, " +
                "SUM(CASE WHEN Disposition IS NOT NULL AND Disposition<>'' THEN 1 ELSE 0 END) AS CallsDispositioned " +
                "FROM AISRecords WHERE RecordProcessed=1 AND AgentExtension IS NOT NULL AND AgentExtension<>'' GROUP BY AgentExtension ORDER BY AgentExtension", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            if (dSetAgents != null)
                dgvAgentPerformance.DataSource = dSetAgents.Tables["dsRecords"];
        }

        private void dgvAgentPerformance_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header row gives -1 and is ignored.
            if (e.RowIndex < 0)
                return;
            AgentPerformanceDetails pAgentPerformanceDetails = new AgentPerformanceDetails();
            // The extension is read from the row's AgentExtension cell and passed as an int.
            pAgentPerformanceDetails.iAgentExtension = Convert.ToInt32(dgvAgentPerformance.Rows[e.RowIndex].Cells["AgentExtension"].Value);
            pAgentPerformanceDetails.ShowDialog(this);
        }
    }
}

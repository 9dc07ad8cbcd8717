/*
 * Lists the AdiInstances rows in a read-only grid and refreshes them every 2500 ms once the form
 * is first shown. Each refresh rebinds the grid to a fresh query result, runs a separate count
 * query for the label, then restores the selection and scroll position captured before rebinding.
 * The Remove button deletes the selected row's extension after a yes/no prompt and reloads at
 * once. The timer, Shown and click handlers share the grid and pDataAccessLayerAgentStatus, and
 * all run on the UI thread because a Forms timer drives the refresh.
 */
using System;
using System.Windows.Forms;

namespace Dialer
{
    public partial class ChildAgentView : Form
    {


        /// <summary>
        /// Rebinding the DataSource resets selection and scrolling, so both are read first and
        /// reapplied afterwards: selected row 7, scrolled to row 5, comes back as 7 and 5 when the
        /// new result still has those rows, otherwise the indexer throws and the catch below ends
        /// this refresh.
        /// </summary>
        private void GetAgentStatusRecords()
        {
            try
            {
                int lFirstRow;

                lFirstRow = 0;

                int index;  //this is the index of the first row previously displayed.
                index = dgAgentStatus.FirstDisplayedScrollingRowIndex;

                if (dgAgentStatus.SelectedRows.Count >= 1)
                {
                    // MultiSelect is false, so at most one row is selected and only its index is
                    // kept.
                    lFirstRow = dgAgentStatus.SelectedRows[0].Index;
                }

                dgAgentStatus.DataSource = pDataAccessLayerAgentStatus.DataAccess("Select * FROM AdiInstances", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0];

                //retrieve total count of agentst, for display purpose only, no real functional expectations.
                dSetAgentCountRT = pDataAccessLayerAgentStatus.DataAccess("Select COUNT(*) AS CntAgentsRT FROM AdiInstances", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                // If the count result has no row, the label keeps its previous text.
                if (dSetAgentCountRT.Tables["dsRecords"].Rows.Count >= 1)
                {
                    //display the grip count in a read-only label.
                    txtRealTimeAgentCount.Text = "Total Agents: " + dSetAgentCountRT.Tables["dsRecords"].Rows[0]["CntAgentsRT"].ToString();
                }

                if (lFirstRow >= 0)
                {
                    // With MultiSelect false, selecting the saved row right after row 0 leaves
                    // only the saved row selected.
                    dgAgentStatus.Rows[0].Selected = true;
                    dgAgentStatus.Rows[lFirstRow].Selected = true;
                }

                if (index != -1)
                {
                    dgAgentStatus.FirstDisplayedScrollingRowIndex = index;  //if index property was set, scroll to that row.
                }
            }
            catch (Exception)
            {
            }
        }

        private void ChildAgentView_Shown(object sender, EventArgs e)
        {
            // The first tick comes only after the interval, so the direct call below fills the
            // grid immediately.
            tmrAgentStatus.Enabled = true;

            GetAgentStatusRecords();
        }

        private void tmrAgentStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                GetAgentStatusRecords();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Error: " + ex.ToString(), "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            CDataAccessLayer DAL;
            string AgentExtension;

            AgentExtension = null;
            DAL = null;

            //Check that an agent extension has been selected
            if (dgAgentStatus.SelectedRows.Count >= 1)
            {
                if (dgAgentStatus.Rows.Count <= 0)
                {
                    MessageBox.Show(this, "There are no agent extensions to remove.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Cells[2] is the Extension column, third in the grid's column order;
                // FormattedValue gives its displayed text.
                AgentExtension = dgAgentStatus.Rows[dgAgentStatus.SelectedRows[0].Index].Cells[2].FormattedValue.ToString();

                if (MessageBox.Show(this, "All references to this agent extension will be removed from the Predictive Dialer, make sure you have closed the Agent Interface for this extension first, before removing it from the Predictive Dialer, otherwise the Agent Interface will not work correctly. Are you sure you want to remove this agent extension (" + AgentExtension + ")?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // A separate CDataAccessLayer on the update database value runs the delete,
                    // and its result is not used.
                    DAL = new CDataAccessLayer();
                    // The extension the user confirmed, not the cell, which the timer may have
                    // refreshed while the question was open. Single quotes are doubled so an
                    // extension containing a quote stays inside the SQL string literal.
                    DAL.DataAccess("DELETE FROM AdiInstances WHERE Extension='" + AgentExtension.Replace("'", "''") + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                    // Reloads so the removed row disappears now instead of at the next tick.
                    GetAgentStatusRecords();
                    return;
                }
                else
                {
                    return;
                }
            }
            else
            {
                // With the grid's default selection mode a whole row is selected only by clicking
                // its row header, which is why SelectedRows can be empty here.
                MessageBox.Show(this, "Select the gray area on the left of the record, you want to delete.", "PrileDor Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
        }

    }

}

/*
 * Shows, per call list, how many records in AISRecords have RecordProcessed=1, either for the
 * extension in iAgentExtension or for all agents. The counts can be narrowed to one disposition
 * picked from the Dispositions table. The Load handler fills the disposition choices and then
 * shows the unfiltered counts for the extension. The Update and All Agents buttons rebuild the
 * list with the current filter. The title swaps between the extension number and "All Agents" by
 * replacing text.
 */
namespace Dialer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;

    public class AgentPerformanceDetails : System.Windows.Forms.Form
    {

        private System.Windows.Forms.ComboBox cbDisposition;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bAllAgents;
        private System.Windows.Forms.Button bClose;
        /// <summary>
        /// Must be set by the creator before the form loads, because the Load handler reads it for
        /// both the title and the query; if it is never set, it stays 0 and the query asks for
        /// extension 0.
        /// </summary>
        public int iAgentExtension;
        private System.Windows.Forms.ListView lvAgentPerfDet;
        private System.Windows.Forms.Button bUpdate;

        private System.ComponentModel.Container components = null;

        public AgentPerformanceDetails()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentPerformanceDetails));
            this.lvAgentPerfDet = new System.Windows.Forms.ListView();
            this.bUpdate = new System.Windows.Forms.Button();
            this.cbDisposition = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bAllAgents = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvAgentPerfDet
            // 
            this.lvAgentPerfDet.Location = new System.Drawing.Point(11, 12);
            this.lvAgentPerfDet.Name = "lvAgentPerfDet";
            this.lvAgentPerfDet.Size = new System.Drawing.Size(568, 297);
            this.lvAgentPerfDet.TabIndex = 1;
            this.lvAgentPerfDet.UseCompatibleStateImageBehavior = false;
            this.lvAgentPerfDet.View = System.Windows.Forms.View.Details;
            // 
            // bUpdate
            // 
            this.bUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bUpdate.BackgroundImage")));
            this.bUpdate.ForeColor = System.Drawing.Color.White;
            this.bUpdate.Location = new System.Drawing.Point(329, 324);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(71, 23);
            this.bUpdate.TabIndex = 2;
            this.bUpdate.Text = "&Update";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // cbDisposition
            // 
            this.cbDisposition.BackColor = System.Drawing.Color.Gainsboro;
            this.cbDisposition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisposition.FormattingEnabled = true;
            this.cbDisposition.Location = new System.Drawing.Point(113, 324);
            this.cbDisposition.Name = "cbDisposition";
            this.cbDisposition.Size = new System.Drawing.Size(210, 21);
            this.cbDisposition.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 328);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Filter By Disposition:";
            // 
            // bAllAgents
            // 
            this.bAllAgents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bAllAgents.BackgroundImage")));
            this.bAllAgents.ForeColor = System.Drawing.Color.White;
            this.bAllAgents.Location = new System.Drawing.Point(408, 324);
            this.bAllAgents.Name = "bAllAgents";
            this.bAllAgents.Size = new System.Drawing.Size(71, 23);
            this.bAllAgents.TabIndex = 5;
            this.bAllAgents.Text = "&All Agents";
            this.bAllAgents.UseVisualStyleBackColor = true;
            this.bAllAgents.Click += new System.EventHandler(this.bAllAgents_Click);
            // 
            // bClose
            // 
            this.bClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bClose.BackgroundImage")));
            this.bClose.ForeColor = System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(509, 324);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(71, 23);
            this.bClose.TabIndex = 6;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // AgentPerformanceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(592, 354);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bAllAgents);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbDisposition);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.lvAgentPerfDet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgentPerformanceDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agent Performance Details";
            this.Load += new System.EventHandler(this.AgentPerformanceDetails_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Rebuilds the filter choices, with "None" first and then every Description row in query
        /// order. The click handlers read "None" as "no disposition condition".
        /// </summary>
        private void LoadDispositions()
        {
            DataSet dsAIS=new DataSet();
            CDataAccessLayer objDataAccess = new CDataAccessLayer();

            cbDisposition.Items.Clear();
            cbDisposition.Items.Add("None");

            dsAIS = objDataAccess.DataAccess("Select Description FROM Dispositions", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // When the Dispositions table is empty, "None" is the only choice.
            if (dsAIS.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (int iDial = 0; iDial < dsAIS.Tables["dsRecords"].Rows.Count; iDial++)
                {
                    cbDisposition.Items.Add(dsAIS.Tables["dsRecords"].Rows[iDial]["Description"].ToString());
                }
            }
            // Index 0 always exists because "None" was added before the query, so the filter
            // starts unset.
            cbDisposition.SelectedIndex=0;
        }

        /// <summary>
        /// Reruns the query for iAgentExtension with the disposition filter, undoing any All Agents
        /// view.
        /// </summary>
        private void bUpdate_Click(object sender, System.EventArgs e)
        {
            DataSet dsAIS=null;
            String[] sParam;            
            DataRow dr=null;
            IEnumerator ienumRowsOfDataSet=null;
            ListViewItem lvItem=null;
            DataTable dt=null;
            IEnumerator ienumTableOfDataSet=null;
            CDataAccessLayer objDataAccess = new CDataAccessLayer();

            // Reverses the All Agents title swap. For example, "Agent Performance Details - Ext:
            // All Agents" becomes "... - Ext: 101" for extension 101. If the title holds the
            // extension already, nothing changes.
            this.Text=this.Text.Replace("All Agents", Convert.ToString(iAgentExtension));

            // ListView.Clear drops the columns as well as the items, so both columns must be added
            // again before rows go in.
            lvAgentPerfDet.Clear();
            lvAgentPerfDet.Columns.Add("Call List",400,HorizontalAlignment.Left);
            lvAgentPerfDet.Columns.Add("Records Processed",164,HorizontalAlignment.Left);
            if(string.Compare(cbDisposition.Text, "None")==0)
            {
                // Only rows with RecordProcessed=1 are summed, so the sum equals the row count.
                // Three processed rows in call list "A" give AgntRcrds 3.
                dsAIS = objDataAccess.DataAccess("SELECT CallList, SUM(RecordProcessed) AS AgntRcrds FROM AISRecords WHERE AgentExtension=" + Convert.ToString(iAgentExtension) + " AND RecordProcessed=1 GROUP BY CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
                // Apostrophes are doubled so that a description containing one stays inside the
                // SQL string literal.
                dsAIS = objDataAccess.DataAccess("SELECT CallList, SUM(RecordProcessed) AS AgntRcrds FROM AISRecords WHERE AgentExtension=" + Convert.ToString(iAgentExtension) + " AND RecordProcessed=1 AND Disposition='" + cbDisposition.Text.Replace("'", "''") + "' GROUP BY CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            // Walks every table the data set returns, not only "dsRecords". Each row must carry
            // the CallList and AgntRcrds columns, or the indexers throw.
            ienumTableOfDataSet=dsAIS.Tables.GetEnumerator();
            while(ienumTableOfDataSet.MoveNext())
            {
                dt=(DataTable)ienumTableOfDataSet.Current;
                ienumRowsOfDataSet=dt.Rows.GetEnumerator();
                while(ienumRowsOfDataSet.MoveNext())
                {
                    dr=(DataRow)ienumRowsOfDataSet.Current;
                    sParam=new string[2];
                    sParam[0]=dr["CallList"].ToString();
                    sParam[1]=dr["AgntRcrds"].ToString();
                    lvItem=new ListViewItem(sParam);
                    lvAgentPerfDet.Items.Add(lvItem);
                }
            }
        }

        /// <summary>
        /// Runs once when the form first loads, so iAgentExtension must already hold the agent's
        /// extension.
        /// </summary>
        private void AgentPerformanceDetails_Load(object sender, System.EventArgs e)
        {            
            DataSet dsAIS=null;
            String[] sParam;            
            DataRow dr=null;
            IEnumerator ienumRowsOfDataSet=null;
            ListViewItem lvItem=null;
            DataTable dt=null;
            IEnumerator ienumTableOfDataSet=null;
            CDataAccessLayer objDataAccess = new CDataAccessLayer();
            
            // Appends the extension so that the later Replace calls have a number to swap. For
            // example, with extension 101 the title becomes "Agent Performance Details - Ext:
            // 101".
            this.Text=this.Text + " - Ext: " + Convert.ToString(iAgentExtension);

            // Fills the combo first, so the form opens with "None" selected, which matches the
            // unfiltered query below.
            LoadDispositions();

            lvAgentPerfDet.Clear();
            lvAgentPerfDet.Columns.Add("Call List",400,HorizontalAlignment.Left);
            lvAgentPerfDet.Columns.Add("Records Processed",164,HorizontalAlignment.Left);
            // Uses the same query as the "None" branch of the Update handler, so the first view
            // equals pressing Update with no filter.
            dsAIS = objDataAccess.DataAccess("SELECT CallList, SUM(RecordProcessed) AS AgntRcrds FROM AISRecords WHERE AgentExtension=" + Convert.ToString(iAgentExtension) + " AND RecordProcessed=1 GROUP BY CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            ienumTableOfDataSet=dsAIS.Tables.GetEnumerator();
            while(ienumTableOfDataSet.MoveNext())
            {
                dt=(DataTable)ienumTableOfDataSet.Current;
                ienumRowsOfDataSet=dt.Rows.GetEnumerator();
                while(ienumRowsOfDataSet.MoveNext())
                {
                    dr=(DataRow)ienumRowsOfDataSet.Current;
                    sParam=new string[2];
                    sParam[0]=dr["CallList"].ToString();
                    sParam[1]=dr["AgntRcrds"].ToString();
                    lvItem=new ListViewItem(sParam);
                    lvAgentPerfDet.Items.Add(lvItem);
                }
            }            
        }

        /// <summary>
        /// Same as Update, but without the AgentExtension condition, so each call list's count
        /// covers every agent.
        /// </summary>
        private void bAllAgents_Click(object sender, System.EventArgs e)
        {
            DataSet dsAIS=null;
            String[] sParam;            
            DataRow dr=null;
            IEnumerator ienumRowsOfDataSet=null;
            ListViewItem lvItem=null;
            DataTable dt=null;
            IEnumerator ienumTableOfDataSet=null;
            CDataAccessLayer objDataAccess = new CDataAccessLayer();

            // Swaps the extension number in the title for "All Agents"; Update later swaps it
            // back.
            this.Text=this.Text.Replace(Convert.ToString(iAgentExtension), "All Agents");

            lvAgentPerfDet.Clear();
            lvAgentPerfDet.Columns.Add("Call List",400,HorizontalAlignment.Left);
            lvAgentPerfDet.Columns.Add("Records Processed",164,HorizontalAlignment.Left);
            if(string.Compare(cbDisposition.Text, "None")==0)
            {
                // Rows from every extension are grouped only by call list, so one call list worked
                // by two agents appears once with their combined count.
                dsAIS = objDataAccess.DataAccess("SELECT CallList, SUM(RecordProcessed) AS AgntRcrds FROM AISRecords WHERE RecordProcessed=1 GROUP BY CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            else
            {
                dsAIS = objDataAccess.DataAccess("SELECT CallList, SUM(RecordProcessed) AS AgntRcrds FROM AISRecords WHERE RecordProcessed=1 AND Disposition='" + cbDisposition.Text.Replace("'", "''") + "' GROUP BY CallList", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            }
            ienumTableOfDataSet=dsAIS.Tables.GetEnumerator();
            while(ienumTableOfDataSet.MoveNext())
            {
                dt=(DataTable)ienumTableOfDataSet.Current;
                ienumRowsOfDataSet=dt.Rows.GetEnumerator();
                while(ienumRowsOfDataSet.MoveNext())
                {
                    dr=(DataRow)ienumRowsOfDataSet.Current;
                    sParam=new string[2];
                    sParam[0]=dr["CallList"].ToString();
                    sParam[1]=dr["AgntRcrds"].ToString();
                    lvItem=new ListViewItem(sParam);
                    lvAgentPerfDet.Items.Add(lvItem);
                }
            }
        }

        /// <summary>
        /// Closes the dialog; Dispose then releases components.
        /// </summary>
        private void bClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}

/*
 * Shows a small fixed dialog whose combo box lists "No Filter Selected" followed by every
 * CampaignName from the Campaigns table. The form's Load event calls LoadCampaigns, which fills
 * the list and only then sets bLoadCampaigns to true. After that, the first selection the user
 * makes copies the combo text into sSelectedCampaign and closes the form, so callers read that
 * field once the dialog is gone.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Picker dialog: sSelectedCampaign holds the chosen campaign name, or "No Filter Selected" if
    /// the user closes without picking.
    /// </summary>
    public class SelectCampaign : Form
    {
        public string sSelectedCampaign;
        /// <summary>
        /// Gates cbCampaignFilter_SelectedIndexChanged: while false, index changes are ignored.
        /// </summary>
        public bool bLoadCampaigns;
        private ComboBox cbCampaignFilter;
        private GroupBox groupBox1;
        private Container components = null;

        public SelectCampaign()
        {
            InitializeComponent();
            bLoadCampaigns = false;
            sSelectedCampaign = "No Filter Selected";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectCampaign));
            cbCampaignFilter = new ComboBox();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cbCampaignFilter
            // 
            cbCampaignFilter.FormattingEnabled = true;
            cbCampaignFilter.Location = new Point(9, 18);
            cbCampaignFilter.Name = "cbCampaignFilter";
            cbCampaignFilter.Size = new Size(297, 21);
            cbCampaignFilter.TabIndex = 0;
            cbCampaignFilter.Text = "No Filter Selected";
            cbCampaignFilter.SelectedIndexChanged += new EventHandler(cbCampaignFilter_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cbCampaignFilter);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(315, 48);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select the ‘Campaign’ that you want to filter the report by.";
            // 
            // SelectCampaign
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(320, 55);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectCampaign";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Campaign";
            Load += new EventHandler(SelectCampaign_Load);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void LoadCampaigns()
        {
            DataSet dstestdb = new DataSet();
            CDataAccessLayer caDataCampaign = new CDataAccessLayer();
            // Cleared first so that clearing items and setting index 0 below do not count as a
            // user pick and close the dialog.
            bLoadCampaigns = false;
            cbCampaignFilter.Items.Clear();
            cbCampaignFilter.Items.Add("No Filter Selected");
            // The rows are read from the table named "dsRecords" in the returned DataSet.
            dstestdb = caDataCampaign.DataAccess("Select CampaignName FROM Campaigns", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // With zero rows nothing is added, so the list holds only the "No Filter Selected"
            // entry.
            if (dstestdb.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (int i = 0; i < dstestdb.Tables["dsRecords"].Rows.Count; i++)
                {
                    cbCampaignFilter.Items.Add(dstestdb.Tables["dsRecords"].Rows[i]["CampaignName"].ToString());
                }
            }
            // Sets index 0 while bLoadCampaigns is still false, so the change event is ignored;
            // otherwise the dialog would close as soon as it opens.
            cbCampaignFilter.SelectedIndex = 0;
            bLoadCampaigns = true;
        }

        private void SelectCampaign_Load(object sender, EventArgs e)
        {
            LoadCampaigns();
        }

        private void cbCampaignFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bLoadCampaigns == true)
            {
                // Picking entry 0 returns the same "No Filter Selected" text as the constructor
                // default.
                sSelectedCampaign = cbCampaignFilter.Text;
                // The dialog has no OK button; the first pick is final and ends the dialog at
                // once.
                Close();
            }
        }
    }
}

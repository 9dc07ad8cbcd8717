/*
 * Edits the Campaigns table through one TableEditor keyed by Id, holding a name and a caller ID
 * for each campaign.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Campaigns: the campaign each call list belongs to, with the caller ID its calls show.
    /// </summary>
    public class ChildCampaigns : Form
    {
        public TableEditor teCampaigns;

        public ChildCampaigns()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.teCampaigns = new TableEditor("Campaigns", "Id", "campaign", "CampaignName", false)
                .AddField("CampaignName", "Campaign Name", TableEditor.FieldKind.Text)
                .AddField("CampaignCallerID", "Campaign Caller ID", TableEditor.FieldKind.Text);
            this.teCampaigns.Dock = DockStyle.Fill;
            this.ClientSize = new Size(700, 450);
            this.Controls.Add(this.teCampaigns);
            this.ControlBox = false;
            this.Name = "ChildCampaigns";
            this.Text = "Campaigns";
        }
    }
}

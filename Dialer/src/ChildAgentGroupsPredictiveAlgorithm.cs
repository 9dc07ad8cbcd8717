/*
 * Shows three TableEditors on tabs for groups, channels and transfer extensions, each logging
 * under sCCMAgentExtension. A change to groups or channels runs AgentGroups_Changed, which
 * rewrites the channels' GroupIDs and reloads the two dependent editors. New extensions start with
 * Status 'Idle' and Processed 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Agent Groups/Predictive Dialing Algorithm: the agent groups, the dialer channels each
    /// group dials on, and the extensions its calls are transferred to.
    /// </summary>
    public class ChildAgentGroupsPredictiveAlgorithm : Form
    {
        public string sCCMAgentExtension = "";
        public TableEditor teAgentGroups;
        public TableEditor teChannels;
        public TableEditor teExtensions;

        public ChildAgentGroupsPredictiveAlgorithm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.teAgentGroups = new TableEditor("AgentGroups", "GroupID", "agent group", "GroupName", false)
                .AddField("GroupName", "Group Name", TableEditor.FieldKind.Text)
                .AddField("Enabled", "Enabled", TableEditor.FieldKind.Flag)
                .AddField("CallerID", "Caller ID", TableEditor.FieldKind.Text)
                .AddField("UseSIPCID", "Use SIP Caller ID", TableEditor.FieldKind.Flag)
                .AddField("HuntStrategy", "Hunt Strategy", TableEditor.FieldKind.Choice, null, new string[] { "Round Robin" })
                .LogFor(() => sCCMAgentExtension);
            this.teChannels = new TableEditor("ChannelGroupMapping", "Id", "channel", "Channel", false)
                .AddField("Channel", "Channel", TableEditor.FieldKind.Text)
                .AddField("GroupName", "Group Name", TableEditor.FieldKind.Choice, "Select GroupName FROM AgentGroups", null)
                .LogFor(() => sCCMAgentExtension);
            this.teExtensions = new TableEditor("PhoneSystemExtList", "Id", "transfer extension", "Extension", false)
                .AddField("Extension", "Extension", TableEditor.FieldKind.Text)
                .AddField("GroupName", "Group Name", TableEditor.FieldKind.Choice, "Select GroupName FROM AgentGroups", null)
                .InsertValue("Status", "Idle")
                .InsertValue("Processed", 0)
                .LogFor(() => sCCMAgentExtension);
            this.teAgentGroups.RecordsChanged += new EventHandler(this.AgentGroups_Changed);
            this.teChannels.RecordsChanged += new EventHandler(this.AgentGroups_Changed);
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(TableEditor.InTabs(new string[] { "Agent Groups", "Channels", "Transfer Extensions" }, teAgentGroups, teChannels, teExtensions));
            this.ControlBox = false;
            this.Name = "ChildAgentGroupsPredictiveAlgorithm";
            this.Text = "Agent Groups/Predictive Dialing Algorithm";
        }

        // Each channel keeps the GroupID of the group it is mapped to.
        private void AgentGroups_Changed(object sender, EventArgs e)
        {
            // Each channel takes the largest GroupID among groups bearing its group name, or NULL
            // when no group name matches.
            new CDataAccessLayer().DataAccess("UPDATE ChannelGroupMapping SET GroupID=(SELECT MAX(GroupID) FROM AgentGroups WHERE AgentGroups.GroupName=ChannelGroupMapping.GroupName)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
            teChannels.LoadRecords();
            teExtensions.LoadRecords();
        }
    }
}

/*
 * Edits the Agents table through one TableEditor whose changes are logged under
 * sCCMAgentExtension, passed as a lambda so the editor gets the field's value at the time it calls
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Agent/CCM Administration: the agents, and which of them log in to this dashboard
    /// (LoginRequired and CallCenterManagerFlag set).
    /// </summary>
    public class ChildAgentAdministration : Form
    {
        public string sCCMAgentExtension = "";
        public TableEditor teAgents;

        public ChildAgentAdministration()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.teAgents = new TableEditor("Agents", "Id", "agent", "Extension", false)
                .AddField("Extension", "Extension", TableEditor.FieldKind.Text)
                .AddField("Username", "Username", TableEditor.FieldKind.Text)
                .AddField("Password", "Password", TableEditor.FieldKind.Text)
                .AddField("LoginRequired", "Login Required", TableEditor.FieldKind.Flag)
                .AddField("CallCenterManagerFlag", "Call Center Manager", TableEditor.FieldKind.Flag)
                .LogFor(() => sCCMAgentExtension);
            this.teAgents.Dock = DockStyle.Fill;
            this.ClientSize = new Size(900, 450);
            this.Controls.Add(this.teAgents);
            this.ControlBox = false;
            this.Name = "ChildAgentAdministration";
            this.Text = "Agent/CCM Administration";
        }
    }
}

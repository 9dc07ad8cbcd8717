/*
 * Lays out five TableEditor instances, one per settings table, in tabs, with two import buttons
 * docked below them. Each editor is built by chained AddField calls and logs through the agent
 * extension, and both buttons pass their clicks to the MDI parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Settings: what the Predictive Dialer reads (call rate and timeouts, dialing times, SIP
    /// registration, ASR keywords), the company's details, and the time zone and Do Not Call
    /// imports.
    /// </summary>
    public class ChildSystemSettings : Form
    {
        /// <summary>
        /// Each LogFor lambda reads this field when it runs, so a value set after construction
        /// replaces the empty default.
        /// </summary>
        public string sCCMAgentExtension = "";
        public TableEditor teConfiguration;
        public TableEditor teStartStopTimes;
        public TableEditor teSIPRegistration;
        public TableEditor teASRKeywords;
        public TableEditor teCompany;
        public Button bImportTimeZones;
        public Button bImportDNC;

        public ChildSystemSettings()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            FlowLayoutPanel pnlImports = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            this.teConfiguration = new TableEditor("ConfigurationSettings", "Id", "settings", null, true)
                .AddField("CallRate", "Call Rate", TableEditor.FieldKind.Text)
                .AddField("CallAnswerTimeout", "Call Answer Timeout", TableEditor.FieldKind.Text)
                .AddField("CallTimeout", "Call Timeout (minutes)", TableEditor.FieldKind.Text)
                .AddField("Disposition", "Disposition to ignore on reprocess", TableEditor.FieldKind.Choice, "Select Description FROM Dispositions", new string[] { "" })
                .AddField("MinDelayBetweenDisconnectedCalls", "Min. delay between disconnected calls", TableEditor.FieldKind.Text)
                .LogFor(() => sCCMAgentExtension);
            this.teStartStopTimes = new TableEditor("StartStopTimes", "Id", "dialing time", null, false)
                .AddField("StartTime", "Start Time", TableEditor.FieldKind.Time)
                .AddField("EndTime", "End Time", TableEditor.FieldKind.Time)
                .LogFor(() => sCCMAgentExtension);
            this.teSIPRegistration = new TableEditor("SIPServerRegistration", "Id", "SIP registration", null, true)
                .AddField("OutSIPRegSIPServer", "SIP Server", TableEditor.FieldKind.Text)
                .AddField("OutSIPRegUserID", "User ID", TableEditor.FieldKind.Text)
                .LogFor(() => sCCMAgentExtension);
            this.teASRKeywords = new TableEditor("ASRKeywords", "Id", "ASR keyword", "Keyword", false)
                .AddField("Keyword", "Keyword", TableEditor.FieldKind.Text)
                .AddField("Enable", "Enable", TableEditor.FieldKind.Flag)
                .LogFor(() => sCCMAgentExtension);
            this.teCompany = new TableEditor("CompanyInformation", "Id", "company information", null, true)
                .AddField("CompanyName", "Company Name", TableEditor.FieldKind.Text)
                .AddField("Address", "Address", TableEditor.FieldKind.Text)
                .AddField("City", "City", TableEditor.FieldKind.Text)
                .AddField("StateProvince", "State/Province", TableEditor.FieldKind.Text)
                .AddField("Country", "Country", TableEditor.FieldKind.Text)
                .LogFor(() => sCCMAgentExtension);
            this.bImportTimeZones = new Button { Text = "Import &Time Zones", AutoSize = true };
            this.bImportTimeZones.Click += new EventHandler(this.bImportTimeZones_Click);
            this.bImportDNC = new Button { Text = "Import Do &Not Call List", AutoSize = true };
            this.bImportDNC.Click += new EventHandler(this.bImportDNC_Click);
            pnlImports.Controls.Add(this.bImportTimeZones);
            pnlImports.Controls.Add(this.bImportDNC);
            this.ClientSize = new Size(950, 500);
            this.Controls.Add(TableEditor.InTabs(new string[] { "Dialing", "Start/Stop Times", "SIP Registration", "ASR Keywords", "Company" },
                teConfiguration, teStartStopTimes, teSIPRegistration, teASRKeywords, teCompany));
            this.Controls.Add(pnlImports);
            this.ControlBox = false;
            this.Name = "ChildSystemSettings";
            this.Text = "Settings";
        }

        // The imports are the main window's own.
        private void bImportTimeZones_Click(object sender, EventArgs e)
        {
            ((Form1)MdiParent).bImportTimeZones_Click(sender, e);
        }

        /// <summary>
        /// MdiParent must be a Form1, or the cast fails.
        /// </summary>
        private void bImportDNC_Click(object sender, EventArgs e)
        {
            ((Form1)MdiParent).bImportDNC_Click(sender, e);
        }
    }
}

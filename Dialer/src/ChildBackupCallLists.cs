/*
 * Lays out the backup call list form and frees its resources. InitializeComponent builds the grid,
 * its nine bound columns and four buttons and hooks their click handlers and the Load event, while
 * the fields declared below are shared with the handlers that load, restore and delete backed-up
 * lists.
 */
namespace Dialer
{
    public partial class ChildBackupCallLists
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and only the
            // base form's cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildBackupCallLists));
            this.bClose = new System.Windows.Forms.Button();
            this.bBackupCallList = new System.Windows.Forms.Button();
            this.bViewList = new System.Windows.Forms.Button();
            this.dgvCallLists = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecordsProcessed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AgentGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Campaign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCallLists)).BeginInit();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bClose.BackgroundImage")));
            this.bClose.ForeColor = System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(889, 578);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(88, 23);
            this.bClose.TabIndex = 16;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Visible = false;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bBackupCallList
            // 
            this.bBackupCallList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bBackupCallList.BackgroundImage")));
            this.bBackupCallList.ForeColor = System.Drawing.Color.White;
            this.bBackupCallList.Location = new System.Drawing.Point(499, 578);
            this.bBackupCallList.Name = "bBackupCallList";
            this.bBackupCallList.Size = new System.Drawing.Size(166, 23);
            this.bBackupCallList.TabIndex = 15;
            this.bBackupCallList.Text = "&Restore Call List";
            this.bBackupCallList.UseVisualStyleBackColor = true;
            this.bBackupCallList.Click += new System.EventHandler(this.bBackupCallList_Click);
            // 
            // bViewList
            // 
            this.bViewList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bViewList.BackgroundImage")));
            this.bViewList.ForeColor = System.Drawing.Color.White;
            this.bViewList.Location = new System.Drawing.Point(324, 578);
            this.bViewList.Name = "bViewList";
            this.bViewList.Size = new System.Drawing.Size(166, 23);
            this.bViewList.TabIndex = 14;
            this.bViewList.Text = "&View List";
            this.bViewList.UseVisualStyleBackColor = true;
            this.bViewList.Click += new System.EventHandler(this.bViewList_Click);
            // 
            // dgvCallLists
            // 
            this.dgvCallLists.AllowUserToAddRows = false;
            this.dgvCallLists.AllowUserToDeleteRows = false;
            this.dgvCallLists.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCallLists.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn15,
            this.RecordsProcessed,
            this.Status,
            this.AgentGroup,
            this.Campaign});
            this.dgvCallLists.Location = new System.Drawing.Point(7, 10);
            this.dgvCallLists.MultiSelect = false;
            this.dgvCallLists.Name = "dgvCallLists";
            this.dgvCallLists.ReadOnly = true;
            this.dgvCallLists.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCallLists.Size = new System.Drawing.Size(969, 559);
            this.dgvCallLists.TabIndex = 13;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn2.HeaderText = "ID";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "CallListName";
            this.dataGridViewTextBoxColumn10.HeaderText = "Call List Name";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 150;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "Date";
            this.dataGridViewTextBoxColumn11.HeaderText = "Created";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 105;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "Selected";
            this.dataGridViewTextBoxColumn13.HeaderText = "Active";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Width = 60;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Records";
            this.dataGridViewTextBoxColumn15.HeaderText = "Records";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 75;
            // 
            // RecordsProcessed
            // 
            this.RecordsProcessed.DataPropertyName = "RecordsProcessed";
            this.RecordsProcessed.HeaderText = "Records Processed";
            this.RecordsProcessed.Name = "RecordsProcessed";
            this.RecordsProcessed.ReadOnly = true;
            this.RecordsProcessed.Width = 150;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 75;
            // 
            // AgentGroup
            // 
            this.AgentGroup.DataPropertyName = "GroupName";
            this.AgentGroup.HeaderText = "Agent Group";
            this.AgentGroup.Name = "AgentGroup";
            this.AgentGroup.ReadOnly = true;
            this.AgentGroup.Width = 150;
            // 
            // Campaign
            // 
            this.Campaign.DataPropertyName = "Campaign";
            this.Campaign.HeaderText = "Campaign";
            this.Campaign.Name = "Campaign";
            this.Campaign.ReadOnly = true;
            this.Campaign.Width = 125;
            // 
            // bClear
            // 
            this.bClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(63)))), ((int)(((byte)(154)))));
            this.bClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bClear.BackgroundImage")));
            this.bClear.ForeColor = System.Drawing.Color.White;
            this.bClear.Location = new System.Drawing.Point(7, 580);
            this.bClear.Name = "bClear";
            this.bClear.Size = new System.Drawing.Size(116, 21);
            this.bClear.TabIndex = 17;
            this.bClear.Text = "&Delete Call &List";
            this.bClear.UseVisualStyleBackColor = false;
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // ChildBackupCallLists
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.bClear);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bBackupCallList);
            this.Controls.Add(this.bViewList);
            this.Controls.Add(this.dgvCallLists);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChildBackupCallLists";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.ChildBackupCallLists_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCallLists)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Holds the latest backup table query result; when it has rows, the grid's DataSource is
        /// its first table.
        /// </summary>
        public System.Data.DataSet dSetCallListRec;
        private System.Windows.Forms.Button bClear;
        /// <summary>
        /// Created once in the constructor and reused on every grid refresh, while the restore and
        /// delete handlers create their own instances.
        /// </summary>
        public CDataAccessLayer pDataAccessLayerCallListRec;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Button bBackupCallList;
        private System.Windows.Forms.Button bViewList;
        /// <summary>
        /// Read-only grid allowing one selection; handlers read the list name from cell index 1,
        /// which is CallListName because the Id column is added first.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCallLists;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecordsProcessed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn AgentGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn Campaign;
    }
}

namespace Dialer
{
    partial class ChildAgentView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label txtRealTimeAgentCount;
        private System.Windows.Forms.Timer tmrAgentStatus;
        public CDataAccessLayer pDataAccessLayerAgentStatus;
        private System.Windows.Forms.Button bRemove;
        public System.Data.DataSet dSetAgentCountRT;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgAgentStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn MACAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn Extension;
        private System.Windows.Forms.DataGridViewTextBoxColumn AgentStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastUpdated;

        public ChildAgentView()
        {
            InitializeComponent();
            pDataAccessLayerAgentStatus = new CDataAccessLayer();
            dSetAgentCountRT = new System.Data.DataSet();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildAgentView));
            this.dgAgentStatus = new System.Windows.Forms.DataGridView();
            this.MACAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Extension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AgentStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastUpdated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtRealTimeAgentCount = new System.Windows.Forms.Label();
            this.tmrAgentStatus = new System.Windows.Forms.Timer(this.components);
            this.bRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgAgentStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // dgAgentStatus
            // 
            this.dgAgentStatus.AllowUserToAddRows = false;
            this.dgAgentStatus.AllowUserToDeleteRows = false;
            this.dgAgentStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAgentStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MACAddress,
            this.IPAddress,
            this.Extension,
            this.AgentStatus,
            this.LastUpdated});
            this.dgAgentStatus.Location = new System.Drawing.Point(6, 7);
            this.dgAgentStatus.MultiSelect = false;
            this.dgAgentStatus.Name = "dgAgentStatus";
            this.dgAgentStatus.ReadOnly = true;
            this.dgAgentStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgAgentStatus.Size = new System.Drawing.Size(973, 570);
            this.dgAgentStatus.TabIndex = 2;
            // 
            // MACAddress
            // 
            this.MACAddress.DataPropertyName = "MACAddress";
            this.MACAddress.HeaderText = "MACAddress";
            this.MACAddress.Name = "MACAddress";
            this.MACAddress.ReadOnly = true;
            this.MACAddress.Width = 150;
            // 
            // IPAddress
            // 
            this.IPAddress.DataPropertyName = "IPAddress";
            this.IPAddress.HeaderText = "IPAddress";
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.ReadOnly = true;
            this.IPAddress.Width = 150;
            // 
            // Extension
            // 
            this.Extension.DataPropertyName = "Extension";
            this.Extension.HeaderText = "Extension";
            this.Extension.Name = "Extension";
            this.Extension.ReadOnly = true;
            // 
            // AgentStatus
            // 
            this.AgentStatus.DataPropertyName = "Status";
            this.AgentStatus.HeaderText = "Agent Status";
            this.AgentStatus.Name = "AgentStatus";
            this.AgentStatus.ReadOnly = true;
            this.AgentStatus.Width = 350;
            // 
            // LastUpdated
            // 
            this.LastUpdated.DataPropertyName = "LastUpdated";
            this.LastUpdated.HeaderText = "Last Status Update";
            this.LastUpdated.Name = "LastUpdated";
            this.LastUpdated.ReadOnly = true;
            this.LastUpdated.Width = 200;
            // 
            // txtRealTimeAgentCount
            // 
            this.txtRealTimeAgentCount.AutoSize = true;
            this.txtRealTimeAgentCount.Location = new System.Drawing.Point(880, 586);
            this.txtRealTimeAgentCount.Name = "txtRealTimeAgentCount";
            this.txtRealTimeAgentCount.Size = new System.Drawing.Size(0, 13);
            this.txtRealTimeAgentCount.TabIndex = 8;
            // 
            // tmrAgentStatus
            // 
            this.tmrAgentStatus.Interval = 2500;
            this.tmrAgentStatus.Tick += new System.EventHandler(this.tmrAgentStatus_Tick);
            // 
            // bRemove
            // 
            this.bRemove.BackColor = System.Drawing.Color.Transparent;
            this.bRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bRemove.BackgroundImage")));
            this.bRemove.ForeColor = System.Drawing.Color.White;
            this.bRemove.Location = new System.Drawing.Point(6, 580);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(75, 23);
            this.bRemove.TabIndex = 9;
            this.bRemove.Text = "&Remove";
            this.bRemove.UseVisualStyleBackColor = false;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // ChildAgentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.txtRealTimeAgentCount);
            this.Controls.Add(this.dgAgentStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChildAgentView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Shown += new System.EventHandler(this.ChildAgentView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgAgentStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

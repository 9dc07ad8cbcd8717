namespace Dialer
{
    partial class CallListPerformance
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallListPerformance));
            this.bClose = new System.Windows.Forms.Button();
            this.lbPerformanceData = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bClose.BackgroundImage")));
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.ForeColor = System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(144, 274);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(96, 24);
            this.bClose.TabIndex = 1;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // lbPerformanceData
            // 
            this.lbPerformanceData.FormattingEnabled = true;
            this.lbPerformanceData.Location = new System.Drawing.Point(8, 11);
            this.lbPerformanceData.Name = "lbPerformanceData";
            this.lbPerformanceData.Size = new System.Drawing.Size(367, 251);
            this.lbPerformanceData.TabIndex = 0;
            // 
            // CallListPerformance
            // 
            this.AcceptButton = this.bClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(385, 310);
            this.Controls.Add(this.lbPerformanceData);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CallListPerformance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Call List Performance";
            this.Load += new System.EventHandler(this.CallListPerformance_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.ListBox lbPerformanceData;
    }
}

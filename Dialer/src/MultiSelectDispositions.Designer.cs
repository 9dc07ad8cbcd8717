namespace Dialer
{
    partial class MultiSelectDispositions 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.Container components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MultiSelectDispositions));
            this.cbDisposition = new global::System.Windows.Forms.ListBox();
            this.bResetCallBackLatterCalls = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.lblCallList = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbDisposition
            // 
            this.cbDisposition.FormattingEnabled = true;
            this.cbDisposition.Location = new System.Drawing.Point(8, 23);
            this.cbDisposition.Name = "cbDisposition";
            this.cbDisposition.SelectionMode = global::System.Windows.Forms.SelectionMode.MultiSimple;
            this.cbDisposition.Size = new System.Drawing.Size(308, 199);
            this.cbDisposition.TabIndex = 0;
            // 
            // bResetCallBackLatterCalls
            // 
            this.bResetCallBackLatterCalls.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(63)))), ((int)(((byte)(154)))));
            this.bResetCallBackLatterCalls.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("bResetCallBackLatterCalls.BackgroundImage")));
            this.bResetCallBackLatterCalls.ForeColor = global::System.Drawing.Color.White;
            this.bResetCallBackLatterCalls.Location = new System.Drawing.Point(73, 230);
            this.bResetCallBackLatterCalls.Name = "bResetCallBackLatterCalls";
            this.bResetCallBackLatterCalls.Size = new System.Drawing.Size(178, 24);
            this.bResetCallBackLatterCalls.TabIndex = 1;
            this.bResetCallBackLatterCalls.Text = "Reprocess &Calls with Dispositions";
            this.bResetCallBackLatterCalls.UseVisualStyleBackColor = false;
            this.bResetCallBackLatterCalls.Click += new global::System.EventHandler(this.bResetCallBackLatterCalls_Click);
            // 
            // bClose
            // 
            this.bClose.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(63)))), ((int)(((byte)(154)))));
            this.bClose.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("bClose.BackgroundImage")));
            this.bClose.ForeColor = global::System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(274, 230);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(42, 24);
            this.bClose.TabIndex = 2;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = false;
            this.bClose.Click += new global::System.EventHandler(this.bClose_Click);
            // 
            // lblCallList
            // 
            this.lblCallList.AutoSize = true;
            this.lblCallList.Location = new System.Drawing.Point(6, 6);
            this.lblCallList.Name = "lblCallList";
            this.lblCallList.Size = new System.Drawing.Size(46, 13);
            this.lblCallList.TabIndex = 3;
            this.lblCallList.Text = "Call List:";
            // 
            // MultiSelectDispositions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(325, 261);
            this.Controls.Add(this.lblCallList);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bResetCallBackLatterCalls);
            this.Controls.Add(this.cbDisposition);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiSelectDispositions";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Multiple Selection/Reprocessing of Dispositions";
            this.Load += new global::System.EventHandler(this.MultiSelectDispositions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private global::System.Windows.Forms.ListBox cbDisposition;
        private System.Windows.Forms.Button bResetCallBackLatterCalls;
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Label lblCallList;
    }
}

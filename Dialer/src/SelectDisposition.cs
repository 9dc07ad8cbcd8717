/*
 * Lets the user choose one disposition description as a report filter, and closes as soon as a
 * choice is made. On load, the combo box is cleared and refilled with "No Filter Selected"
 * followed by every Description from the Dispositions table, then set to that first entry. The
 * bLoadDispositions flag stays false while the list is rebuilt, so only a selection made after
 * loading is taken. The chosen text is left in the public sSelectedDisposition.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    public class SelectDisposition : Form
    {
        /// <summary>
        /// Result of the picker; keeps "No Filter Selected" if the form closes without a pick.
        /// </summary>
        public string sSelectedDisposition = null;
        /// <summary>
        /// Stays false during LoadDispositions so that selections made while filling the combo box
        /// do not close the form.
        /// </summary>
        public bool bLoadDispositions = false;

        public SelectDisposition()
        {
            InitializeComponent();

            bLoadDispositions = false;
            sSelectedDisposition = "No Filter Selected";
        }

        private void LoadDispositions()
        {
            DataSet dSetDispositions = new DataSet();
            int iDispositionsCount = 0;
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();

            bLoadDispositions = false;

            cbDispositionFilter.Items.Clear();
            cbDispositionFilter.Items.Add("No Filter Selected");

            // Each Description from the Dispositions table becomes one combo item after the fixed
            // first entry.
            dSetDispositions = pDataAccessLayer.DataAccess("Select Description FROM Dispositions", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetDispositions.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (iDispositionsCount = 0; iDispositionsCount < dSetDispositions.Tables["dsRecords"].Rows.Count; iDispositionsCount++)
                {
                    cbDispositionFilter.Items.Add(dSetDispositions.Tables["dsRecords"].Rows[iDispositionsCount]["Description"].ToString());
                }
            }

            // Moving from no selection to index 0 raises SelectedIndexChanged, but the flag is
            // still false here, so the handler does nothing.
            cbDispositionFilter.SelectedIndex = 0;

            bLoadDispositions = true;
        }

        private void SelectDisposition_Load(object sender, EventArgs e)
        {
            LoadDispositions();
        }

        private void cbDispositionFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sCmbValue = null;
            bool bComboSelected = true;

            // Once loading is done, any index change copies the combo text into
            // sSelectedDisposition and closes; for example, choosing item 1 stores the first
            // disposition description.
            if (bLoadDispositions == bComboSelected)
            {
                sCmbValue = cbDispositionFilter.Text;
                sSelectedDisposition = sCmbValue;
                Close();
            }
        }

        #region Decorative Code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base form's cleanup runs.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDisposition));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbDispositionFilter = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbDispositionFilter);
            this.groupBox1.Location = new System.Drawing.Point(3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select the ‘Disposition’ that you want to filter the report/s by.";
            // 
            // cbDispositionFilter
            // 
            this.cbDispositionFilter.FormattingEnabled = true;
            this.cbDispositionFilter.Location = new System.Drawing.Point(9, 18);
            this.cbDispositionFilter.Name = "cbDispositionFilter";
            this.cbDispositionFilter.Size = new System.Drawing.Size(297, 21);
            this.cbDispositionFilter.TabIndex = 0;
            this.cbDispositionFilter.Text = "No Filter Selected";
            this.cbDispositionFilter.SelectedIndexChanged += new System.EventHandler(this.cbDispositionFilter_SelectedIndexChanged);
            // 
            // SelectDisposition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 57);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDisposition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Disposition Filter";
            this.Load += new System.EventHandler(this.SelectDisposition_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbDispositionFilter;
    }
    #endregion
}

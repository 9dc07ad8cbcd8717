/*
 * Lets the user choose one call list name as a report filter, and closes as soon as a choice is
 * made. On load, the combo box is refilled with a fixed "No Filter Selected" entry followed by
 * each CallListName from the CallLists table. The bLoadCallLists flag stays false while the list
 * is rebuilt, so index changes caused by that rebuild are ignored. The chosen text is left in the
 * public sSelectedCallList.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Dialer
{
    public class SelectCallList : Form
    {

        /// <summary>
        /// Keeps "No Filter Selected" from the constructor if the form closes without a pick.
        /// </summary>
        public string sSelectedCallList = null;
        /// <summary>
        /// Gate for the index-changed handler: true only after LoadCallLists finishes.
        /// </summary>
        public bool bLoadCallLists = false;

        public SelectCallList()
        {
            InitializeComponent();

            bLoadCallLists = false;
            sSelectedCallList = "No Filter Selected";
        }

        private void LoadCallLists()
        {
            DataSet dSetCallLists = new DataSet();
            int iCallListsCount;
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();

            bLoadCallLists = false;

            cbCallListFilter.Items.Clear();
            cbCallListFilter.Items.Add("No Filter Selected");

            // Rows are read from the table named "dsRecords" in the returned DataSet.
            dSetCallLists = pDataAccessLayer.DataAccess("Select CallListName FROM CallLists", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (dSetCallLists.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (iCallListsCount = 0; iCallListsCount < dSetCallLists.Tables["dsRecords"].Rows.Count; iCallListsCount++)
                {
                    cbCallListFilter.Items.Add(dSetCallLists.Tables["dsRecords"].Rows[iCallListsCount]["CallListName"].ToString());
                }
            }

            // This raises SelectedIndexChanged while the flag is still false, so the form stays
            // open on the default entry.
            cbCallListFilter.SelectedIndex = 0;

            bLoadCallLists = true;
        }

        private void SelectCallList_Load(object sender, EventArgs e)
        {
            LoadCallLists();
        }

        private void cbCallListFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sCmbValue = null;
            bool bComboSelected = true;

            // Only a user pick passes this test; for example, picking the third item stores the
            // second call list name and closes the form.
            if (bLoadCallLists == bComboSelected)
            {
                sCmbValue = cbCallListFilter.Text;
                sSelectedCallList = sCmbValue;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCallList));
            this.cbCallListFilter = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCallListFilter
            // 
            this.cbCallListFilter.FormattingEnabled = true;
            this.cbCallListFilter.Location = new System.Drawing.Point(9, 18);
            this.cbCallListFilter.Name = "cbCallListFilter";
            this.cbCallListFilter.Size = new System.Drawing.Size(297, 21);
            this.cbCallListFilter.TabIndex = 0;
            this.cbCallListFilter.Text = "No Filter Selected";
            this.cbCallListFilter.SelectedIndexChanged += new System.EventHandler(this.cbCallListFilter_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbCallListFilter);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 48);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select the ‘Call List’ that you want to filter the report by.";
            // 
            // SelectCallList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 55);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCallList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Call List";
            this.Load += new System.EventHandler(this.SelectCallList_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbCallListFilter;
        private System.Windows.Forms.GroupBox groupBox1;
    }
    #endregion
}

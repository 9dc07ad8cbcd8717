/*
 * A read-only grid that shows four columns of the Dispositions table, queried once when the form
 * loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Grid View Dispositions: the dispositions and their call rules, to read.
    /// </summary>
    public class GridViewDisposition : Form
    {
        public DataGridView dgvDispositions;

        public GridViewDisposition()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvDispositions = new DataGridView();
            this.dgvDispositions.AllowUserToAddRows = false;
            this.dgvDispositions.AllowUserToDeleteRows = false;
            this.dgvDispositions.ReadOnly = true;
            this.dgvDispositions.BackgroundColor = Color.White;
            this.dgvDispositions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDispositions.Dock = DockStyle.Fill;
            this.dgvDispositions.Name = "dgvDispositions";
            this.ClientSize = new Size(600, 350);
            this.Controls.Add(this.dgvDispositions);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "GridViewDisposition";
            this.Text = "Grid View Dispositions";
            this.Load += new EventHandler(this.GridViewDisposition_Load);
        }

        private void GridViewDisposition_Load(object sender, EventArgs e)
        {
            DataSet dSetDispositions = new CDataAccessLayer().DataAccess("SELECT Description, MarkComplete, CallRule, WaitDays FROM Dispositions", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            // A null result leaves the grid without a data source and therefore empty; otherwise
            // the grid binds to the table named dsRecords.
            if (dSetDispositions != null)
                dgvDispositions.DataSource = dSetDispositions.Tables["dsRecords"];
        }
    }
}

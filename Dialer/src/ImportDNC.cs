/*
 * Previews a CSV file and imports it into DoNotCallList. The Load handler lists the file's opening
 * lines. Import re-reads the whole file, takes the first field of each line, and looks each number
 * up before inserting it, so a number already in the table is left alone. A number that appears
 * twice in the file is inserted once, because the second lookup finds the first insert. The text
 * box counts only the rows inserted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Imports the phone numbers of a CSV file (the first value of each line) into the Do Not
    /// Call list; numbers already in the list are not added again.
    /// </summary>
    public class ImportDNC : Form
    {
        public Form pForm;
        /// <summary>
        /// Must be set before the form is shown, because both the preview and the import read the
        /// file from here.
        /// </summary>
        public string pPath;
        private ListBox lstFileToImport;
        private CheckBox cbIgnoreFirstRecord;
        private Label label1;
        private TextBox txtRecordsImported;
        private Button bImport;
        private Button bClose;

        public ImportDNC()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstFileToImport = new ListBox();
            this.cbIgnoreFirstRecord = new CheckBox();
            this.label1 = new Label();
            this.txtRecordsImported = new TextBox();
            this.bImport = new Button();
            this.bClose = new Button();
            this.lstFileToImport.Location = new Point(12, 12);
            this.lstFileToImport.Size = new Size(360, 160);
            this.lstFileToImport.TabStop = false;
            this.cbIgnoreFirstRecord.Location = new Point(12, 180);
            this.cbIgnoreFirstRecord.AutoSize = true;
            this.cbIgnoreFirstRecord.Text = "Ignore first record (column names)";
            this.label1.Location = new Point(12, 210);
            this.label1.AutoSize = true;
            this.label1.Text = "Numbers imported:";
            this.txtRecordsImported.Location = new Point(130, 207);
            this.txtRecordsImported.ReadOnly = true;
            this.bImport.Location = new Point(12, 240);
            this.bImport.Text = "&Import";
            this.bImport.Click += new EventHandler(this.bImport_Click);
            this.bClose.Location = new Point(297, 240);
            this.bClose.Text = "&Close";
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.ClientSize = new Size(384, 275);
            this.Controls.AddRange(new Control[] { lstFileToImport, cbIgnoreFirstRecord, label1, txtRecordsImported, bImport, bClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ImportDNC";
            this.Text = "Import Do Not Call List";
            this.Load += new EventHandler(this.ImportDNC_Load);
        }

        private void ImportDNC_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (string sLine in File.ReadAllLines(pPath))
                {
                    // The preview stops at 100 lines; the import still reads every line.
                    if (lstFileToImport.Items.Count >= 100)
                        break;
                    lstFileToImport.Items.Add(sLine);
                }
            }
            catch (Exception)
            {
                // Any read error shows this message and closes the form before the user can
                // import.
                MessageBox.Show(this, "The file you are trying to import has been opened with another application. Please close the file first before importing", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                Close();
            }
        }

        public void bImport_Click(object sender, EventArgs e)
        {
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            int iImported = 0;
            string[] sLines;
            try
            {
                // The file is read again here, so the import uses what the file holds now, not the
                // preview.
                sLines = File.ReadAllLines(pPath);
            }
            catch (Exception)
            {
                MessageBox.Show(this, "The file you are trying to import has been opened with another application. Please close the file first before importing", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            bImport.Enabled = false;
            // When checked, the loop starts at index 1 and skips the header line.
            for (int i = cbIgnoreFirstRecord.Checked ? 1 : 0; i < sLines.Length; i++)
            {
                // The first comma field is trimmed of spaces and then of quotes, so the line "123"
                // ,x gives 123.
                string sNumber = sLines[i].Split(',')[0].Trim().Trim('"');
                if (string.Compare(sNumber, "") == 0)
                    continue;
                SqlParameter[] sqlNumber = { new SqlParameter("@PhoneNumber", sNumber) };
                DataSet dSetListed = pDataAccessLayer.DataAccess("SELECT PhoneNumber FROM DoNotCallList WHERE PhoneNumber=@PhoneNumber", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL, sqlNumber);
                // A null result skips the number as well, so nothing is inserted when the lookup
                // returns no DataSet.
                if (dSetListed == null || dSetListed.Tables["dsRecords"].Rows.Count >= 1)
                    continue;
                // Inserts go through the Update database entry, while lookups use the read entry.
                pDataAccessLayer.DataAccess("INSERT INTO DoNotCallList (PhoneNumber) VALUES (@PhoneNumber)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@PhoneNumber", sNumber) });
                iImported++;
                txtRecordsImported.Text = iImported.ToString();
            }
            bImport.Enabled = true;
            MessageBox.Show(this, "Import is complete, " + iImported + " numbers added to the Do Not Call list.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

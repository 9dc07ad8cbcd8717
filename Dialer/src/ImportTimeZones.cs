/*
 * Previews a comma-separated file named by pPath and imports it into the TimeZones table. The Load
 * event calls LoadListInfo, which shows up to 100 lines and fills the area code and time zone
 * column pickers from the fields of the first line. bImport_Click reads the whole file again. For
 * each line it builds a column list and a value list from the two chosen columns, adds the chosen
 * start and end hours, and runs one INSERT through CDataAccessLayer. It counts rows that succeed
 * and lists rejected lines. pPath must be set before the form is shown, because loading reads it
 * at once.
 */
#region "Imports"

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Dialer
{
    public class ImportTimeZones : Form
    {
        public Form pForm;

        private ListBox lstFileToImport;
        private ComboBox cbStartTime;
        private Label label17;
        private Label label18;
        private TextBox txtRecordsImported;
        private Button bClose;
        private ListBox lbRecordsRejected;
        private Label label19;
        private CheckBox cbIgnoreFirstRecord;
        public string pPath;
        private Button bImport;
        private Panel panel1;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label3;
        private ComboBox cbAreaCode;
        private ComboBox cbEndTime;
        private ComboBox cbTimeZone;
        private Container components;

        /// <summary>
        /// If InitializeComponent throws, the partly built form is disposed before the exception is
        /// rethrown.
        /// </summary>
        public ImportTimeZones()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// components is checked for null before it is disposed.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            object[] objArray;
            this.bImport = new Button();
            this.panel1 = new Panel();
            this.cbStartTime = new ComboBox();
            this.label17 = new Label();
            this.cbTimeZone = new ComboBox();
            this.cbEndTime = new ComboBox();
            this.cbAreaCode = new ComboBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lstFileToImport = new ListBox();
            this.label18 = new Label();
            this.txtRecordsImported = new TextBox();
            this.bClose = new Button();
            this.lbRecordsRejected = new ListBox();
            this.label19 = new Label();
            this.cbIgnoreFirstRecord = new CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.bImport.Location = new Point(62, 295);
            this.bImport.Name = "bImport";
            this.bImport.Size = new Size(75, 23);
            this.bImport.TabIndex = 20;
            this.bImport.Text = "&Import";
            this.bImport.UseVisualStyleBackColor = true;
            this.bImport.Click += new EventHandler(this.bImport_Click);
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbStartTime);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.cbTimeZone);
            this.panel1.Controls.Add(this.cbEndTime);
            this.panel1.Controls.Add(this.cbAreaCode);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(268, 147);
            this.panel1.TabIndex = 1;
            this.cbStartTime.FormattingEnabled = true;
            var objArray2 = new object[24];
            objArray2[0] = "1";
            objArray2[1] = "2";
            objArray2[2] = "3";
            objArray2[3] = "4";
            objArray2[4] = "5";
            objArray2[5] = "6";
            objArray2[6] = "7";
            objArray2[7] = "8";
            objArray2[8] = "9";
            objArray2[9] = "10";
            objArray2[10] = "11";
            objArray2[11] = "12";
            objArray2[12] = "13";
            objArray2[13] = "14";
            objArray2[14] = "15";
            objArray2[15] = "16";
            objArray2[16] = "17";
            objArray2[17] = "18";
            objArray2[18] = "19";
            objArray2[19] = "20";
            objArray2[20] = "21";
            objArray2[21] = "22";
            objArray2[22] = "23";
            objArray2[23] = "24";
            this.cbStartTime.Items.AddRange(objArray2);
            this.cbStartTime.Location = new Point(154, 85);
            this.cbStartTime.Name = "cbStartTime";
            this.cbStartTime.Size = new Size(88, 21);
            this.cbStartTime.TabIndex = 2;
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.label17.Location = new Point(85, 90);
            this.label17.Name = "label17";
            this.label17.Size = new Size(66, 15);
            this.label17.TabIndex = 14;
            this.label17.Text = "Start Time:";
            this.cbTimeZone.FormattingEnabled = true;
            this.cbTimeZone.Location = new Point(154, 55);
            this.cbTimeZone.Name = "cbTimeZone";
            this.cbTimeZone.Size = new Size(88, 21);
            this.cbTimeZone.TabIndex = 1;
            this.cbEndTime.FormattingEnabled = true;
            objArray = new object[24];
            objArray[0] = "1";
            objArray[1] = "2";
            objArray[2] = "3";
            objArray[3] = "4";
            objArray[4] = "5";
            objArray[5] = "6";
            objArray[6] = "7";
            objArray[7] = "8";
            objArray[8] = "9";
            objArray[9] = "10";
            objArray[10] = "11";
            objArray[11] = "12";
            objArray[12] = "13";
            objArray[13] = "14";
            objArray[14] = "15";
            objArray[15] = "16";
            objArray[16] = "17";
            objArray[17] = "18";
            objArray[18] = "19";
            objArray[19] = "20";
            objArray[20] = "21";
            objArray[21] = "22";
            objArray[22] = "23";
            objArray[23] = "24";
            this.cbEndTime.Items.AddRange(objArray);
            this.cbEndTime.Location = new Point(154, 115);
            this.cbEndTime.Name = "cbEndTime";
            this.cbEndTime.Size = new Size(88, 21);
            this.cbEndTime.TabIndex = 3;
            this.cbAreaCode.FormattingEnabled = true;
            this.cbAreaCode.Location = new Point(154, 24);
            this.cbAreaCode.Name = "cbAreaCode";
            this.cbAreaCode.Size = new Size(88, 21);
            this.cbAreaCode.TabIndex = 0;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.label4.Location = new Point(82, 60);
            this.label4.Name = "label4";
            this.label4.Size = new Size(69, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Time Zone:";
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.label3.Location = new Point(89, 120);
            this.label3.Name = "label3";
            this.label3.Size = new Size(63, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "End Time:";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            this.label2.Location = new Point(83, 29);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Area Code:";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            this.label1.Location = new Point(16, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(215, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Time Zone Fields (All fields required):";
            this.lstFileToImport.FormattingEnabled = true;
            this.lstFileToImport.HorizontalScrollbar = true;
            this.lstFileToImport.Location = new Point(288, 12);
            this.lstFileToImport.Name = "lstFileToImport";
            this.lstFileToImport.ScrollAlwaysVisible = true;
            this.lstFileToImport.Size = new Size(346, 147);
            this.lstFileToImport.TabIndex = 8;
            this.lstFileToImport.TabStop = false;
            this.label18.AutoSize = true;
            this.label18.Location = new Point(361, 176);
            this.label18.Name = "label18";
            this.label18.Size = new Size(94, 13);
            this.label18.TabIndex = 16;
            this.label18.Text = "Records Imported:";
            this.txtRecordsImported.BackColor = Color.White;
            this.txtRecordsImported.Location = new Point(460, 172);
            this.txtRecordsImported.Name = "txtRecordsImported";
            this.txtRecordsImported.ReadOnly = true;
            this.txtRecordsImported.Size = new Size(100, 20);
            this.txtRecordsImported.TabIndex = 17;
            this.txtRecordsImported.TabStop = false;
            this.bClose.Location = new Point(150, 295);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(75, 23);
            this.bClose.TabIndex = 21;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new EventHandler(this.bClose_Click);
            this.lbRecordsRejected.FormattingEnabled = true;
            this.lbRecordsRejected.HorizontalScrollbar = true;
            this.lbRecordsRejected.Location = new Point(288, 223);
            this.lbRecordsRejected.Name = "lbRecordsRejected";
            this.lbRecordsRejected.ScrollAlwaysVisible = true;
            this.lbRecordsRejected.Size = new Size(346, 95);
            this.lbRecordsRejected.TabIndex = 18;
            this.lbRecordsRejected.TabStop = false;
            this.label19.AutoSize = true;
            this.label19.Location = new Point(288, 205);
            this.label19.Name = "label19";
            this.label19.Size = new Size(96, 13);
            this.label19.TabIndex = 19;
            this.label19.Text = "Records Rejected:";
            this.cbIgnoreFirstRecord.AutoSize = true;
            this.cbIgnoreFirstRecord.Location = new Point(90, 274);
            this.cbIgnoreFirstRecord.Name = "cbIgnoreFirstRecord";
            this.cbIgnoreFirstRecord.Size = new Size(116, 17);
            this.cbIgnoreFirstRecord.TabIndex = 19;
            this.cbIgnoreFirstRecord.Text = "&Ignore First Record";
            this.cbIgnoreFirstRecord.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(648, 334);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lbRecordsRejected);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.txtRecordsImported);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cbIgnoreFirstRecord);
            this.Controls.Add(this.lstFileToImport);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bImport);
            this.MaximizeBox = false;
            this.Name = "ImportTimeZones";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import Time Zones";
            this.TopMost = true;
            this.Load += new EventHandler(this.ImportTimeZones_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Reads at most 100 lines into the preview list. On the 101st line the loop breaks without
        /// reading it. Each comma-separated field of the first line becomes one item in both column
        /// pickers, so picker index i stands for file column i + 1 later in bImport_Click. For
        /// example, a header "Area,Zone" gives Area at index 0, which maps to column 1. Any
        /// exception shows a message and closes the form.
        /// </summary>
        public void LoadListInfo()
        {
            System.IO.StreamReader reader = null;
            var iLine = 0;
            var sLine = "";
            var bColumnsListed = false;
            try
            {
                reader = new System.IO.StreamReader(this.pPath);
                while (reader.Peek() >= 0)
                {
                    iLine = iLine + 1;
                    if (iLine <= 100)
                    {
                        sLine = reader.ReadLine();
                        this.lstFileToImport.Items.Add(sLine);
                        if (!bColumnsListed)
                        {
                            foreach (var sColumn in sLine.Split(','))
                            {
                                this.cbAreaCode.Items.Add(sColumn);
                                this.cbTimeZone.Items.Add(sColumn);
                            }

                            bColumnsListed = true;
                        }

                        continue;
                    }

                    break;
                }

                reader.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                    @"The file you are trying to import has been opened with another application. Please close the file first before importing",
                    "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        /// <summary>
        /// Takes its column choices and hours from the controls. Both buttons stay disabled until
        /// the finally block so that a second import cannot start while the file is being read.
        /// </summary>
        public void bImport_Click(object sender, EventArgs e)
        {
            string sValues = "";
            string sColumns = "";
            int iFieldsAdded = 0;
            int iColumn = 0;
            string sLine = "";
            int iImported = 0;
            CDataAccessLayer ctrlDataAccessLayer = new CDataAccessLayer();
            System.IO.StreamReader reader = null;
            bool bFirstRecordSkipped = false;
            int iTimeZoneColumn = 0;
            int iAreaCodeColumn = 0;
            int startTime;
            int endTime;
            this.bImport.Enabled = false;
            this.bClose.Enabled = false;
            // Column numbers are 1-based, and 0 means no match, because iColumn starts counting at
            // 1. Text typed into the box that matches no item leaves SelectedIndex at -1, so that
            // column also becomes 0.
            if (string.Compare(this.cbAreaCode.Text, "") != 0)
            {
                iAreaCodeColumn = Convert.ToInt16(this.cbAreaCode.SelectedIndex + 1);
            }

            if (string.Compare(this.cbTimeZone.Text, "") != 0)
            {
                iTimeZoneColumn = Convert.ToInt16(this.cbTimeZone.SelectedIndex + 1);
            }

            // The non-short-circuit & runs both TryParse calls, so endTime is always assigned. A
            // blank or non-numeric hour makes timesValid false, and then every line is rejected.
            var timesValid = int.TryParse(this.cbStartTime.Text, out startTime) & int.TryParse(this.cbEndTime.Text, out endTime);

            try
            {
                reader = new System.IO.StreamReader(this.pPath);
                while (reader.Peek() >= 0)
                {
                    if (this.cbIgnoreFirstRecord.Checked && !bFirstRecordSkipped)
                    {
                        // The skipped first line is read only to move past it and is never
                        // inserted.
                        sLine = reader.ReadLine().Replace("'", " ").Replace("\"", "");
                        bFirstRecordSkipped = true;
                    }
                    else
                    {
                        // Single quotes become spaces and double quotes are removed before
                        // splitting. For example, "201",'EST' gives the fields 201 and " EST ".
                        sLine = reader.ReadLine().Replace("'", " ").Replace("\"", "");
                        foreach (var sField in sLine.Split(','))
                        {
                            iColumn = iColumn + 1;
                            // Empty fields are not added, but they still advance iColumn, so later
                            // columns keep their positions.
                            if (string.Compare(sField, "") != 0)
                            {
                                // If both pickers point to the same column, this branch and the
                                // time zone branch below both run for that one field.
                                if (iAreaCodeColumn == iColumn)
                                {
                                    iFieldsAdded = iFieldsAdded + 1;
                                    // A comma is added only from the second field onward, so the
                                    // lists have no leading separator.
                                    if (iFieldsAdded != 1)
                                    {
                                        sColumns = sColumns + ",";
                                        sValues = sValues + ",";
                                    }

                                    sColumns = sColumns + "AreaCode";
                                    sValues = sValues + "'" + sField + "'";
                                }

                                if (iTimeZoneColumn != iColumn)
                                {
                                    continue;
                                }

                                iFieldsAdded = iFieldsAdded + 1;
                                if (iFieldsAdded != 1)
                                {
                                    sColumns = sColumns + ",";
                                    sValues = sValues + ",";
                                }

                                sColumns = sColumns + "TimeZone";
                                sValues = sValues + "'" + sField + "'";
                            }
                        }

                        // With AreaCode 201, TimeZone EST and hours 8 to 17, this sends: INSERT
                        // INTO TimeZones (AreaCode,TimeZone, StartTime, EndTime) VALUES
                        // ('201','EST',8,17).
                        if (timesValid)
                        {
                            ctrlDataAccessLayer.DataAccess("INSERT INTO TimeZones (" + sColumns + ", StartTime, EndTime) VALUES (" + sValues + "," + startTime + "," + endTime + ")", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                        }

                        // bRecordUdatedOK is the data layer's result for the insert just sent.
                        // Lines that were not inserted go to the rejected list as they looked
                        // after quote replacement.
                        if (timesValid && ctrlDataAccessLayer.bRecordUdatedOK)
                        {
                            iImported = iImported + 1;
                        }
                        else
                        {
                            this.lbRecordsRejected.Items.Add(sLine);
                        }

                        this.txtRecordsImported.Text = iImported.ToString();
                        // Lets the count and the rejected list repaint while a long file is still
                        // being read.
                        Application.DoEvents();
                        // The per-line state is reset so that the next line builds its own column
                        // and value lists.
                        iFieldsAdded = 0;
                        iColumn = 0;
                        sColumns = "";
                        sValues = "";
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this,
                    @"The file you are trying to import has been opened with another application. Please close the file first before importing",
                    "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs after success or failure. The completion message therefore also appears
                // after the error message.
                this.bImport.Enabled = true;
                this.bClose.Enabled = true;
                if (reader != null)
                {
                    reader.Dispose();
                }

                MessageBox.Show(this, "Import is complete", "PrileDor - Dialer", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Fills the preview and column pickers as soon as the form loads.
        /// </summary>
        private void ImportTimeZones_Load(object sender, EventArgs e)
        {
            this.LoadListInfo();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shows a fixed help text about a per-list website URL and its placeholders.
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this,
                "You can create a default website URL for this call list, that can be set to launch when an agent receives a call.\r\nYou can pass the phone number, first name and last name.\r\n\r\nExample (passing phone number):\r\nhttp://www.priledor.example/clientsite.asp?[phonenumber]\r\n\r\nOptions are:\r\nPhone Number = [phonenumber]\r\nFirst Name = [firstname]\r\nLast Name = [lastname]\r\n",
                "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shows a fixed help text about dialing prefixes.
        /// </summary>
        private void bHelpPrefix_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this,
                "If you need to add additional number/s (prefix) to the front of the telephone numbers you are importing, then please put this/these number/s in this field \r\n\r\n Example: If you use 9 to dial out through your PBX VoIP provider/gateway, then add the prefix 9 and all the calls will dial 9 before the telephone number.",
                "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Disposing components inside try/finally makes sure the base form is still disposed if
        /// that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

/*
 * Builds a list of consecutive phone numbers and stores it in a database as a new call list. When
 * the form loads, the agent group and campaign combos are filled from the database. Preview and
 * Generate run the same input checks, including a lookup that rejects a call list name already in
 * use. Both then walk the range from the first to the second number, zero-padding each number to
 * the width of the first range box and putting area code and prefix in front. Preview shows the
 * numbers in the list box without writing anything. Generate writes one CallLists header row and
 * one AISRecords row per number, removes a half-written list if a write fails, and closes the form
 * on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
namespace Dialer
{
    /// <summary>
    /// Summary description for GenerateSequentialCallList.
    /// </summary>
    public class GenerateSequentialCallList : Form
    {
        /// <summary>
        /// Closes the form; it is disabled while Preview or Generate walks the range, so the form
        /// cannot be closed mid-write.
        /// </summary>
        private System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Button bGenerate;
        /// <summary>
        /// Area code digits; may be left empty, in which case each number is built from prefix and
        /// range alone.
        /// </summary>
        private System.Windows.Forms.TextBox txtAreaCode;
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// First number of the range; the length of its text, not its value, sets the zero-padding
        /// width, so the designer default "0001" pads every number to four digits.
        /// </summary>
        private System.Windows.Forms.TextBox txtRangeOne;
        private System.Windows.Forms.TextBox txtCallListName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Last number of the range, inclusive; if left empty it counts as 0.
        /// </summary>
        private System.Windows.Forms.TextBox txtRangeTwo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Its Minimum and Maximum are set to the range ends, and its Value is set to the current
        /// number, so it fills as the walk moves from the first number to the last.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Shows each number built by Preview or Generate; cleared at the start of every walk.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button bPreview;
        private System.Windows.Forms.ComboBox cmbCampaign;
        private System.Windows.Forms.ComboBox cmbGroupName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Designer container; freed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the controls only; the combos are filled later by the Load handler.
        /// </summary>
        public GenerateSequentialCallList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true when called through Dispose(), so the designer container is freed
            // only on that path; the base call runs on both paths.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
			
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateSequentialCallList));
            this.bClose = new System.Windows.Forms.Button();
            this.bGenerate = new System.Windows.Forms.Button();
            this.txtAreaCode = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.txtRangeOne = new System.Windows.Forms.TextBox();
            this.txtCallListName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRangeTwo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label10 = new System.Windows.Forms.Label();
            this.bPreview = new System.Windows.Forms.Button();
            this.cmbCampaign = new System.Windows.Forms.ComboBox();
            this.cmbGroupName = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bClose.BackgroundImage")));
            this.bClose.ForeColor = System.Drawing.Color.White;
            this.bClose.Location = new System.Drawing.Point(282, 233);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 9;
            this.bClose.Text = "&Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // bGenerate
            // 
            this.bGenerate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bGenerate.BackgroundImage")));
            this.bGenerate.ForeColor = System.Drawing.Color.White;
            this.bGenerate.Location = new System.Drawing.Point(135, 233);
            this.bGenerate.Name = "bGenerate";
            this.bGenerate.Size = new System.Drawing.Size(130, 23);
            this.bGenerate.TabIndex = 8;
            this.bGenerate.Text = "&Generate Call List";
            this.bGenerate.UseVisualStyleBackColor = true;
            this.bGenerate.Click += new System.EventHandler(this.bGenerate_Click);
            // 
            // txtAreaCode
            // 
            this.txtAreaCode.BackColor = System.Drawing.Color.White;
            this.txtAreaCode.Location = new System.Drawing.Point(113, 14);
            this.txtAreaCode.MaxLength = 4;
            this.txtAreaCode.Name = "txtAreaCode";
            this.txtAreaCode.Size = new System.Drawing.Size(45, 20);
            this.txtAreaCode.TabIndex = 0;
            // 
            // txtPrefix
            // 
            this.txtPrefix.BackColor = System.Drawing.Color.White;
            this.txtPrefix.Location = new System.Drawing.Point(113, 45);
            this.txtPrefix.MaxLength = 4;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(45, 20);
            this.txtPrefix.TabIndex = 1;
            // 
            // txtRangeOne
            // 
            this.txtRangeOne.BackColor = System.Drawing.Color.White;
            this.txtRangeOne.Location = new System.Drawing.Point(113, 76);
            this.txtRangeOne.MaxLength = 4;
            this.txtRangeOne.Name = "txtRangeOne";
            this.txtRangeOne.Size = new System.Drawing.Size(46, 20);
            this.txtRangeOne.TabIndex = 2;
            this.txtRangeOne.Text = "0001";
            // 
            // txtCallListName
            // 
            this.txtCallListName.BackColor = System.Drawing.Color.White;
            this.txtCallListName.Location = new System.Drawing.Point(113, 107);
            this.txtCallListName.MaxLength = 50;
            this.txtCallListName.Name = "txtCallListName";
            this.txtCallListName.Size = new System.Drawing.Size(245, 20);
            this.txtCallListName.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Area Code:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(73, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Prefix:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Sequential Range:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(162, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "To";
            // 
            // txtRangeTwo
            // 
            this.txtRangeTwo.BackColor = System.Drawing.Color.White;
            this.txtRangeTwo.Location = new System.Drawing.Point(186, 76);
            this.txtRangeTwo.MaxLength = 4;
            this.txtRangeTwo.Name = "txtRangeTwo";
            this.txtRangeTwo.Size = new System.Drawing.Size(46, 20);
            this.txtRangeTwo.TabIndex = 3;
            this.txtRangeTwo.Text = "9999";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Call List Name:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(163, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Example (310)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(163, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Example (818)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(235, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(115, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Range (0001 To 9999)";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(112, 204);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(245, 15);
            this.progressBar1.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(57, 204);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Progress:";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(370, 33);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(115, 225);
            this.listBox1.TabIndex = 17;
            this.listBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(368, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 18;
            this.label10.Text = "Preview:";
            // 
            // bPreview
            // 
            this.bPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bPreview.BackgroundImage")));
            this.bPreview.ForeColor = System.Drawing.Color.White;
            this.bPreview.Location = new System.Drawing.Point(43, 233);
            this.bPreview.Name = "bPreview";
            this.bPreview.Size = new System.Drawing.Size(75, 23);
            this.bPreview.TabIndex = 7;
            this.bPreview.Text = "&Preview";
            this.bPreview.UseVisualStyleBackColor = true;
            this.bPreview.Click += new System.EventHandler(this.bPreview_Click);
            // 
            // cmbCampaign
            // 
            this.cmbCampaign.BackColor = System.Drawing.Color.White;
            this.cmbCampaign.FormattingEnabled = true;
            this.cmbCampaign.Location = new System.Drawing.Point(113, 171);
            this.cmbCampaign.Name = "cmbCampaign";
            this.cmbCampaign.Size = new System.Drawing.Size(183, 21);
            this.cmbCampaign.TabIndex = 6;
            this.cmbCampaign.Text = "Default";
            // 
            // cmbGroupName
            // 
            this.cmbGroupName.BackColor = System.Drawing.Color.White;
            this.cmbGroupName.FormattingEnabled = true;
            this.cmbGroupName.Location = new System.Drawing.Point(113, 138);
            this.cmbGroupName.Name = "cmbGroupName";
            this.cmbGroupName.Size = new System.Drawing.Size(183, 21);
            this.cmbGroupName.TabIndex = 5;
            this.cmbGroupName.Text = "Default";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 141);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 107;
            this.label11.Text = "Agent Group:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(51, 174);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 108;
            this.label12.Text = "Campaign:";
            // 
            // GenerateSequentialCallList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 270);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cmbCampaign);
            this.Controls.Add(this.cmbGroupName);
            this.Controls.Add(this.bPreview);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRangeTwo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCallListName);
            this.Controls.Add(this.txtRangeOne);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.txtAreaCode);
            this.Controls.Add(this.bGenerate);
            this.Controls.Add(this.bClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenerateSequentialCallList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate Sequential Call List";
            this.Load += new System.EventHandler(this.GenerateSequentialCallList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        // This function will determine if a string value is a number.
        // You can use this function to validate a date for example
        // by removing the '/' character and checking if what is left
        // is a number.
        private Boolean IsThisANumber(String sStringToCheck)
        {
            Boolean IsItANumber = false;    // Assume it is not a number

            try
            {
                int result;
                // Int32.TryParse does not throw on a string; it returns false for null, empty
                // text, letters or a value beyond Int32, and accepts leading or trailing white
                // space and a leading sign, so "-5" counts as a number.
                IsItANumber = Int32.TryParse(sStringToCheck, out result);
            }
            catch (System.Exception)
            {
                // Fallback in case the parse throws; the method then reports the text as not
                // numeric.
                return false;
            }

            return IsItANumber;
        }

        private void LoadAgentGroups()
        {
            DataSet ds = new DataSet();
            // Reads pass the database selector without the Update suffix; the writes in Generate
            // and the cleanup pass the one with it.
            CDataAccessLayer dal = new CDataAccessLayer();

            // Cleared first so that loading again does not add each group twice.
            cmbGroupName.Items.Clear();

            // Only groups with Enabled=1 are listed; the data layer's result is read from a table
            // named "dsRecords".
            ds = dal.DataAccess("Select GroupName FROM AgentGroups WHERE Enabled=1", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            // This method has no catch of its own, so a failure here surfaces from the form's Load
            // handler.
            if (ds.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (int i = 0; i < ds.Tables["dsRecords"].Rows.Count; i++)
                    cmbGroupName.Items.Add(ds.Tables["dsRecords"].Rows[i]["GroupName"].ToString());
            }
        }

        // Load campaigns
        private void LoadCampaigns()
        {
            DataSet ds = new DataSet();
            CDataAccessLayer dal = new CDataAccessLayer();

            // Cleared first so that loading again does not add each campaign twice.
            cmbCampaign.Items.Clear();

            // Unlike the group query, every campaign row is listed with no filter.
            ds = dal.DataAccess("Select CampaignName FROM Campaigns", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

            if (ds.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (int i = 0; i < ds.Tables["dsRecords"].Rows.Count; i++)
                    cmbCampaign.Items.Add(ds.Tables["dsRecords"].Rows[i]["CampaignName"].ToString());
            }
        }

        // Close form
        private void bClose_Click(object sender, EventArgs e)
        {
            // Reached only when the button is enabled, that is, when no walk over the range is
            // running.
            Close();
        }

        // Generate call list
        private void bGenerate_Click(object sender, EventArgs e)
        {
            int index;
            string strWhiteSpace = null;
            int iRangeOne = 0;
            int iRangeTwo = 0;
            CDataAccessLayer dal = null;
            int iLength;
            string strInsert = null;
            int iCount;
            string strDateStamp = null;
            DataTable dtResults = null;
            bool bCallListAdded = false;

            // Resets the working values before the try; the catch block reads dal and
            // bCallListAdded, so both must be set before anything can throw.
            strInsert = null;
            strDateStamp = null;
            iRangeOne = 0;
            iRangeTwo = 0;
            iLength = 0;
            iCount = 0;
            strWhiteSpace = "";
            dal = new CDataAccessLayer();

            // Any exception from the checks below or from the writes goes to the catch block,
            // where bCallListAdded decides whether rows already written are deleted.
            try
            {
                // Check to make sure that Area Code, Prefix, Range 1 and Range 2 are numeric
                if (string.Compare(txtAreaCode.Text, "") != 0)
                {
                    // Only non-empty text is checked; an empty area code passes and is simply left
                    // out of each number.
                    if (IsThisANumber(txtAreaCode.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Area Code' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                if (string.Compare(txtPrefix.Text, "") != 0)
                {
                    if (IsThisANumber(txtPrefix.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Prefix' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                if (string.Compare(txtRangeOne.Text, "") != 0)
                {
                    if (IsThisANumber(txtRangeOne.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Range 1' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        // Convert.ToInt32 parses the same way as the check above, so it cannot
                        // fail here.
                        iRangeOne = System.Convert.ToInt32(txtRangeOne.Text);
                        // Width for zero padding, taken from the text as typed: "0001" gives value
                        // 1 and width 4, while "1" gives width 1 and no padding.
                        iLength = txtRangeOne.Text.Length;
                    }
                }

                // If this box is empty, iRangeTwo stays 0 and the range walk below runs for no
                // number unless the first value is 0 or less.
                if (string.Compare(txtRangeTwo.Text, "") != 0)
                {
                    if (IsThisANumber(txtRangeTwo.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Range 2' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                        iRangeTwo = System.Convert.ToInt32(txtRangeTwo.Text);
                }

                // The combos are tested only for empty text; a name typed into the combo instead
                // of picked from the list passes.
                if (string.Compare(cmbGroupName.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please select an 'Agent Group'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (string.Compare(cmbCampaign.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please select a 'Campaign'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (string.Compare(txtCallListName.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please enter a valid call list name.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Check to make sure that called names does not have numbers or special characters
                if (txtCallListName.Text.IndexOf(System.Char.ToString((char)33)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)34)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)35)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)36)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)37)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)38)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)39)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)40)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)41)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)42)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)43)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)44)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)45)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)46)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)47)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)58)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)59)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)60)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)61)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)62)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)63)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)64)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)91)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)92)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)93)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)94)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)96)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)123)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)124)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)125)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)126)) != -1 || txtCallListName.Text.IndexOf("0") != -1 ||
                   txtCallListName.Text.IndexOf("1") != -1 || txtCallListName.Text.IndexOf("2") != -1 || txtCallListName.Text.IndexOf("3") != -1 ||
                   txtCallListName.Text.IndexOf("4") != -1 || txtCallListName.Text.IndexOf("5") != -1 || txtCallListName.Text.IndexOf("6") != -1 ||
                   txtCallListName.Text.IndexOf("7") != -1 || txtCallListName.Text.IndexOf("8") != -1 || txtCallListName.Text.IndexOf("9") != -1)
                {
                    // The name is rejected if it holds any of the character codes listed in the
                    // test or any digit 0 to 9; letters, spaces and codes not listed pass. The
                    // check runs before any database access.
                    MessageBox.Show(this, "Please do not use numbers or special characters in the call list name", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Check to make sure that call list name does not already exist
                dtResults = dal.DataAccess("SELECT CallListName FROM CallLists WHERE CallListName='" + txtCallListName.Text + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0];

                // A name already in CallLists stops the run here, before anything is written.
                if (dtResults.Rows.Count >= 1)
                {
                    MessageBox.Show(this, "Please enter a unique call list name. The call list name you chose already exists.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // The range is walked on the UI thread; with all three buttons disabled, no second
                // click can start another walk or close the form before the writes end. Both the
                // success path and the catch block enable them again.
                bPreview.Enabled = false;
                bGenerate.Enabled = false;
                bClose.Enabled = false;

                // Insert data into CallLists
                DateTime timeNow = System.DateTime.Now;
                // Header row for the new list: Selected 0, today's date as a short date string in
                // the current culture, Records as the count of numbers in the inclusive range (1
                // to 9999 gives (9999 - 1) + 1 = 9999), RecordsProcessed 0 and Status
                // 'Deactivated'. In group and campaign each single quote is doubled, so a single
                // quote stays inside the SQL string literal.
                strDateStamp = "INSERT INTO CallLists (CallListName, " +
                    "Selected, " +
                    "Date, " +
                    "Records, " +
                    "GroupName, " +
                    "RecordsProcessed, " +
                    "Status, " +
                    "Campaign) VALUES " +
                    "('" + txtCallListName.Text + "'," +
                    "0,'" + timeNow.ToShortDateString() + "'," + System.Convert.ToString((iRangeTwo - iRangeOne) + 1) +
                    ",'" + cmbGroupName.Text.Replace("'", "''") + "'" + ",0" +
                    ",'Deactivated'" + ",'" + cmbCampaign.Text.Replace("'", "''") + "'" + ")";

                // Execute sql statement as specified by the connection string provided
                dal.DataAccess(strDateStamp, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                // The data layer's flag is read right after each write; this throw happens before
                // bCallListAdded is set, so a failed header insert leads to no delete statements
                // in the catch block.
                if (!dal.bRecordUdatedOK)
                    throw new Exception("The call list was not added.");
                // From here on, a failure deletes both the header row and any number rows already
                // written for this name.
                bCallListAdded = true;

                progressBar1.Minimum = iRangeOne;
                progressBar1.Maximum = iRangeTwo;
                strInsert = "";
                listBox1.Items.Clear();

                // Both ends are included; if the first value is above the second, the loop body
                // does not run.
                for (index = iRangeOne; index <= iRangeTwo; index++)
                {
                    strWhiteSpace = "";

                    // Adds one zero for each digit the number is short of the width: width 4 and
                    // index 25 ("25", two digits) give "00", so the number is "0025". With area
                    // code 310 and prefix 818 the full text is "3108180025". A number wider than
                    // the width gets no zeros.
                    for (iCount = 0; iCount < iLength - System.Convert.ToString(index).Length; iCount++)
                        strWhiteSpace = strWhiteSpace + "0";

                    // The list box fills as rows are written, so on failure it shows every number
                    // reached, including the one that failed.
                    listBox1.Items.Add(txtAreaCode.Text + txtPrefix.Text + strWhiteSpace + index.ToString());

                    // One row per number: RecordProcessed 0, FirstName 'Generated', and LastName
                    // 'Record' followed by the unpadded index, such as "Record25". The CallList
                    // column carries the list name, which ties these rows to the header row and is
                    // what the cleanup deletes by.
                    strInsert = "INSERT INTO AISRecords (AISPhoneNumber," +
                        "RecordProcessed," +
                        "FirstName," +
                        "LastName," +
                        "CallList," +
                        "GroupName," +
                        "Campaign) VALUES ('" + txtAreaCode.Text + txtPrefix.Text + strWhiteSpace + index.ToString() + "', 0, 'Generated', 'Record" + index.ToString() + "','" + txtCallListName.Text + "','" + cmbGroupName.Text.Replace("'", "''") + "','" + cmbCampaign.Text.Replace("'", "''") + "')";

                    // Execute sql statement as specified by the connection string provided
                    dal.DataAccess(strInsert, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                    // The first failed insert ends the loop; rows written before it are removed in
                    // the catch block because bCallListAdded is already true.
                    if (!dal.bRecordUdatedOK)
                        throw new Exception("A record was not added.");

                    // Stays within the bar's range because index never leaves the bounds set on
                    // Minimum and Maximum above.
                    progressBar1.Value = index;
                }

                // Success path: the buttons are enabled again before the message box, and the form
                // then closes.
                bPreview.Enabled = true;
                bGenerate.Enabled = true;
                bClose.Enabled = true;
                MessageBox.Show(this, "Call list [" + txtCallListName.Text + "] generated.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();

            }
            catch (System.Exception)
            {
                // A list left half made is taken out again, so that it can be generated anew.
                if (bCallListAdded)
                {
                    // Number rows are deleted before the header row; both deletes match on the
                    // list name and pass the update selector.
                    dal.DataAccess("DELETE FROM AISRecords WHERE CallList='" + txtCallListName.Text + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                    dal.DataAccess("DELETE FROM CallLists WHERE CallListName='" + txtCallListName.Text + "'", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
                }
                // The form stays open with the user's input in place, so the values can be changed
                // and Generate clicked again.
                bPreview.Enabled = true;
                bGenerate.Enabled = true;
                bClose.Enabled = true;
                MessageBox.Show(this, "Unable to generate call list [" + txtCallListName.Text + "], please update data and try again.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs the same checks as Generate, including the lookup for an existing list name, then
        /// fills the list box with the numbers that Generate would create, without writing to the
        /// database.
        /// </summary>
        private void bPreview_Click(object sender, EventArgs e)
        {
            int index;
            string strWhiteSpace = null;
            int iRangeOneLength = 0;
            int iRangeOne = 0;
            int iRangeTwo = 0;
            string strPreview = null;
            DataTable dtResults = null;
            CDataAccessLayer dal = null;
            int iLength;
            int cnt;

            iRangeOneLength = 0;
            iRangeOne = 0;
            iRangeTwo = 0;
            strWhiteSpace = "";
            strPreview = "";
            strWhiteSpace = "";
            dal = new CDataAccessLayer();

            try
            {
                // Check to make sure that Area Code, Prefix, Range 1 and Range 2 are numeric
                if (string.Compare(txtAreaCode.Text, "") != 0)
                {
                    if (IsThisANumber(txtAreaCode.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Area Code' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                if (string.Compare(txtPrefix.Text, "") != 0)
                {
                    if (IsThisANumber(txtPrefix.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Prefix' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }

                if (string.Compare(txtRangeOne.Text, "") != 0)
                {
                    if (IsThisANumber(txtRangeOne.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Range 1' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                    {
                        iRangeOne = System.Convert.ToInt32(txtRangeOne.Text);
                        // Padding width, taken from the length of the text as typed, as in
                        // Generate: "0001" gives width 4.
                        iRangeOneLength = txtRangeOne.Text.Length;
                    }
                }

                if (string.Compare(txtRangeTwo.Text, "") != 0)
                {
                    if (IsThisANumber(txtRangeTwo.Text) == false)
                    {
                        MessageBox.Show(this, "The 'Range 2' you entered is not numeric, please re-enter.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                        iRangeTwo = System.Convert.ToInt32(txtRangeTwo.Text);
                }

                if (string.Compare(cmbGroupName.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please select an 'Agent Group'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (string.Compare(cmbCampaign.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please select a 'Campaign'.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (string.Compare(txtCallListName.Text, "") == 0)
                {
                    MessageBox.Show(this, "Please enter a valid call list name.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Check to make sure that called names does not have numbers or special characters
                if (txtCallListName.Text.IndexOf(System.Char.ToString((char)33)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)34)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)35)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)36)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)37)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)38)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)39)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)40)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)41)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)42)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)43)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)44)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)45)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)46)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)47)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)58)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)59)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)60)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)61)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)62)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)63)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)64)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)91)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)92)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)93)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)94)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)96)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)123)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)124)) != -1 || txtCallListName.Text.IndexOf(System.Char.ToString((char)125)) != -1 ||
                   txtCallListName.Text.IndexOf(System.Char.ToString((char)126)) != -1 || txtCallListName.Text.IndexOf("0") != -1 ||
                   txtCallListName.Text.IndexOf("1") != -1 || txtCallListName.Text.IndexOf("2") != -1 || txtCallListName.Text.IndexOf("3") != -1 ||
                   txtCallListName.Text.IndexOf("4") != -1 || txtCallListName.Text.IndexOf("5") != -1 || txtCallListName.Text.IndexOf("6") != -1 ||
                   txtCallListName.Text.IndexOf("7") != -1 || txtCallListName.Text.IndexOf("8") != -1 || txtCallListName.Text.IndexOf("9") != -1)
                {
                    MessageBox.Show(this, "Please do not use numbers or special characters in the call list name", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Check to make sure that call list name does not already exist
                dtResults = dal.DataAccess("SELECT CallListName FROM CallLists WHERE CallListName='" + txtCallListName.Text + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables[0];

                if (dtResults.Rows.Count >= 1)
                {
                    MessageBox.Show(this, "Please enter a unique call list name. The call list name you chose already exists.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                bPreview.Enabled = false;
                bGenerate.Enabled = false;
                bClose.Enabled = false;
                // The bar's bounds are the range ends, so its Value can be set straight from the
                // current number.
                progressBar1.Minimum = iRangeOne;
                progressBar1.Maximum = iRangeTwo;
                strPreview = "";
                listBox1.Items.Clear();

                for (index = iRangeOne; index <= iRangeTwo; index++)
                {
                    strWhiteSpace = "";

                    // The shortfall is worked out once per number in the loop's start clause; a
                    // negative shortfall runs no loop. For example, first box "01" with index 100
                    // gives 2 - 3 = -1, so no zeros are added and the number shows as "100".
                    for (iLength = iRangeOneLength - System.Convert.ToString(index).Length, cnt = 0; cnt < iLength; cnt++)
                        strWhiteSpace = strWhiteSpace + "0";

                    listBox1.Items.Add(txtAreaCode.Text + txtPrefix.Text + strWhiteSpace + index.ToString());

                    progressBar1.Value = index;
                }

                // Unlike Generate, Preview leaves the form open after success and shows no
                // message.
                bPreview.Enabled = true;
                bGenerate.Enabled = true;
                bClose.Enabled = true;
            }
            catch (System.Exception)
            {
                // The buttons are enabled again so that the inputs can be changed and the preview
                // run again; nothing was written, so there is nothing to delete.
                bPreview.Enabled = true;
                bGenerate.Enabled = true;
                bClose.Enabled = true;
                MessageBox.Show(this, "Unable to preview call list [" + txtCallListName.Text + "], please update data and try again.", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Runs each time the form loads, so the combos show the groups and campaigns present in
        /// the database at that moment.
        /// </summary>
        private void GenerateSequentialCallList_Load(object sender, EventArgs e)
        {
            // Groups are loaded before campaigns; an exception in either one leaves the form's
            // Load handler without a catch.
            LoadAgentGroups();
            LoadCampaigns();
        }
    }
}

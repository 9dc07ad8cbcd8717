/*
 * Maintains named HTML email messages in the EmailList table through CDataAccessLayer. When the
 * form is first shown, the combo box is filled with the stored names, and choosing one loads its
 * message into the editor. Add, Update and Delete each check the combo text and query the table
 * for that name. If the check passes, they write the change, record an activity-log entry when
 * sCCMAgentExtension is non-empty, and reload the list. Preview writes the editor text to an HTML
 * file under the Logs folder and opens it with the program registered for that file type.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using System.Net.Mail;
using System.Data;
using System.Data.SqlClient;


namespace Dialer
{
	public class ChildEmailManager : System.Windows.Forms.Form
    {
        // Data members
        public string sCCMAgentExtension = "";

        // Data access options
        private const int DATA_CURSOR_QUERY = 701;
        private const int DATA_CURSOR_UPDATE = 702;
        private const int DATA_LOCK = 704;

        // UI Controls
        private System.Windows.Forms.ComboBox cbEmailName;
        private System.Windows.Forms.TextBox txtEmailMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button bEmailDelete;
        private System.Windows.Forms.Button bEmailUpdate;
        private System.Windows.Forms.Button bEmailAdd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtHelp;
        private System.Windows.Forms.Button bPreview;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls. The email names are not read until the Shown event fires.
        /// </summary>
        public ChildEmailManager()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the designer components
            // throws.
            try { 
              if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            }
            finally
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildEmailManager));
            this.cbEmailName = new System.Windows.Forms.ComboBox();
            this.txtEmailMessage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.bEmailDelete = new System.Windows.Forms.Button();
            this.bEmailUpdate = new System.Windows.Forms.Button();
            this.bEmailAdd = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.bPreview = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbEmailName
            // 
            this.cbEmailName.BackColor = System.Drawing.Color.Gainsboro;
            this.cbEmailName.FormattingEnabled = true;
            this.cbEmailName.Location = new System.Drawing.Point(14, 31);
            this.cbEmailName.MaxLength = 50;
            this.cbEmailName.Name = "cbEmailName";
            this.cbEmailName.Size = new System.Drawing.Size(211, 21);
            this.cbEmailName.TabIndex = 0;
            this.cbEmailName.SelectedIndexChanged += new System.EventHandler(this.cbEmailName_SelectedIndexChanged);
            // 
            // txtEmailMessage
            // 
            this.txtEmailMessage.BackColor = System.Drawing.Color.Gainsboro;
            this.txtEmailMessage.Location = new System.Drawing.Point(14, 79);
            this.txtEmailMessage.Multiline = true;
            this.txtEmailMessage.Name = "txtEmailMessage";
            this.txtEmailMessage.Size = new System.Drawing.Size(955, 438);
            this.txtEmailMessage.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Email Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(215, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Email Message (Only supports HTML script):";
            // 
            // bEmailDelete
            // 
            this.bEmailDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bEmailDelete.BackgroundImage")));
            this.bEmailDelete.ForeColor = System.Drawing.Color.White;
            this.bEmailDelete.Location = new System.Drawing.Point(545, 570);
            this.bEmailDelete.Name = "bEmailDelete";
            this.bEmailDelete.Size = new System.Drawing.Size(75, 23);
            this.bEmailDelete.TabIndex = 4;
            this.bEmailDelete.Text = "&Delete";
            this.bEmailDelete.UseVisualStyleBackColor = true;
            this.bEmailDelete.Click += new System.EventHandler(this.bEmailDelete_Click);
            // 
            // bEmailUpdate
            // 
            this.bEmailUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bEmailUpdate.BackgroundImage")));
            this.bEmailUpdate.ForeColor = System.Drawing.Color.White;
            this.bEmailUpdate.Location = new System.Drawing.Point(455, 570);
            this.bEmailUpdate.Name = "bEmailUpdate";
            this.bEmailUpdate.Size = new System.Drawing.Size(75, 23);
            this.bEmailUpdate.TabIndex = 3;
            this.bEmailUpdate.Text = "&Update";
            this.bEmailUpdate.UseVisualStyleBackColor = true;
            this.bEmailUpdate.Click += new System.EventHandler(this.bEmailUpdate_Click);
            // 
            // bEmailAdd
            // 
            this.bEmailAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bEmailAdd.BackgroundImage")));
            this.bEmailAdd.ForeColor = System.Drawing.Color.White;
            this.bEmailAdd.Location = new System.Drawing.Point(365, 570);
            this.bEmailAdd.Name = "bEmailAdd";
            this.bEmailAdd.Size = new System.Drawing.Size(75, 23);
            this.bEmailAdd.TabIndex = 2;
            this.bEmailAdd.Text = "&Add";
            this.bEmailAdd.UseVisualStyleBackColor = true;
            this.bEmailAdd.Click += new System.EventHandler(this.bEmailAdd_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(228, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(542, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Create a new email by typing in a unique name(50 characters max), or select from " +
                "the drop down of current emails.";
            // 
            // txtHelp
            // 
            this.txtHelp.BackColor = System.Drawing.Color.White;
            this.txtHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHelp.ForeColor = System.Drawing.Color.Blue;
            this.txtHelp.Location = new System.Drawing.Point(17, 521);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.Size = new System.Drawing.Size(950, 41);
            this.txtHelp.TabIndex = 6;
            this.txtHelp.Text = resources.GetString("txtHelp.Text");
            // 
            // bPreview
            // 
            this.bPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bPreview.BackgroundImage")));
            this.bPreview.ForeColor = System.Drawing.Color.White;
            this.bPreview.Location = new System.Drawing.Point(819, 570);
            this.bPreview.Name = "bPreview";
            this.bPreview.Size = new System.Drawing.Size(148, 23);
            this.bPreview.TabIndex = 5;
            this.bPreview.Text = "&Preview in Web Browser";
            this.bPreview.UseVisualStyleBackColor = true;
            this.bPreview.Click += new System.EventHandler(this.bPreview_Click);
            // 
            // ChildEmailManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.bPreview);
            this.Controls.Add(this.txtHelp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bEmailDelete);
            this.Controls.Add(this.bEmailUpdate);
            this.Controls.Add(this.bEmailAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEmailMessage);
            this.Controls.Add(this.cbEmailName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChildEmailManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Shown += new System.EventHandler(this.ChildEmailManager_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        //---------------------------------------------------------------------------
        // Function: InsertIntoActivityLog
        // Description:
        //     Insert an entry into user activity log
        //---------------------------------------------------------------------------
        private void InsertIntoActivityLog(string sExtension, string sActivityDateTime, string sActivity, string sRecordID)
        {
            // The guard tests the sCCMAgentExtension field, not the sExtension argument, so an
            // empty field suppresses logging whatever the caller passes. Any exception is
            // swallowed, so a logging failure never interrupts the add, update or delete that
            // called it.
            CDataAccessLayer DALayer = null;
            try
            {
                //Only if the Admin Extension is not null then insert
                if (String.Compare(sCCMAgentExtension, "") != 0)
                {
                    //Let's update the historical database
                    DALayer = new CDataAccessLayer();
                    // The date and activity text are quoted with single quotes doubled. sExtension
                    // and sRecordID go in as bare literals; the callers here always pass "0" as
                    // the record ID.
                    DALayer.DataAccess("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES (" +
                        sExtension + ",'" +
                        (sActivityDateTime ?? "").Replace("'", "''") + "','" +
                        (sActivity ?? "").Replace("'", "''") + "'," +
                        sRecordID + ")", DATA_CURSOR_QUERY, DATA_LOCK);

                }
            }
            catch (Exception)
            {
            }
        }

        //---------------------------------------------------------------------------
        // Event: bEmailAdd_Click
        // Description:
        //     Store a new email into database
        //---------------------------------------------------------------------------
        private void bEmailAdd_Click(object sender, System.EventArgs e)
        {
            string sSingleQuoteReplacement = null;
            DataSet ds = null;
            CDataAccessLayer DALayer = null;
            string sql = null;

            DALayer = new CDataAccessLayer();

            // Before a name is used in SQL, each single quote is replaced by a double quote and
            // each comma is removed. The stored name can therefore differ from what was typed:
            // Bob's, Offer becomes Bob"s Offer. Every lookup, write and log message here applies
            // the same transformation so they all refer to the same row.
            sSingleQuoteReplacement = "\"";
            // Only a completely empty name or message is rejected; whitespace-only text passes.
            if (String.Compare(cbEmailName.Text, "") == 0 ||
                String.Compare(txtEmailMessage.Text, "") == 0)
            {
                MessageBox.Show(this, "Please enter email name and message.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);                
                return;
            }

            //Check uniqueness before we do an insert
            ds = new DataSet();
            // The uniqueness check uses the transformed name, so A'B and A"B count as the same
            // email. DataAccess results are read from the table named dsRecords.
            ds = DALayer.DataAccess("Select * FROM EmailList WHERE EmailName='" +
                cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'",
                DATA_CURSOR_QUERY, DATA_LOCK);
            if (ds.Tables["dsRecords"].Rows.Count >= 1)
            {
                MessageBox.Show(this, "Please enter a unique 'Email Name'.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);                
                return;
            }
            
            // The message goes in as the @EmailMessage parameter, so HTML containing quotes or
            // commas is stored unchanged. Only the name is concatenated into the statement.
            sql =   "INSERT INTO EmailList ( " +
                     "EmailName, " +
                     "EmailMessage) VALUES ('" +
                     cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "', @EmailMessage)";

            DALayer.DataAccess(sql, DATA_CURSOR_UPDATE, DATA_LOCK, new SqlParameter[] { new SqlParameter("@EmailMessage", txtEmailMessage.Text) });

            // The timestamp is formatted with DateTime.ToString, which uses the current culture's
            // format.
            DateTime d = System.DateTime.Now;
            InsertIntoActivityLog(sCCMAgentExtension, d.ToString(), "Added Email [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");
            MessageBox.Show(this, "Email has been stored.", "PrileDor - Dialer",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
            // Reloads the list so a newly added name appears in the drop-down.
            LoadEmailLists();
        }

        //---------------------------------------------------------------------------
        // Event: bEmailUpdate_Click
        // Description:
        //     Update an existing email in database
        //---------------------------------------------------------------------------
        private void bEmailUpdate_Click(object sender, System.EventArgs e)
        {
            string sSingleQuoteReplacement = null;
            DataSet ds = null;
            CDataAccessLayer DALayer = null;
            string sql = null;

            DALayer = new CDataAccessLayer();

            sSingleQuoteReplacement = "\"";
            if (String.Compare(cbEmailName.Text, "") == 0 ||
                String.Compare(txtEmailMessage.Text, "") == 0)
            {
                MessageBox.Show(this, "Please enter email name and message.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1); 
                return;
            }

            ds = new DataSet();
            // Same existence query as Add, but here the name must already exist.
            ds = DALayer.DataAccess("Select * FROM EmailList WHERE EmailName='" +
                cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'",
                DATA_CURSOR_QUERY, DATA_LOCK);

            if (ds.Tables["dsRecords"].Rows.Count == 0)
            {
                MessageBox.Show(this, "You can only update an existing email.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);                
                return;
            }

            // Only the message changes; the name is the key that selects the row.
            sql = "UPDATE EmailList SET EmailMessage=@EmailMessage WHERE EmailName='" +
                    cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'";

            DALayer.DataAccess(sql, DATA_CURSOR_UPDATE, DATA_LOCK, new SqlParameter[] { new SqlParameter("@EmailMessage", txtEmailMessage.Text) });
            DateTime d = System.DateTime.Now;
            InsertIntoActivityLog(sCCMAgentExtension, d.ToString(), "Update Email [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");
            MessageBox.Show(this, "Email has been updated.", "PrileDor - Dialer",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1);
            LoadEmailLists();
        }
        //---------------------------------------------------------------------------
        // Event: bEmailDelete_Click
        // Description:
        //     Delete an existing email from database
        //---------------------------------------------------------------------------
        private void bEmailDelete_Click(object sender, System.EventArgs e)
        {
            string sSingleQuoteReplacement = null;
            CDataAccessLayer DALayer = null;
            DataSet ds = null;
            string sql = null;

            DALayer = new CDataAccessLayer();

            sSingleQuoteReplacement = "\"";

            if (String.Compare(cbEmailName.Text, "") == 0)
            {
                MessageBox.Show(this, "Please select email.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            //First confirm delete operation
            if (MessageBox.Show(this, "Are you sure you want to delete email [" + cbEmailName.Text + "]?", "PrileDor - Dialer",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information,
                MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            ds = new DataSet();
            ds = DALayer.DataAccess("Select * FROM EmailList WHERE EmailName='" +
                cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'",
                DATA_CURSOR_QUERY, DATA_LOCK);
            if (ds.Tables["dsRecords"].Rows.Count == 0)
            {
                MessageBox.Show(this, "You can only delete an existing email.", "PrileDor - Dialer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);                
                return;
            }

            sql = "DELETE FROM EmailList WHERE EmailName='" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'";
            // Unlike Add and Update, no success message is shown after the delete.
            DALayer.DataAccess(sql, DATA_CURSOR_UPDATE, DATA_LOCK);
            DateTime d = System.DateTime.Now;
            InsertIntoActivityLog(sCCMAgentExtension, d.ToString(), "Delete Email [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");
            LoadEmailLists();
            // Index 0 is the "Select Email" placeholder that LoadEmailLists always inserts first.
            // Selecting it raises SelectedIndexChanged, and LoadEmail then clears the editor.
            cbEmailName.SelectedIndex = 0;  //Select the initial item which is ---> Select
        }
        //---------------------------------------------------------------------------
        // Event: LoadEmailLists
        // Description:
        //     Load stored email names into the drop down
        //---------------------------------------------------------------------------
        private void LoadEmailLists()
        {
            DataSet ds = new DataSet();
            CDataAccessLayer DALayer = new CDataAccessLayer();

            // The list is rebuilt from scratch on every call. The placeholder is always at index
            // 0, and the Delete handler depends on that position.
            cbEmailName.Items.Clear();
            cbEmailName.Items.Add("Select Email");

            // Names are added in the order the query returns them; no ORDER BY is applied.
            ds = DALayer.DataAccess("Select EmailName FROM EmailList",
                DATA_CURSOR_QUERY, DATA_LOCK);

            if (ds.Tables["dsRecords"].Rows.Count >= 1)
            {
                for (int i = 0; i < ds.Tables["dsRecords"].Rows.Count; i++)
                {
                    cbEmailName.Items.Add(ds.Tables["dsRecords"].Rows[i]["EmailName"].ToString());
                }
            }

        }
        //---------------------------------------------------------------------------
        // Event: LoadEmail
        // Description:
        //     Load email message based on email name
        //---------------------------------------------------------------------------
        private void LoadEmail(string sEmailName)
        {
            DataSet ds = new DataSet();
            CDataAccessLayer DALayer = new CDataAccessLayer();

            // The placeholder is not a stored email, so choosing it just empties the editor
            // without a database call.
            if (String.Compare(sEmailName, "Select Email") == 0)
            {
                txtEmailMessage.Text = "";
                return;
            }
            // Quotes are doubled here rather than replaced. Names taken from the list are already
            // stored without single quotes, so this matches the rows written by Add.
            ds = DALayer.DataAccess("Select EmailMessage FROM EmailList WHERE EmailName='" + (sEmailName ?? "").Replace("'", "''") + "'",
                DATA_CURSOR_QUERY, DATA_LOCK);

            if (ds.Tables["dsRecords"].Rows.Count >= 1)
            {
                // If several rows share the name, each row overwrites the text box and the last
                // one returned is what remains. If no rows match, the editor keeps its previous
                // text.
                for (int i = 0; i < ds.Tables["dsRecords"].Rows.Count; i++)
                {
                    txtEmailMessage.Text = ds.Tables["dsRecords"].Rows[i]["EmailMessage"].ToString();
                }
            }
        }

        //---------------------------------------------------------------------------
        // Event: cbEmailName_SelectedIndexChanged
        // Description:
        //     Do UI update based on combobox selected
        //---------------------------------------------------------------------------
        private void cbEmailName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Text holds the newly selected item's name by the time this event runs.
            LoadEmail(cbEmailName.Text);
        }

        private void ChildEmailManager_Shown(object sender, EventArgs e)
        {
            // Shown fires once, on first display, so the list is loaded then and afterwards only
            // by Add, Update and Delete.
            LoadEmailLists();
        }

        private void bPreview_Click(object sender, EventArgs e)
        {
            System.IO.FileStream fs = null;
            String strPath = "";
            string html = "";

            try
            {
                // The name is used unaltered in the file name; choosing the placeholder gives
                // EmailResponse[Select Email].html. The Logs folder must already exist, otherwise
                // File.Open throws and the catch below reports it.
                strPath = AppDomain.CurrentDomain.BaseDirectory + @"Logs\EmailResponse[" + cbEmailName.Text + "].html";
                // FileMode.Create overwrites an earlier preview of the same name.
                fs = System.IO.File.Open(strPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Write);
                //Let's get the text in the box
                html = txtEmailMessage.Text;
                
                // GetBytes returns only the encoded text. The byte-order-mark flag affects
                // GetPreamble, not this call, so the file is written without a mark.
                byte[] hstr = (new System.Text.UTF8Encoding(true)).GetBytes(html);		//Convert to Html stream
                fs.Write(hstr, 0, hstr.Length);							//Write it to the file
                if (fs != null)
                {
                    // The stream is closed before the file is launched so the viewer reads the
                    // complete content.
                    fs.Close();
                    fs.Dispose();
                }
                // Opens the file with whatever application is associated with .html on this
                // machine.
                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            {
                    // The full exception text, including its stack trace, is shown in the warning.
                    MessageBox.Show(this, "Unable to preview response email [" + ex.ToString() + "].", 
                        "PrileDor - Call Center Manager",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
            }
        }
        
    }
}

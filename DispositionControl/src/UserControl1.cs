/*
 * Lets a user list, add, update and delete rows of the Dispositions table through a WinForms
 * control, and supplies the database helper it uses. Whenever the combo box list is built, a fixed
 * 'Add to Do Not Call List' entry is added first; that entry comes from code, not from the table,
 * and the handlers refuse to add, update or delete that description. Each button handler checks
 * the text fields, then creates a new DataAccessLayer with the connection string held in
 * _SQLConnString. It then runs parameterized SQL through DataAccess and rebuilds or extends the
 * combo box. Selecting a combo item copies its fields into the editors and records its name in
 * sOldDescription, which Update uses to find the row to change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;

namespace DispositionControl
{
    /// <summary>
    /// The connection string lives in _SQLConnString and is set through sDBConnString. It must be
    /// set before the Load event, because UserControl1_Load reads it to fill the list.
    /// </summary>
    public class UserControl1 : UserControl
    {
        private string _SQLConnString;
        private Button bDelete;
        private Button bUpdate;
        private Button bAdd;
        private CheckBox cbMarkComplete;
        private TextBox txtDescription;
        private Label label2;
        private Label label1;
        private ComboBox cbDispositions;
        private TextBox textBox1;
        private ComboBox cbCallRule;
        private Label label3;
        private Label label4;
        private TextBox txtDays;
        private ListBox listBox1;
        /// <summary>
        /// One combo box item per disposition. ToString returns the name, so the combo box shows
        /// the description. Value carries the MarkComplete flag as a string, where "1" means
        /// checked, and Days carries the WaitDays text.
        /// </summary>
        private class userData
        {
            private string _value;
            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
            private string _name;
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            private string _callrule;
            public string Callrule
            {
                get { return _callrule; }
                set { _callrule = value; }
            }
            private string _days;
            public string Days
            {
                get { return _days; }
                set { _days = value; }
            }

            public userData(string name, string value, string callrule, string days)
            {
                _name = name;
                _value = value;
                _callrule = callrule;
                _days = days;
            }

            public override string ToString()
            {
                return _name;
            }
        }
        /// <summary>
        /// Holds the description of the last selected item and is set by
        /// cbDispositions_SelectedIndexChanged. bUpdate_Click uses it in its WHERE clause, so
        /// editing txtDescription renames that row. It stays empty until an item is selected.
        /// </summary>
        private string sOldDescription = "";
        private bool bDeleteDispo = false;
        private System.ComponentModel.IContainer components = null;

        public UserControl1()
        {
            InitializeComponent();
        }

        public string sDBConnString
        {
            set { _SQLConnString = value; }
            get { return _SQLConnString; }
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            try
            {
                //verify fields
                if (string.Compare(txtDescription.Text, "") == 0)
                {
                    MessageBox.Show("Please enter a valid disposition.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The system entry is built in code, so a stored row with this description would
                // show up next to the fixed entry in the list.
                if (string.Compare(txtDescription.Text, "Add to Do Not Call List") == 0)
                {
                    MessageBox.Show("You cannot add this disposition 'Add to Do Not Call List', it is a system disposition.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (string.Compare(cbCallRule.Text, "Call Back In Specified Amount Of Days") == 0)
                {
                    // An empty box and a number below 1 are rejected here. txtDays allows at most 3
                    // characters.
                    if (string.Compare(txtDays.Text, "") == 0 || Int32.Parse(txtDays.Text) < 1)
                    {
                        MessageBox.Show("When using 'Call Back In Specified Amount Of Days', 'Days' must be equal or greater then 1.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }


                DataAccessLayer MyDAL = new DataAccessLayer();
                MyDAL.sDBSetConnString = _SQLConnString;

                // Uniqueness is checked by an exact description match before the insert; one
                // matching row is enough to block the add.
                DataTable MyTempTable = MyDAL.DataAccess("SELECT * FROM Dispositions WHERE Description=@p0", MyDAL.DAL_SELECT, txtDescription.Text).Tables["DataSet"];

                if (MyTempTable.Rows.Count >= 1)
                {
                    MessageBox.Show("Please create a unique description.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    // MarkComplete goes into the SQL text as 0 or 1 from the check box. The other
                    // three values bind to @p0, @p1 and @p2 in the order passed. Days is stored
                    // even when the rule is not the callback rule, for example the default "0".
                    MyDAL.DataAccess("INSERT INTO Dispositions (Description, MarkComplete, CallRule, WaitDays) VALUES (@p0," + Convert.ToInt16(cbMarkComplete.Checked) + ", @p1, @p2)", MyDAL.DAL_UPDATEINSERT, txtDescription.Text, cbCallRule.Text, txtDays.Text);

                    // The new item is added to the list in memory rather than reloading the list
                    // from the table.
                    cbDispositions.Items.Add(new userData(txtDescription.Text, Convert.ToInt16(cbMarkComplete.Checked).ToString(), cbCallRule.Text, txtDays.Text));

                    cbDispositions.Text = txtDescription.Text;

                    MessageBox.Show("Disposition added.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    txtDescription.Text = "";
                    cbCallRule.Text = "";
                    txtDays.Text = "";
                    bDeleteDispo = true;
                    cbMarkComplete.Checked = false;
                    bDeleteDispo = false;

                    // Index 0 is the fixed system entry. When setting it changes the selection,
                    // cbDispositions_SelectedIndexChanged copies that entry's values back into the
                    // editors that were just cleared.
                    if (cbDispositions.Items.Count >= 1)
                    {
                        cbDispositions.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception)
            {
                // Int32.Parse throws on Days text such as "ab", which lands here. Any other
                // exception in the block, including a DataAccess failure after its retries, shows
                // this same message.
                MessageBox.Show("'Days' must be equal or greater then 1.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.Compare(txtDescription.Text, "") == 0)
                {
                    MessageBox.Show("Please enter a valid disposition.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (string.Compare(txtDescription.Text, "Add to Do Not Call List") == 0)
                {
                    MessageBox.Show("You cannot update this disposition 'Add to Do Not Call List', it is a system disposition.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (string.Compare(cbCallRule.Text, "Call Back In Specified Amount Of Days") == 0)
                {
                    if (string.Compare(txtDays.Text, "") == 0 || Int32.Parse(txtDays.Text) < 1)
                    {
                        MessageBox.Show("When using 'Call Back In Specified Amount Of Days', 'Days' must be equal or greater then 1.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                DataAccessLayer MyDAL = new DataAccessLayer();
                MyDAL.sDBSetConnString = _SQLConnString;
                // The row is found by sOldDescription, the name selected before editing, and every
                // row with that description is changed. Example: selecting 'Busy' and typing 'Busy
                // Line' renames the Busy rows to 'Busy Line'.
                MyDAL.DataAccess("UPDATE Dispositions SET Description=@p0, MarkComplete=" + Convert.ToInt16(cbMarkComplete.Checked) + ", CallRule=@p1, WaitDays=@p2 WHERE Description=@p3", MyDAL.DAL_UPDATEINSERT, txtDescription.Text, cbCallRule.Text, txtDays.Text, sOldDescription);

                // The list is rebuilt from the table with the system entry first, and Text is then
                // set to the new description.
                cbDispositions.Items.Clear();
                cbDispositions.Text = "";
                cbDispositions.Items.Add(new userData("Add to Do Not Call List", "1", "Mark Record Complete - Default", "0"));

                DataTable MyDT2 = MyDAL.DataAccess("SELECT * FROM Dispositions", MyDAL.DAL_SELECT).Tables["DataSet"];
                foreach (DataRow MyDR2 in MyDT2.Rows)
                {
                    cbDispositions.Items.Add(new userData(MyDR2["Description"].ToString(), Convert.ToInt16(MyDR2["MarkComplete"].ToString()).ToString(), MyDR2["CallRule"].ToString(), MyDR2["WaitDays"].ToString()));
                }
                cbDispositions.Text = txtDescription.Text;

                bDeleteDispo = true;
                cbMarkComplete.Checked = false;
                bDeleteDispo = false;

                MyDAL.sDBSetConnString = _SQLConnString;

                // Renaming onto an existing description leaves two rows with that name. The count
                // is taken after the update, not before it.
                DataTable MyTempTable = MyDAL.DataAccess("SELECT * FROM Dispositions WHERE Description=@p0", MyDAL.DAL_SELECT, txtDescription.Text).Tables["DataSet"];

                //test for duplicate dispositions
                if (MyTempTable.Rows.Count >= 2)
                {
                    MessageBox.Show("Duplicate dispositions of [" + txtDescription.Text + "] were found. The first instance of the disposition will be deleted", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The loop deletes only the first returned row, by its Id, and then breaks.
                    // The list is cleared and UserControl1_Load refills it and selects the system
                    // entry.
                    foreach (DataRow MyDR2 in MyTempTable.Rows)
                    {
                        MyDAL.DataAccess("DELETE FROM Dispositions WHERE Id=@p0", MyDAL.DAL_UPDATEINSERT, MyDR2["Id"].ToString());
                        break;
                    }
                    cbDispositions.Items.Clear();
                    UserControl1_Load(sender, e);
                }




                MessageBox.Show("Disposition updated.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);


            }
            catch (Exception)
            {
                MessageBox.Show("'Days' must be equal or greater then 1.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Adds the fixed system entry, then one item per table row, then selects index 0. Any
        /// exception, including a DataAccess failure after its retries, is written to listBox1
        /// instead of a message box. In that case the list holds only the entries added before the
        /// failure.
        /// </summary>
        private void UserControl1_Load(object sender, EventArgs e)
        {
            DataAccessLayer MyDAL = new DataAccessLayer();
            MyDAL.sDBSetConnString = _SQLConnString;
            try
            {
                //get the published disposition
                cbDispositions.Items.Add(new userData("Add to Do Not Call List", "1", "Mark Record Complete - Default", "0"));

                DataTable MyDT = MyDAL.DataAccess("SELECT * FROM Dispositions", MyDAL.DAL_SELECT).Tables["DataSet"];
                foreach (DataRow MyDR in MyDT.Rows)
                {
                    cbDispositions.Items.Add(new userData(MyDR["Description"].ToString(), Convert.ToInt16(MyDR["MarkComplete"].ToString()).ToString(), MyDR["CallRule"].ToString(), MyDR["WaitDays"].ToString()));
                }
                if (cbDispositions.Items.Count >= 1)
                {
                    cbDispositions.SelectedIndex = 0;
                }
            }
            catch (Exception E1)
            {
                listBox1.Items.Add(E1.ToString());
            }
        }

        /// <summary>
        /// Deletes every row whose description equals the text box, not only the selected item.
        /// There is no try/catch here, so a failure that DataAccess throws surfaces as an
        /// unhandled exception.
        /// </summary>
        private void bDelete_Click(object sender, EventArgs e)
        {
            //verify fields
            if (string.Compare(txtDescription.Text, "") == 0)
            {
                MessageBox.Show("Please select a valid disposition to delete.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (string.Compare(txtDescription.Text, "Add to Do Not Call List") == 0)
            {
                MessageBox.Show("You cannot delete this disposition 'Add to Do Not Call List', it is a system disposition.", "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            DataAccessLayer MyDAL = new DataAccessLayer();
            MyDAL.sDBSetConnString = _SQLConnString;
            MyDAL.DataAccess("DELETE FROM Dispositions WHERE Description=@p0", MyDAL.DAL_UPDATEINSERT, txtDescription.Text);

            bDeleteDispo = true;

            txtDescription.Text = "";
            cbCallRule.Text = "";
            txtDays.Text = "";
            cbMarkComplete.Checked = false;

            // The list is rebuilt the same way as in bUpdate_Click, but no index is selected here,
            // so the editors cleared above stay empty.
            cbDispositions.Items.Clear();
            cbDispositions.Text = "";
            cbDispositions.Items.Add(new userData("Add to Do Not Call List", "1", "Mark Record Complete - Default", "0"));

            DataTable MyDT2 = MyDAL.DataAccess("SELECT * FROM Dispositions", MyDAL.DAL_SELECT).Tables["DataSet"];
            foreach (DataRow MyDR2 in MyDT2.Rows)
            {
                cbDispositions.Items.Add(new userData(MyDR2["Description"].ToString(), Convert.ToInt16(MyDR2["MarkComplete"].ToString()).ToString(), MyDR2["CallRule"].ToString(), MyDR2["WaitDays"].ToString()));
            }
            bDeleteDispo = false;

        }

        private void cbMarkComplete_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbDispositions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every item added to cbDispositions is a userData, so this cast matches the list
            // contents. Recording the name in sOldDescription lets a later update find the row
            // after txtDescription is edited. A Value of "1" checks cbMarkComplete, and any other
            // number clears it.
            userData MyUD = (userData)cbDispositions.SelectedItem;
            txtDescription.Text = MyUD.Name;
            cbCallRule.Text = MyUD.Callrule;
            txtDays.Text = MyUD.Days;
            sOldDescription = MyUD.Name;

            if (Convert.ToInt32(MyUD.Value) == 1)
            {
                cbMarkComplete.Checked = true;
            }
            else
            {
                cbMarkComplete.Checked = false;
            }
        }

        private void cbCallRule_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbMarkComplete is hidden, so the user cannot change it directly. The callback rule
            // stores MarkComplete as 0, and any other rule, including the empty choice, stores 1.
            if (string.Compare(cbCallRule.Text, "Call Back In Specified Amount Of Days") == 0)
            {
                cbMarkComplete.Checked = false;
            }
            else
            {
                cbMarkComplete.Checked = true;
            }
        }

        /// <summary>
        /// Releases the designer components only when disposing is true, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls at fixed pixel positions and wires the Click, SelectedIndexChanged
        /// and Load handlers. txtDescription allows 50 characters, txtDays starts at "0",
        /// cbMarkComplete is created hidden, and the call rule list ends with an empty choice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
            this.bDelete = new System.Windows.Forms.Button();
            this.bUpdate = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.cbMarkComplete = new System.Windows.Forms.CheckBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbDispositions = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cbCallRule = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // bDelete
            // 
            this.bDelete.Location = new System.Drawing.Point(205, 215);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new System.Drawing.Size(96, 23);
            this.bDelete.TabIndex = 6;
            this.bDelete.Text = "&Delete";
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // bUpdate
            // 
            this.bUpdate.Location = new System.Drawing.Point(107, 215);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(96, 23);
            this.bUpdate.TabIndex = 5;
            this.bUpdate.Text = "&Update";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(9, 215);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(96, 23);
            this.bAdd.TabIndex = 4;
            this.bAdd.Text = "&Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // cbMarkComplete
            // 
            this.cbMarkComplete.AutoSize = true;
            this.cbMarkComplete.Location = new System.Drawing.Point(159, 6);
            this.cbMarkComplete.Name = "cbMarkComplete";
            this.cbMarkComplete.Size = new System.Drawing.Size(135, 17);
            this.cbMarkComplete.TabIndex = 12;
            this.cbMarkComplete.Text = "Mark Record Complete";
            this.cbMarkComplete.UseVisualStyleBackColor = true;
            this.cbMarkComplete.Visible = false;
            this.cbMarkComplete.CheckedChanged += new System.EventHandler(this.cbMarkComplete_CheckedChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(9, 72);
            this.txtDescription.MaxLength = 50;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(289, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(181, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Input/Update Disposition Description";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Dispositions:";
            // 
            // cbDispositions
            // 
            this.cbDispositions.FormattingEnabled = true;
            this.cbDispositions.Location = new System.Drawing.Point(9, 27);
            this.cbDispositions.Name = "cbDispositions";
            this.cbDispositions.Size = new System.Drawing.Size(290, 21);
            this.cbDispositions.TabIndex = 0;
            this.cbDispositions.SelectedIndexChanged += new System.EventHandler(this.cbDispositions_SelectedIndexChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(10, 146);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(287, 62);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            // 
            // cbCallRule
            // 
            this.cbCallRule.FormattingEnabled = true;
            this.cbCallRule.Items.AddRange(new object[] {
            "Mark Record Complete - Default",
            "Call Back In Specified Amount Of Days",
            ""});
            this.cbCallRule.Location = new System.Drawing.Point(9, 116);
            this.cbCallRule.Name = "cbCallRule";
            this.cbCallRule.Size = new System.Drawing.Size(238, 21);
            this.cbCallRule.TabIndex = 2;
            this.cbCallRule.SelectedIndexChanged += new System.EventHandler(this.cbCallRule_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Call Rule:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(259, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Days:";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(260, 116);
            this.txtDays.MaxLength = 3;
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(37, 20);
            this.txtDays.TabIndex = 3;
            this.txtDays.Text = "0";
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(332, 10);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(306, 225);
            this.listBox1.TabIndex = 20;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbCallRule);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.cbMarkComplete);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbDispositions);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(660, 248);
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }


    /// <summary>
    /// Runs one SQL statement per DataAccess call, each on a new connection. It picks a fill or a
    /// non-query by comparing iType with DAL_SELECT and DAL_UPDATEINSERT. Any other iType just
    /// opens the connection and returns an empty DataSet. Encrypt and Decrypt are static and do not
    /// use the connection.
    /// </summary>
    public class DataAccessLayer
    {
        public int DAL_UPDATEINSERT = 201;
        public int DAL_SELECT = 202;
        /// <summary>
        /// Set on the first failed attempt and never cleared on this instance. While it is true,
        /// the finally block skips disposing the DataSet and adapter of SELECT calls.
        /// </summary>
        public bool bGotDBException = false;
        public string sDBSetConnString = "";

        /// <summary>
        /// The ASCII bytes of the key become the Triple DES key, so the key must be 16 or 24
        /// characters, or setting Key throws. ECB with PKCS7 pads to 8-byte blocks: a 5-byte input
        /// gives 8 bytes, which is 12 Base64 characters, and an 8-byte input gives 16 bytes. The
        /// same input and key always give the same output.
        /// </summary>
        public static string Encrypt(string input, string key)
        {
            byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            tripleDES.Key = ASCIIEncoding.ASCII.GetBytes(key);
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateEncryptor();
            byte[] resultArray =
              cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tripleDES.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// Reverses Encrypt only when given the same key. Bad Base64, a wrong key size or a failed
        /// padding check shows a message box and returns null, so callers must handle null.
        /// </summary>
        public static string Decrypt(string input, string key)
        {
            try
            {
                byte[] inputArray = Convert.FromBase64String(input);
                TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                tripleDES.Key = ASCIIEncoding.ASCII.GetBytes(key);
                tripleDES.Mode = CipherMode.ECB;
                tripleDES.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = tripleDES.CreateDecryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
                tripleDES.Clear();
                return UTF8Encoding.UTF8.GetString(resultArray);
            }
            catch (Exception E1)
            {
                System.Windows.Forms.MessageBox.Show("Exception: " + E1.ToString(), "PrileDor - Agent Disposition Interface", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }


        }

        public DataSet DataAccess(string sSQL, int iType)
        {
            return DataAccess(sSQL, iType, new string[0]);
        }

        public DataSet DataAccess(string sSQL, int iType, params string[] sParams)
        {
            // Any exception here leads to a 5 second wait and another attempt, up to three
            // attempts; the third failure is thrown to the caller. The UI thread stays responsive
            // through the DoEvents call while it waits.
            int iAttempts = 0;
            while (true)
            {
                // A new connection, command and DataSet are created for each attempt, so a retry
                // never reuses objects from the failed one.
                SqlConnection MyConnection = new SqlConnection(sDBSetConnString);
                SqlDataAdapter MyDataAdapter = null;
                SqlCommand MyCommand = new SqlCommand();
                DataSet MyDataSet = new DataSet();
                try
                {
                    MyConnection.Open();
                    if (iType == DAL_SELECT)
                    {
                        MyDataAdapter = new SqlDataAdapter(sSQL, MyConnection);
                        AddParameters(MyDataAdapter.SelectCommand, sParams);
                        // Results go into a table named "DataSet", which every caller here reads
                        // through Tables["DataSet"].
                        MyDataAdapter.Fill(MyDataSet, "DataSet");
                        return MyDataSet;
                    }
                    if (iType == DAL_UPDATEINSERT)
                    {
                        MyCommand.Connection = MyConnection;
                        MyCommand.CommandText = sSQL;
                        AddParameters(MyCommand, sParams);
                        MyCommand.ExecuteNonQuery();
                        // Non-query calls return an empty DataSet, and the affected row count is
                        // not reported.
                        return MyDataSet;
                    }
                    return MyDataSet;

                }
                catch (Exception)
                {
                    bGotDBException = true;
                    if (++iAttempts == 3)
                    {
                        throw;
                    }
                    // DoEvents processes pending window messages once, and Sleep then blocks the
                    // calling thread for the full 5 seconds. Three failed attempts cost two waits,
                    // 10 seconds, plus the time each failure took.
                    System.Windows.Forms.Application.DoEvents();

                    System.Threading.Thread.Sleep(5000);
                    continue;
                }
                finally
                {
                    // Runs after every return and before every retry, so each attempt's connection
                    // is closed and disposed.
                    if (iType == DAL_SELECT)
                    {
                        if (bGotDBException == false)
                        {
                            MyDataSet.Dispose();
                            MyDataAdapter.Dispose();
                        }
                    }
                    MyConnection.Close();
                    MyConnection.Dispose();


                }

            }
        }

        private static void AddParameters(SqlCommand MyCommand, string[] sParams)
        {
            if (sParams == null)
            {
                return;
            }
            for (int i = 0; i < sParams.Length; i++)
            {
                MyCommand.Parameters.AddWithValue("@p" + i, (object)sParams[i] ?? DBNull.Value);
            }
        }



    }

}

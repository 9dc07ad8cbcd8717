/*
 * Shows every row of one table in a read-only grid, with one input control per configured column
 * below it, and writes Add, Update and Delete back to that table. A page builds it with the
 * constructor and then chains AddField, InsertValue and LogFor, so that the buttons, which are
 * added on Load, come after the fields. Selecting a row copies its values into the fields. The
 * buttons read the fields back through FieldValue, but only once FieldsValid has passed. Every
 * save goes through Saved, which writes a log entry, reloads the grid and raises RecordsChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// The rows of one table in a grid, with a field for each column and Add, Update and Delete,
    /// as the settings pages keep their tables. Selecting a row (the gray area on its left)
    /// fills the fields.
    /// </summary>
    public class TableEditor : UserControl
    {
        /// <summary>
        /// Picks the control that AddField makes and how values move between it and the row. Flag
        /// is a check box stored as 1 or 0, Choice is a combo box, Time is a narrow text box
        /// holding HH:mm, and Text is a plain text box.
        /// </summary>
        public enum FieldKind { Text, Flag, Choice, Time }

        public class Field
        {
            public string sColumn;
            public string sCaption;
            public FieldKind Kind;
            /// <summary>
            /// Only matters for Choice fields. On every LoadRecords the first column of each row
            /// this query returns is added to the combo box, after the fixed sChoices.
            /// </summary>
            public string sChoicesQuery;
            public string[] sChoices;
            /// <summary>
            /// Holds a CheckBox for Flag, a ComboBox for Choice and a TextBox otherwise. The code
            /// casts it by Kind, so the control and Kind must match.
            /// </summary>
            public Control pControl;
        }

        public DataGridView dgvRecords;
        public Button bAdd;
        public Button bUpdate;
        public Button bDelete;
        public readonly List<Field> Fields = new List<Field>();
        public event EventHandler RecordsChanged;

        private readonly string sTable;
        private readonly string sKeyColumn;
        private readonly string sCaption;
        /// <summary>
        /// The field for this column must be non-empty and must not repeat the value of another
        /// row. If no field has this column, FieldsValid checks only the times.
        /// </summary>
        private readonly string sUniqueColumn;
        /// <summary>
        /// Meant for a table kept as one row. Add and Delete are hidden, the first row is selected
        /// after loading, and Update with no row inserts instead.
        /// </summary>
        private readonly bool bSingleRow;
        /// <summary>
        /// These values are used only by bAdd_Click. Update never writes them.
        /// </summary>
        private readonly Dictionary<string, object> dInsertValues = new Dictionary<string, object>();
        /// <summary>
        /// The default returns an empty string, so InsertIntoActivityLog writes nothing until
        /// LogFor replaces it.
        /// </summary>
        private Func<string> fExtension = () => "";
        private FlowLayoutPanel pnlFields;

        public TableEditor(string sTableName, string sKey, string sRecordCaption, string sUnique, bool bOneRow)
        {
            sTable = sTableName;
            sKeyColumn = sKey;
            sCaption = sRecordCaption;
            sUniqueColumn = sUnique;
            bSingleRow = bOneRow;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvRecords = new DataGridView();
            this.pnlFields = new FlowLayoutPanel();
            this.bAdd = new Button();
            this.bUpdate = new Button();
            this.bDelete = new Button();
            this.dgvRecords.AllowUserToAddRows = false;
            this.dgvRecords.AllowUserToDeleteRows = false;
            this.dgvRecords.ReadOnly = true;
            this.dgvRecords.MultiSelect = false;
            this.dgvRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecords.BackgroundColor = Color.White;
            this.dgvRecords.Dock = DockStyle.Fill;
            this.dgvRecords.SelectionChanged += new EventHandler(this.dgvRecords_SelectionChanged);
            this.pnlFields.Dock = DockStyle.Bottom;
            this.pnlFields.AutoSize = true;
            this.bAdd.Text = "&Add";
            this.bAdd.Click += new EventHandler(this.bAdd_Click);
            this.bUpdate.Text = "&Update";
            this.bUpdate.Click += new EventHandler(this.bUpdate_Click);
            this.bDelete.Text = "&Delete";
            this.bDelete.Click += new EventHandler(this.bDelete_Click);
            this.bAdd.Visible = !bSingleRow;
            this.bDelete.Visible = !bSingleRow;
            this.Controls.Add(this.dgvRecords);
            this.Controls.Add(this.pnlFields);
            this.Load += new EventHandler(this.TableEditor_Load);
        }

        public TableEditor AddField(string sColumn, string sFieldCaption, FieldKind kind)
        {
            // With no fixed choices and no query, a Choice field added through this overload stays
            // empty.
            return AddField(sColumn, sFieldCaption, kind, null, null);
        }

        /// <summary>
        /// Builds the control for the kind and adds it to the panel, with a caption label in front;
        /// a check box carries its own caption instead. Returns this so the calls chain. Fields
        /// keeps the order of the calls, and the first field is the one Describe puts in the log.
        /// </summary>
        public TableEditor AddField(string sColumn, string sFieldCaption, FieldKind kind, string sChoicesQuery, string[] sChoices)
        {
            Field field = new Field { sColumn = sColumn, sCaption = sFieldCaption, Kind = kind, sChoicesQuery = sChoicesQuery, sChoices = sChoices };
            if (kind == FieldKind.Flag)
                field.pControl = new CheckBox { Text = sFieldCaption, AutoSize = true, Name = "cb" + sColumn };
            else if (kind == FieldKind.Choice)
                field.pControl = new ComboBox { Width = 150, Name = "cb" + sColumn };
            else
                field.pControl = new TextBox { Width = kind == FieldKind.Time ? 60 : 150, Name = "txt" + sColumn };
            if (kind != FieldKind.Flag)
                pnlFields.Controls.Add(new Label { Text = sFieldCaption + ":", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
            pnlFields.Controls.Add(field.pControl);
            Fields.Add(field);
            return this;
        }

        // A value every new row starts with, that no field shows.
        public TableEditor InsertValue(string sColumn, object oValue)
        {
            // A later call with the same column replaces the earlier value.
            dInsertValues[sColumn] = oValue;
            return this;
        }

        // The extension of the Call Center Manager user whose changes go into AgentsActivityLog.
        public TableEditor LogFor(Func<string> fUserExtension)
        {
            fExtension = fUserExtension;
            return this;
        }

        private void TableEditor_Load(object sender, EventArgs e)
        {
            // The buttons are added here rather than in InitializeComponent, so they come after
            // the fields that AddField has already placed in the panel.
            pnlFields.Controls.Add(bAdd);
            pnlFields.Controls.Add(bUpdate);
            pnlFields.Controls.Add(bDelete);
            LoadRecords();
        }

        /// <summary>
        /// Runs on Load and after every save. The choice lists are rebuilt first, fixed choices
        /// before query results, and then the grid is bound to every row, ordered by the key. If
        /// the data set comes back null, the grid keeps its old rows.
        /// </summary>
        public void LoadRecords()
        {
            CDataAccessLayer pDataAccessLayer = new CDataAccessLayer();
            foreach (Field field in Fields)
            {
                if (field.Kind != FieldKind.Choice)
                    continue;
                ComboBox cb = (ComboBox)field.pControl;
                cb.Items.Clear();
                if (field.sChoices != null)
                    cb.Items.AddRange(field.sChoices);
                if (field.sChoicesQuery != null)
                {
                    DataSet dSetChoices = pDataAccessLayer.DataAccess(field.sChoicesQuery, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
                    if (dSetChoices != null)
                        foreach (DataRow dRow in dSetChoices.Tables["dsRecords"].Rows)
                            cb.Items.Add(dRow[0].ToString());
                }
            }
            DataSet dSetRecords = pDataAccessLayer.DataAccess("SELECT * FROM " + sTable + " ORDER BY " + sKeyColumn, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            if (dSetRecords != null)
            {
                dgvRecords.DataSource = dSetRecords.Tables["dsRecords"];
                // Selecting row 0 fires SelectionChanged, which fills the fields from the single
                // row.
                if (bSingleRow && dgvRecords.Rows.Count >= 1)
                    dgvRecords.Rows[0].Selected = true;
            }
        }

        public DataRow SelectedRecord
        {
            get
            {
                // Returns null when nothing is selected or the row has no bound item. The buttons
                // treat null as no selection.
                if (dgvRecords.SelectedRows.Count < 1 || dgvRecords.SelectedRows[0].DataBoundItem == null)
                    return null;
                return ((DataRowView)dgvRecords.SelectedRows[0].DataBoundItem).Row;
            }
        }

        private void dgvRecords_SelectionChanged(object sender, EventArgs e)
        {
            DataRow dRow = SelectedRecord;
            if (dRow == null)
                return;
            foreach (Field field in Fields)
            {
                // Every field's column must exist in the row, or the indexer throws. A Flag is
                // checked only when the value reads exactly "1". A Time shows HH:mm only for a
                // DateTime value, so 08:30:00 gives 08:30; any other value, NULL included, gives
                // an empty box.
                object oValue = dRow[field.sColumn];
                if (field.Kind == FieldKind.Flag)
                    ((CheckBox)field.pControl).Checked = string.Compare(oValue.ToString(), "1") == 0;
                else if (field.Kind == FieldKind.Time)
                    field.pControl.Text = oValue is DateTime ? ((DateTime)oValue).ToString("HH:mm") : "";
                else
                    field.pControl.Text = oValue.ToString();
            }
        }

        /// <summary>
        /// Turns a field into the value that is written. A Flag becomes 1 or 0, a Time becomes
        /// today's date plus the entered time (08:30 gives today at 08:30), and Text or Choice
        /// becomes the trimmed text. TimeSpan.Parse throws on bad input, so this must run only
        /// after FieldsValid.
        /// </summary>
        private object FieldValue(Field field)
        {
            if (field.Kind == FieldKind.Flag)
                return ((CheckBox)field.pControl).Checked ? 1 : 0;
            if (field.Kind == FieldKind.Time)
                return DateTime.Today.Add(TimeSpan.Parse(field.pControl.Text.Trim()));
            return field.pControl.Text.Trim();
        }

        // Checks the fields as the other pages do; false after telling the user what is wrong.
        private bool FieldsValid(int iKeepId)
        {
            // Each Time field must parse before anything else is checked. The first failure shows
            // a message and stops.
            foreach (Field field in Fields)
            {
                TimeSpan tsTime;
                if (field.Kind == FieldKind.Time && !TimeSpan.TryParse(field.pControl.Text.Trim(), out tsTime))
                {
                    MessageBox.Show(this, "Please enter the '" + field.sCaption + "' as a time of day, for example 08:30.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            // Find returns null when no field has the unique column, which includes the case where
            // sUniqueColumn is null.
            Field unique = Fields.Find(f => f.sColumn == sUniqueColumn);
            if (unique == null)
                return true;
            if (string.Compare(unique.pControl.Text.Trim(), "") == 0)
            {
                MessageBox.Show(this, "Please enter the '" + unique.sCaption + "'.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            // Looks for another row holding the same value. iKeepId leaves out the row being
            // updated; Add passes -1, so every row is compared. A null result counts as no
            // duplicate.
            DataSet dSetSame = new CDataAccessLayer().DataAccess("SELECT " + sKeyColumn + " FROM " + sTable + " WHERE " + sUniqueColumn + "=@Value AND " + sKeyColumn + "<>@Id", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL,
                new SqlParameter[] { new SqlParameter("@Value", unique.pControl.Text.Trim()), new SqlParameter("@Id", iKeepId) });
            if (dSetSame != null && dSetSame.Tables["dsRecords"].Rows.Count >= 1)
            {
                MessageBox.Show(this, "Please enter a unique '" + unique.sCaption + "'.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private string Describe()
        {
            // The first field's trimmed text names the record in the log. With no fields the name
            // is empty.
            return Fields.Count == 0 ? "" : Fields[0].pControl.Text.Trim();
        }

        private void Saved(string sActivity)
        {
            // The log entry is written before LoadRecords, because rebinding the grid can change
            // the selection and with it the fields that Describe reads. The record id is always
            // logged as "0".
            InsertIntoActivityLog(fExtension(), DateTime.Now.ToString(), sActivity + " " + sCaption + " [" + Describe() + "]", "0");
            LoadRecords();
            // The event is raised only after the grid has been reloaded.
            if (RecordsChanged != null)
                RecordsChanged(this, EventArgs.Empty);
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            if (!FieldsValid(-1))
                return;
            List<string> sColumns = new List<string>();
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            foreach (Field field in Fields)
            {
                sColumns.Add(field.sColumn);
                // Parameters are named by position, in the same order as the columns. With fields
                // A and B and one insert value C, the statement is INSERT INTO t (A, B, C) VALUES
                // (@p0, @p1, @p2).
                sqlParameters.Add(new SqlParameter("@p" + sqlParameters.Count, FieldValue(field)));
            }
            foreach (KeyValuePair<string, object> kvValue in dInsertValues)
            {
                sColumns.Add(kvValue.Key);
                sqlParameters.Add(new SqlParameter("@p" + sqlParameters.Count, kvValue.Value));
            }
            List<string> sNames = sqlParameters.ConvertAll(p => p.ParameterName);
            new CDataAccessLayer().DataAccess("INSERT INTO " + sTable + " (" + string.Join(", ", sColumns) + ") VALUES (" + string.Join(", ", sNames) + ")", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, sqlParameters.ToArray());
            // Saved runs before the message, so the grid is already reloaded when the user sees
            // it.
            Saved("Added");
            MessageBox.Show(this, "The " + sCaption + " has been added.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void bUpdate_Click(object sender, EventArgs e)
        {
            DataRow dRow = SelectedRecord;
            // With no selection, a multi-row editor asks for one. A single-row editor with an
            // empty table inserts its first row through Add instead.
            if (dRow == null && !bSingleRow)
            {
                MessageBox.Show(this, "Select the gray area on the left of the record, you want to update.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            if (dRow == null)
            {
                bAdd_Click(sender, e);
                return;
            }
            // The key column must hold a value that converts to an Int32.
            int iId = Convert.ToInt32(dRow[sKeyColumn]);
            if (!FieldsValid(iId))
                return;
            List<string> sSets = new List<string>();
            // @Id takes the first slot, so field parameters start at @p1. With fields A and B the
            // statement is UPDATE t SET A=@p1, B=@p2 WHERE key=@Id.
            List<SqlParameter> sqlParameters = new List<SqlParameter> { new SqlParameter("@Id", iId) };
            foreach (Field field in Fields)
            {
                sSets.Add(field.sColumn + "=@p" + sqlParameters.Count);
                sqlParameters.Add(new SqlParameter("@p" + sqlParameters.Count, FieldValue(field)));
            }
            new CDataAccessLayer().DataAccess("UPDATE " + sTable + " SET " + string.Join(", ", sSets) + " WHERE " + sKeyColumn + "=@Id", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, sqlParameters.ToArray());
            Saved("Updated");
            MessageBox.Show(this, "The " + sCaption + " has been updated.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            DataRow dRow = SelectedRecord;
            if (dRow == null)
            {
                MessageBox.Show(this, "Select the gray area on the left of the record, you want to delete.", "PrileDor Dialer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            if (MessageBox.Show(this, "Are you sure you want to delete this " + sCaption + "?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;
            new CDataAccessLayer().DataAccess("DELETE FROM " + sTable + " WHERE " + sKeyColumn + "=@Id", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@Id", Convert.ToInt32(dRow[sKeyColumn])) });
            // The log names the deleted record by the first field's current text.
            Saved("Deleted");
        }

        /// <summary>
        /// The editors on the tabs of one page, a tab each.
        /// </summary>
        public static TabControl InTabs(string[] sTabs, params TableEditor[] teEditors)
        {
            // Captions pair with editors by index, so sTabs needs at least as many entries as
            // there are editors.
            TabControl tcEditors = new TabControl { Dock = DockStyle.Fill };
            for (int i = 0; i < teEditors.Length; i++)
            {
                TabPage tpPage = new TabPage(sTabs[i]);
                teEditors[i].Dock = DockStyle.Fill;
                tpPage.Controls.Add(teEditors[i]);
                tcEditors.TabPages.Add(tpPage);
            }
            return tcEditors;
        }

        /// <summary>
        /// Add the change to the Call Center Manager user's activity log
        /// </summary>
        public static void InsertIntoActivityLog(string sExtension, string sActivityDateTime, string sActivity, string sRecordID)
        {
            // A null or empty extension writes no entry, which is the case until LogFor is called.
            if (string.Compare(sExtension ?? "", "") == 0)
                return;
            // Every value is passed as a string, the time included, as Saved formats it with
            // DateTime.Now.ToString().
            new CDataAccessLayer().DataAccess("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES (@Extension, @ActivityDateTime, @Activity, @RecordID)", (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL,
                new SqlParameter[] { new SqlParameter("@Extension", sExtension), new SqlParameter("@ActivityDateTime", sActivityDateTime), new SqlParameter("@Activity", sActivity), new SqlParameter("@RecordID", sRecordID) });
        }
    }
}

/*
 * Lets a user browse, add, update and delete named scripts in the Scripts table, using a combo box
 * for the name and a multiline text box for the script body. The form's Shown event fills the
 * combo box, and selecting a name loads that script's text. Add, update and delete each normalise
 * the typed name, check whether a row with that name exists, write the change, record an
 * activity-log entry and then reload the list. Reads use one database selector and writes use the
 * update selector, both through CDataAccessLayer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Dialer
{
	public partial class ChildAgentScriptsCustomLabels : Form
	{
		/// <summary>
		/// Writes one AgentsActivityLog row. Extension and RecordID are concatenated unquoted, so
		/// they go in as numeric literals; every caller here passes "0" as the record id.
		/// </summary>
		private void InsertIntoActivityLog(string sExtension, string sActivityDateTime, string sActivity, string sRecordID)
		{
			CDataAccessLayer clDataAccessLayer = null;
			try
			{
				// Only an empty string skips logging; string.Compare(null, "") returns -1, so a
				// null extension still reaches the insert.
				if (string.Compare(sCCMAgentExtension, "") == 0) return;
					
				clDataAccessLayer = new CDataAccessLayer();

				clDataAccessLayer.DataAccess("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES (" + sExtension + ",'" + sActivityDateTime + "','" + sActivity + "'," + sRecordID + ")", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);

			}
			catch (Exception)
			{
				
			}	

		}

		/// <summary>
		/// Rebuilds the combo box as the "Select Script" placeholder at index 0, followed by one
		/// item per stored ScriptName. Database errors are reported in a message box rather than
		/// thrown.
		/// </summary>
		private void LoadAgentScripts()
		{
			DataSet clDataSet = null;
			int i = 0;
			CDataAccessLayer clDataAccessLayer = null;

			try
			{
				clDataSet = new DataSet();
				clDataAccessLayer = new CDataAccessLayer();

				cbEmailName.Items.Clear();
				cbEmailName.Items.Add("Select Script");

				clDataSet = clDataAccessLayer.DataAccess("Select ScriptName FROM Scripts", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
				// DataAccess results are read from the table named "dsRecords"; with zero rows
				// only the placeholder remains.
				if (clDataSet.Tables["dsRecords"].Rows.Count >= 1)
				{
					for(i = 0; i < clDataSet.Tables["dsRecords"].Rows.Count; i++)
					{
						cbEmailName.Items.Add(clDataSet.Tables["dsRecords"].Rows[i]["ScriptName"].ToString());
					}
				}

			}
			catch (Exception clException)
			{
				System.Windows.Forms.MessageBox.Show(this, "Error loading scripts:[" + clException.ToString() + "]", "PrileDor - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		private void ChildAgentScriptsCustomLabels_Shown(object sender, EventArgs e)
		{
			LoadAgentScripts();
		}

		private void bUpdate_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shows the text of the named script, or clears the text box for the placeholder.
		/// </summary>
		private void LoadScript(string sScriptName)
		{
			DataSet clDataSet = null;
			int i = 0;
			CDataAccessLayer clDataAccessLayer = null;

			clDataSet = new DataSet();
			clDataAccessLayer = new CDataAccessLayer();


			if (string.Compare(sScriptName, "Select Script") == 0)
			{
				txtEmailMessage.Text = "";
			}
			else
			{
				// Names in the list are already in stored form, because add turns ' into " and
				// removes commas. Doubling quotes here only keeps the literal intact.
				clDataSet = clDataAccessLayer.DataAccess("Select ScriptText FROM Scripts WHERE ScriptName='" + (sScriptName ?? "").Replace("'", "''") +"'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
				// With no match the text box keeps its previous contents. If several rows share
				// the name, the loop leaves the last row's text showing.
				if (clDataSet.Tables["dsRecords"].Rows.Count >= 1)
				{
					for(i = 0; i < clDataSet.Tables["dsRecords"].Rows.Count; i++)
					{
						txtEmailMessage.Text = clDataSet.Tables["dsRecords"].Rows[i]["ScriptText"].ToString();
					}
				}
			}
		}

		private void cbEmailName_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Fires on a list selection, not on typing, so a typed new name does not clear the
			// text box.
			LoadScript(cbEmailName.Text);
		}

		private void bEmailAdd_Click(object sender, EventArgs e)
		{
			string sSingleQuoteReplacement = null, sQuery = null;
			DataSet clDataSet = null;
			CDataAccessLayer clDataAccessLayer = null;

			clDataSet = null;
			sSingleQuoteReplacement = null;
			sQuery = null;
			clDataAccessLayer = new CDataAccessLayer();
			
			sSingleQuoteReplacement = "\"";
			// Name and text must both be non-empty; the name is limited to 50 characters by the
			// combo box's MaxLength.
			if ((string.Compare(cbEmailName.Text, "") == 0) || (string.Compare(txtEmailMessage.Text, "") == 0))
			{
				System.Windows.Forms.MessageBox.Show(this, "Please enter script name and text.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			clDataSet = new DataSet();

			// The uniqueness check uses the same normalised name as the insert. Example: typing
			// "Sales, Intro's" becomes Sales Intro"s for both the check and the stored name.
			clDataSet = clDataAccessLayer.DataAccess("Select * FROM Scripts WHERE ScriptName='" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") +"'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
			if (clDataSet.Tables["dsRecords"].Rows.Count >= 1)
			{
				System.Windows.Forms.MessageBox.Show(this, "Please enter a unique 'Script Name'.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			sQuery = "INSERT INTO Scripts ( ScriptName, ScriptText) VALUES ('";
			sQuery = sQuery + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "");
			// The script body goes in as the @ScriptText parameter, so its quotes and commas are
			// stored unchanged; only the name is normalised.
			sQuery = sQuery + "', @ScriptText)";
			
			clDataAccessLayer.DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@ScriptText", txtEmailMessage.Text) });

			DateTime clDateTime = System.DateTime.Now;

			InsertIntoActivityLog(sCCMAgentExtension, clDateTime.ToString(), "Added script [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");
				
			System.Windows.Forms.MessageBox.Show(this, "Script has been stored.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

			// Reloading shows the new name in the list; the current text in the combo box is left
			// as typed.
			LoadAgentScripts();
		}

		private void bEmailUpdate_Click(object sender, EventArgs e)
		{
			string sSingleQuoteReplacement = null, sQuery = null;
			DataSet clDataSet = null;
			CDataAccessLayer clDataAccessLayer = null;

			clDataSet = null;
			sSingleQuoteReplacement = null;
			sQuery = null;
			clDataAccessLayer = new CDataAccessLayer();
			
			sSingleQuoteReplacement = "\"";
			if ((string.Compare(cbEmailName.Text, "") == 0) || (string.Compare(txtEmailMessage.Text, "") == 0))
			{
				System.Windows.Forms.MessageBox.Show(this, "Please enter script name and text.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			clDataSet = new DataSet();

			// Update requires an existing row that matches the normalised name. The name itself
			// cannot change here, only ScriptText.
			clDataSet = clDataAccessLayer.DataAccess("Select * FROM Scripts WHERE ScriptName='" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
			if (clDataSet.Tables["dsRecords"].Rows.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "You can only update an existing script.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			sQuery = "UPDATE Scripts SET ScriptText=@ScriptText WHERE ScriptName='";
			sQuery = sQuery + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "");
			sQuery = sQuery + "'";
			
			clDataAccessLayer.DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL, new SqlParameter[] { new SqlParameter("@ScriptText", txtEmailMessage.Text) });

			DateTime clDateTime = System.DateTime.Now;

			InsertIntoActivityLog(sCCMAgentExtension, clDateTime.ToString(), "Updated script [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");

			System.Windows.Forms.MessageBox.Show(this, "Script has been updated.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

			LoadAgentScripts();
		}

		private void bEmailDelete_Click(object sender, EventArgs e)
		{
			string sSingleQuoteReplacement, sQuery;
			DataSet clDataSet = null;
			CDataAccessLayer clDataAccessLayer = null;

			clDataSet = null;
			sSingleQuoteReplacement = null;
			sQuery = null;
			clDataAccessLayer = new CDataAccessLayer();
			
			sSingleQuoteReplacement = "\"";
			// Confirmation is asked before the empty-name check, so an empty name still gets the
			// prompt first.
			if (System.Windows.Forms.MessageBox.Show(this, "Are you sure you want to delete script [" + cbEmailName.Text + "]?", "PrileDor - Dialer", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}

			if (string.Compare(cbEmailName.Text, "") == 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "Please select script.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}


			clDataSet = new DataSet();

			clDataSet = clDataAccessLayer.DataAccess("Select * FROM Scripts WHERE ScriptName='" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "'", (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
			if (clDataSet.Tables["dsRecords"].Rows.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(this, "You can only delete an existing scripts.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			sQuery = "DELETE FROM Scripts WHERE ScriptName='";
			sQuery = sQuery + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "");
			sQuery = sQuery + "'";
			
			// No parameters are passed because the delete needs only the normalised name.
			clDataAccessLayer.DataAccess(sQuery, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);

			DateTime clDateTime = System.DateTime.Now;

			InsertIntoActivityLog(sCCMAgentExtension, clDateTime.ToString(), "Delete script [" + cbEmailName.Text.Replace("'", sSingleQuoteReplacement).Replace(",", "") + "]", "0");

			LoadAgentScripts();

			// After the reload the selection is -1, so setting index 0 raises
			// SelectedIndexChanged. LoadScript then receives the placeholder and clears the
			// deleted script's text.
			cbEmailName.SelectedIndex = 0;
		}

	}
}

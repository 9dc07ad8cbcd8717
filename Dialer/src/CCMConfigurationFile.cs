/*
 * A form that shows the SQL connection string held in a config file at a fixed path, and writes an
 * edited value back to that file. On load, ReadConfigFile fills the text box and a stored copy of
 * the current value from the file. Update rejects an empty box, then UpdateConfig rewrites the
 * file, swapping the stored value for the box text, and reloads it. The form then closes.
 * UpdateConfig depends on ReadConfigFile having run first, because the stored value is the text it
 * searches for.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace Dialer
{
  public class CCMConfigurationFile : Form
  {
    /// <summary>
    /// The value as last read from the file, kept apart from the editable box. UpdateConfig
    /// replaces this exact text, so it must match what the file holds. It stays null until a
    /// matching line is read.
    /// </summary>
    private string sSQLConnectionStringValue;
    private Panel panel1;
    private Label label2;
    private Button bClose;
    private Button bUpdate;
    private Label label1;
    private TextBox txtSQLConnectionString;
    private System.ComponentModel.Container components;

    public CCMConfigurationFile()
    {
      bool InitializationComplete = false;
      try
      {
        this.InitializeComponent();
        InitializationComplete = true;
      }
      finally
      {
        // Disposes the partly built form if InitializeComponent throws.
        if (!InitializationComplete)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Returns early when there is no component container, so Dispose can call this at any time.
    /// </summary>
    private void DisposeComponents()
    {
      if (this.components == null)
        return;
      this.components.Dispose();
    }

    /// <summary>
    /// Builds one bordered panel holding the box, help label and buttons. Images and the icon come
    /// from the form's resources. It wires Load and both Click handlers, which drive the whole read
    /// and update flow.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (CCMConfigurationFile));
      this.panel1 = new Panel();
      this.txtSQLConnectionString = new TextBox();
      this.label2 = new Label();
      this.bClose = new Button();
      this.bUpdate = new Button();
      this.label1 = new Label();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      this.panel1.BackColor = Color.White;
      this.panel1.BorderStyle = BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.txtSQLConnectionString);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.bClose);
      this.panel1.Controls.Add(this.bUpdate);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Location = new Point(4, 7);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(784, 77);
      this.panel1.TabIndex = 5;
      this.txtSQLConnectionString.BackColor = Color.Gainsboro;
      this.txtSQLConnectionString.Location = new Point(162, 11);
      this.txtSQLConnectionString.Name = "txtSQLConnectionString";
      this.txtSQLConnectionString.Size = new Size(599, 20);
      this.txtSQLConnectionString.TabIndex = 16;
      this.label2.AutoSize = true;
      this.label2.Location = new Point(159, 36);
      this.label2.Name = "label2";
      this.label2.Size = new Size(428, 13);
      this.label2.TabIndex = 15;
      this.label2.Text = "Help: Set the value “localhost” to the IP address of the Predictive Dialer computer/server.";
      this.bClose.ForeColor = Color.White;
      this.bClose.Image = (Image) componentResourceManager.GetObject("bClose.Image");
      this.bClose.Location = new Point(686, 41);
      this.bClose.Name = "bClose";
      this.bClose.Size = new Size(75, 23);
      this.bClose.TabIndex = 14;
      this.bClose.Text = "&Close";
      this.bClose.UseVisualStyleBackColor = true;
      this.bClose.Click += new EventHandler(this.bClose_Click);
      this.bUpdate.ForeColor = Color.White;
      this.bUpdate.Image = (Image) componentResourceManager.GetObject("bUpdate.Image");
      this.bUpdate.Location = new Point(597, 41);
      this.bUpdate.Name = "bUpdate";
      this.bUpdate.Size = new Size(75, 23);
      this.bUpdate.TabIndex = 13;
      this.bUpdate.Text = "&Update";
      this.bUpdate.UseVisualStyleBackColor = true;
      this.bUpdate.Click += new EventHandler(this.bUpdate_Click);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(39, 14);
      this.label1.Name = "label1";
      this.label1.Size = new Size(118, 13);
      this.label1.TabIndex = 12;
      this.label1.Text = "SQL Connection String:";
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.ClientSize = new Size(793, 90);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (CCMConfigurationFile);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Configuration File Settings";
      this.Load += new EventHandler(this.CCMConfigurationFile_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }

    private void UpdateConfig()
    {
      string sLine = null;
      StreamReader streamReader = null;
      string[] sLines = null;
      StreamWriter streamWriter = null;
      try
      {
        streamReader = new StreamReader("C:\\PrileDor\\PrileDor Call Center Manager Dashboard\\BrivoLia.exe.config");
        sLine = "";
        // Slot 0 stays null and is skipped when writing. The array doubles whenever it is full.
        int iLineCount = 1;
        sLines = new string[150];
        do
        {
          sLine = streamReader.ReadLine();
          if (sLine != null)
          {
            if (iLineCount == sLines.Length)
              Array.Resize(ref sLines, sLines.Length * 2);
            // Only lines with the key after position 0 change. Every occurrence of the previously
            // read value on that line becomes the new text.
            sLines[iLineCount] = sLine.IndexOf("SQLConnectionString") < 1 ? sLine : sLine.Replace(this.sSQLConnectionStringValue, this.txtSQLConnectionString.Text);
            ++iLineCount;
          }
        }
        while (sLine != null);
        // The reader must release the file before the writer opens the same path to overwrite it.
        streamReader.Close();
        streamWriter = new StreamWriter("C:\\PrileDor\\PrileDor Call Center Manager Dashboard\\BrivoLia.exe.config", false);
        // Starting at 0 takes in the empty slot, which the null check then drops. The output has
        // as many lines as the input.
        for (int iLine = 0; iLine < iLineCount; ++iLine)
        {
          if (sLines[iLine] != null)
            streamWriter.WriteLine(sLines[iLine]);
        }
        streamWriter.Close();
        // Reloading keeps the stored old value in step with the file for the next Replace.
        this.ReadConfigFile();
      }
      catch (Exception ex)
      {
        // Closes whichever streams were opened before the failure, then shows the full exception
        // and returns normally.
        streamReader?.Close();
        streamWriter?.Close();
        MessageBox.Show(this, ex.ToString(), "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    private void ReadConfigFile()
    {
      string sLine = null;
      StreamReader streamReader = null;
      try
      {
        streamReader = new StreamReader("C:\\PrileDor\\PrileDor Call Center Manager Dashboard\\BrivoLia.exe.config");
        sLine = "";
        do
        {
          sLine = streamReader.ReadLine();
          // If several lines match, the last one sets both fields; a line without value="..." />
          // is passed over.
          if (sLine != null && sLine.IndexOf("SQLConnectionString") >= 1 && sLine.IndexOf("value=") >= 1 && sLine.IndexOf("/>") >= sLine.IndexOf("value=") + 9)
          {
            // Assumes a line like `value="abc" />`: +7 skips `value="` and the length stops two
            // characters before "/>", dropping the closing quote and one space. With "value=" at
            // 10 and "/>" at 22, this gives Substring(17, 3) = "abc".
            this.txtSQLConnectionString.Text = sLine.Substring(sLine.IndexOf("value=") + 7, sLine.IndexOf("/>") - (sLine.IndexOf("value=") + 9));
            // This is the same substring as the box text. It is stored separately so that later
            // typing in the box does not change what UpdateConfig searches for.
            this.sSQLConnectionStringValue = sLine.Substring(sLine.IndexOf("value=") + 7, sLine.IndexOf("/>") - (sLine.IndexOf("value=") + 9));
          }
        }
        while (sLine != null);
        streamReader.Close();
      }
      catch (Exception ex)
      {
        streamReader?.Close();
        // Shown for any exception during the scan, not only when the file is missing.
        MessageBox.Show(this, "The Call Center Manager config file (C:PrileDorPrileDor Call Center Manager DashboardBrivoLia.exe.config), does not exists or does not have write permissions enabled. Please verify the config file exists and that the folder the config file is in, has write permissions enabled for the current user.", "PrileDor - Dialer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    private void bUpdate_Click(object sender, EventArgs e)
    {
      // Only an empty box is rejected; whitespace passes.
      if (string.Compare(this.txtSQLConnectionString.Text, "") == 0)
      {
        MessageBox.Show(this, "Please enter a valid SQL connection string.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
      else
      {
        this.UpdateConfig();
        // UpdateConfig shows its own errors and returns normally, so this message and Close follow
        // either way.
        MessageBox.Show(this, "Configuration file has been updated, please restart the Call Center Manager to allow changes to take affect.", "PrileDor - Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        this.Close();
      }
    }

    private void bClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void CCMConfigurationFile_Load(object sender, EventArgs e)
    {
      // Loading fills both the box and the stored value before Update can be pressed.
      this.ReadConfigFile();
    }

    /// <summary>
    /// The finally makes sure the base form is disposed even if disposing the components throws.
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
        base.Dispose(false);
    }
  }
}

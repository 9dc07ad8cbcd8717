/*
 * Runs an agent-to-agent text messaging window that stores each message as a row in an
 * InstantMessaging table and shows a colour-coded log of sent and received messages. On load and
 * on each 15-second timer tick, it rebuilds the recipient list from AdiInstances and then fetches
 * rows newer than a timestamp cursor, appends them and moves the cursor forward. Sending reads the
 * database server's clock, inserts one row per recipient, then runs the same fetch at once so the
 * new message appears. One data-access object serves listing and fetching, the other only sending.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Mail;

namespace Dialer
{
    public class ChildInstantMessaging : Form
    {
        /// <summary>
        /// Used by the recipient-list query and the message fetch.
        /// </summary>
        public CDataAccessLayer pDataAccessObjInstantMessages;
        /// <summary>
        /// Used only by the send path, for the server-time query and the inserts.
        /// </summary>
        public CDataAccessLayer pDataAccessObjInstantMessagingSend;
        /// <summary>
        /// Counts received messages fetched after load; rows from the load-time fetch are not
        /// counted.
        /// </summary>
        public int iCountInstantMessages;
        /// <summary>
        /// Cursor holding the server-formatted timestamp of the newest row shown; each fetch asks
        /// only for rows strictly later than it. It starts at a fixed early value, so the first
        /// fetch returns this extension's whole history.
        /// </summary>
        public string sInstantMessageStartDateTime;
        /// <summary>
        /// This agent's identity: written as FromAgent on send, left out of the recipient list, and
        /// matched against both ToAgent and FromAgent when fetching.
        /// </summary>
        public string sExtension;

        private System.Windows.Forms.RichTextBox rtxtIMConversation;
        private System.Windows.Forms.Button bSendIM;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox txtIMMessage;
        private System.Windows.Forms.ComboBox cbToIM;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Timer tmrCheckIM;
        private System.ComponentModel.IContainer components;

        public ChildInstantMessaging()
        {
            try
            {
                InitializeComponent();

                pDataAccessObjInstantMessages = new CDataAccessLayer();
                pDataAccessObjInstantMessagingSend = new CDataAccessLayer();

                iCountInstantMessages = 0;
                sInstantMessageStartDateTime = "1980-01-01 12:00:00";

                sExtension = "CCM";
            }
            catch
            {
                // Releases any controls already built before rethrowing the setup failure.
                Dispose();
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the polling timer, so disposing it stops polling.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildInstantMessaging));
            this.rtxtIMConversation = new System.Windows.Forms.RichTextBox();
            this.bSendIM = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.txtIMMessage = new System.Windows.Forms.TextBox();
            this.cbToIM = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tmrCheckIM = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // rtxtIMConversation
            // 
            this.rtxtIMConversation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.rtxtIMConversation.Location = new System.Drawing.Point(94, 140);
            this.rtxtIMConversation.Name = "rtxtIMConversation";
            this.rtxtIMConversation.Size = new System.Drawing.Size(864, 440);
            this.rtxtIMConversation.TabIndex = 93;
            this.rtxtIMConversation.Text = "";
            // 
            // bSendIM
            // 
            this.bSendIM.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bSendIM.BackgroundImage")));
            this.bSendIM.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bSendIM.ForeColor = System.Drawing.Color.White;
            this.bSendIM.Location = new System.Drawing.Point(884, 60);
            this.bSendIM.Name = "bSendIM";
            this.bSendIM.Size = new System.Drawing.Size(74, 62);
            this.bSendIM.TabIndex = 89;
            this.bSendIM.Text = "&Send";
            this.bSendIM.UseVisualStyleBackColor = true;
            this.bSendIM.Click += new System.EventHandler(this.bSendIM_Click);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(18, 142);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(72, 13);
            this.label54.TabIndex = 92;
            this.label54.Text = "Conversation:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(770, 42);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(108, 13);
            this.label50.TabIndex = 91;
            this.label50.Text = "Max (512 Characters)";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(37, 62);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(53, 13);
            this.label49.TabIndex = 90;
            this.label49.Text = "Message:";
            // 
            // txtIMMessage
            // 
            this.txtIMMessage.BackColor = System.Drawing.Color.White;
            this.txtIMMessage.Location = new System.Drawing.Point(95, 60);
            this.txtIMMessage.MaxLength = 512;
            this.txtIMMessage.Multiline = true;
            this.txtIMMessage.Name = "txtIMMessage";
            this.txtIMMessage.Size = new System.Drawing.Size(782, 62);
            this.txtIMMessage.TabIndex = 87;
            // 
            // cbToIM
            // 
            this.cbToIM.BackColor = System.Drawing.Color.White;
            this.cbToIM.FormattingEnabled = true;
            this.cbToIM.Location = new System.Drawing.Point(96, 19);
            this.cbToIM.Name = "cbToIM";
            this.cbToIM.Size = new System.Drawing.Size(142, 21);
            this.cbToIM.TabIndex = 86;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(67, 22);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(23, 13);
            this.label46.TabIndex = 88;
            this.label46.Text = "To:";
            // 
            // tmrCheckIM
            // 
            this.tmrCheckIM.Interval = 15000;
            this.tmrCheckIM.Tick += new System.EventHandler(this.tmrCheckIM_Tick);
            // 
            // ChildInstantMessaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 607);
            this.ControlBox = false;
            this.Controls.Add(this.rtxtIMConversation);
            this.Controls.Add(this.bSendIM);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.txtIMMessage);
            this.Controls.Add(this.cbToIM);
            this.Controls.Add(this.label46);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ChildInstantMessaging";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.ChildInstantMessaging_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void bSendIM_Click(object sender, EventArgs e)
        {
            String sSQL;
            String sMessageDateTime = "";

            DataTable pDataTableDateTimeCheck = null;

            // Plain comparison with an empty string, so a message of only spaces passes this
            // check.
            if (string.Compare(txtIMMessage.Text, "") == 0 || string.Compare(cbToIM.Text, "") == 0)
            {
                MessageBox.Show("Please select the recipient you would like to send a message too, and please enter a message that you would like the recipient to receive.", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                sMessageDateTime = "";

                // Style 121 yields yyyy-mm-dd hh:mi:ss.mmm from the server clock, so every client
                // stamps rows from one clock and the fetch cursor compares consistently.
                sSQL = "SELECT CONVERT(varchar(25), GETDATE(), 121) AS CurrentDateTime";
                pDataTableDateTimeCheck = pDataAccessObjInstantMessagingSend.DataAccess(sSQL, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

                if (pDataTableDateTimeCheck.Rows.Count >= 1)
                {
                    // With several rows the last one wins; with none, sMessageDateTime stays empty
                    // and the conversion below throws into the catch.
                    foreach (DataRow pDataRow in pDataTableDateTimeCheck.Rows)
                    {
                        sMessageDateTime = pDataRow["CurrentDateTime"].ToString();
                    }
                }

                DataTable pDataTable = null;

                // A broadcast inserts one row per list entry, skipping the broadcast entry itself.
                // The sender's own extension is never in the list, so no copy goes to the sender.
                if (string.Compare(cbToIM.Text, "All Agents Online") == 0)
                {
                    foreach (String sTo in cbToIM.Items)
                    {
                        if (string.Compare(sTo, "All Agents Online") == 0)
                        {
                            continue;
                        }

                        // The server time is rebuilt as month/day/year h:m:s.fff, with only
                        // milliseconds padded; for example hour 14, minute 5, second 9,
                        // millisecond 7 gives "14:5:9.007". Quotes in the recipient are doubled,
                        // while single quotes in the message become double quotes, so the stored
                        // text can differ from what was typed.
                        sSQL = "INSERT INTO InstantMessaging (MessageDateTime, FromAgent, ToAgent, Message) VALUES ('" +
                            System.Convert.ToDateTime(sMessageDateTime).Month.ToString() + "/" + 
                            System.Convert.ToDateTime(sMessageDateTime).Day.ToString() + "/" + 
                            System.Convert.ToDateTime(sMessageDateTime).Year.ToString() + " " + 
                            System.Convert.ToDateTime(sMessageDateTime).Hour.ToString() + ":" + 
                            System.Convert.ToDateTime(sMessageDateTime).Minute.ToString() + ":" + 
                            System.Convert.ToDateTime(sMessageDateTime).Second.ToString() + "." + 
                            System.Convert.ToDateTime(sMessageDateTime).Millisecond.ToString("000") + "', '" +                        
                            sExtension + "','" +
                            sTo.Replace("'", "''") + "', '" + txtIMMessage.Text.Replace("'", "\"") + "')";

                        pDataTable = pDataAccessObjInstantMessagingSend.DataAccess(sSQL, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
                    }
                }
                else
                {
                    sSQL = "INSERT INTO InstantMessaging (MessageDateTime, FromAgent, ToAgent, Message) VALUES ('" +
                        System.Convert.ToDateTime(sMessageDateTime).Month.ToString() + "/" +
                        System.Convert.ToDateTime(sMessageDateTime).Day.ToString() + "/" +
                        System.Convert.ToDateTime(sMessageDateTime).Year.ToString() + " " +
                        System.Convert.ToDateTime(sMessageDateTime).Hour.ToString() + ":" +
                        System.Convert.ToDateTime(sMessageDateTime).Minute.ToString() + ":" +
                        System.Convert.ToDateTime(sMessageDateTime).Second.ToString() + "." +
                        System.Convert.ToDateTime(sMessageDateTime).Millisecond.ToString("000") + "', '" +
                        sExtension + "','" +
                        cbToIM.Text.Replace("'", "''") + "', '" + txtIMMessage.Text.Replace("'", "\"") + "')";

                    pDataTable = pDataAccessObjInstantMessagingSend.DataAccess(sSQL, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];
                }

                // Cleared only after every insert has run; if anything throws, the typed text
                // stays in the box.
                txtIMMessage.Text = "";

                // Shows the sent message straight away instead of waiting for the next tick;
                // passing false lets any newly received rows count.
                CheckForInstantMessages(false);
            }
            catch (Exception)
            {
                // Any exception from the time query, the date conversion or an insert ends here.
                MessageBox.Show("The Agent Interface is not able to send the Instant Message you have created, due to an unexpected character. Please can you remove any characters from your Instant Message that might be causing this issue. Thank you.", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }

        /// <summary>
        /// Places a zero-length selection at the end so the colour applies only to the appended
        /// text.
        /// </summary>
        private void AppendMessageToConversation(string sText, Color cColor)
        {
            try
            {
                rtxtIMConversation.SelectionStart = rtxtIMConversation.TextLength;
                rtxtIMConversation.SelectionLength = 0;
                rtxtIMConversation.SelectionColor = cColor;
                
                rtxtIMConversation.AppendText(sText);

                // Resets the selection colour to the control's ForeColor, so text appended by
                // other paths is not coloured. Failures here are ignored.
                Color cOldColor = rtxtIMConversation.ForeColor;
                rtxtIMConversation.SelectionColor = cOldColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the recipient list from scratch on every call; "All Agents Online" is always
        /// the first entry.
        /// </summary>
        private void LoadAgentExtensions()
        {
            DataTable pDataTable = null;

            try
            {
                cbToIM.Items.Clear();

                cbToIM.Items.Add("All Agents Online");

                String sSQL = "SELECT Extension FROM AdiInstances";
                pDataTable = pDataAccessObjInstantMessages.DataAccess(sSQL, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

                foreach (DataRow pDataRow in pDataTable.Rows)
                {
                    // Leaves out this agent's own extension, so it cannot be picked as a
                    // recipient.
                    if (string.Compare(sExtension, pDataRow["Extension"].ToString()) == 0)
                    {
                        continue;
                    }

                    cbToIM.Items.Add(pDataRow["Extension"].ToString());
                }
            }
            catch (Exception Err)
            {
                // Errors go into the conversation pane rather than a dialog, so a failing tick
                // does not block the window.
                rtxtIMConversation.AppendText("Exception: Could not check for Agent Instances [" + Err.ToString() + "]\r\n\r\n");
            }
        }

        private void CheckForInstantMessages(bool bOnLoad)
        {
            DataTable pDataTable = null;

            try
            {
                // Rows are ordered by time, so after the loop the cursor holds the newest row's
                // timestamp. CurrentDateTime is the same value in style 121 text, used for the
                // cursor.
                String sSQL = "SELECT MessageDateTime, CONVERT(varchar(25), MessageDateTime, 121) AS CurrentDateTime, FromAgent, ToAgent, Message FROM InstantMessaging WHERE MessageDateTime > '" +
                    sInstantMessageStartDateTime.Replace("'", "''") + "' AND (ToAgent='" + sExtension.Replace("'", "''") + "' OR FromAgent='" + sExtension.Replace("'", "''") + "') ORDER BY MessageDateTime";
                pDataTable = pDataAccessObjInstantMessages.DataAccess(sSQL, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL).Tables["dsRecords"];

                if (pDataTable.Rows.Count >= 1)
                {
                    foreach (DataRow pDataRow in pDataTable.Rows)
                    {
                        // Black marks rows this agent sent and blue marks rows it received.
                        if (string.Compare(sExtension, pDataRow["FromAgent"].ToString()) == 0)
                        {
                            Color cColour = Color.Black;
                            AppendMessageToConversation("Sent on " + pDataRow["MessageDateTime"].ToString() + " -- To: " + pDataRow["ToAgent"].ToString() + 
                                "\r\nMessage: " + pDataRow["Message"].ToString() + "\r\n\r\n", cColour);
                        }
                        else
                        {
                            Color cColour = Color.Blue;
                            AppendMessageToConversation("Received on " + pDataRow["MessageDateTime"].ToString() + " -- From: " + pDataRow["FromAgent"].ToString() +
                                "\r\nMessage: " + pDataRow["Message"].ToString() + "\r\n\r\n", cColour);

                            // History loaded on open is not counted as new.
                            if (bOnLoad == false)
                            {
                                iCountInstantMessages++;
                            }
                        }

                        // Advances per row, so a later failure partway through still leaves the
                        // rows already shown behind the cursor.
                        sInstantMessageStartDateTime = pDataRow["CurrentDateTime"].ToString();
                    }

                    // The caret sits at the end after appending, so this scrolls to the newest
                    // message.
                    rtxtIMConversation.ScrollToCaret();
                }
            }
            catch (Exception Err)
            {
                rtxtIMConversation.AppendText("Exception: Could not check for Instant Messages [" + Err.ToString() + "]\r\n\r\n");
            }
        }

        /// <summary>
        /// The WinForms timer fires through the UI message loop, so no tick can run before this
        /// handler returns; the list and history load first.
        /// </summary>
        private void ChildInstantMessaging_Load(object sender, EventArgs e)
        {
            tmrCheckIM.Enabled = true;

            LoadAgentExtensions();
            CheckForInstantMessages(true);
        }

        /// <summary>
        /// The same refresh order as on load, with received messages now counted.
        /// </summary>
        private void tmrCheckIM_Tick(object sender, EventArgs e)
        {
            LoadAgentExtensions();
            CheckForInstantMessages(false);
        }
    }
}

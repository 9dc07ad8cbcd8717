/*
 * Lets a user edit sixteen custom field headings and choose the agent interface language, both
 * kept in database tables through CDataAccessLayer. When the form is first shown, LoadCustomFields
 * copies the first row of CustomFields into the text boxes. The Update button writes all sixteen
 * boxes back in one UPDATE, after FieldText strips quotes and backslashes, then logs the action
 * and confirms. A change in the language combo is written to AgentInterfaceLanguage at once. The
 * public sCCMAgentExtension field is not assigned here, and activity logging depends on it.
 */
namespace Dialer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;

    public class ChildCustomLabels : Form
    {
        private GroupBox groupBox3;
        private Label label33;
        private ComboBox cbAgentInterfaceLanguage;
        /// <summary>
        /// Not assigned in this class. When it equals the empty string, InsertIntoActivityLog
        /// writes nothing; bUpdate_Click also passes it as the logged extension.
        /// </summary>
        public string sCCMAgentExtension;
        private GroupBox groupBox1;
        private Label label2;
        private Label label3;
        private TextBox txtCustomDescription4;
        private Label label4;
        private TextBox txtCustomDescription3;
        private Label label5;
        private Label label8;
        private Label label7;
        private TextBox txtCustomDescription2;
        private Label label6;
        private Button bUpdate;
        private TextBox txtCustomDescription1;
        private Label label1;
        private Label label9;
        private Label label10;
        private TextBox txtCustomDescription8;
        private Label label11;
        private TextBox txtCustomDescription7;
        private Label label12;
        private Label label13;
        private Label label14;
        private TextBox txtCustomDescription6;
        private Label label15;
        private TextBox txtCustomDescription5;
        private Label label16;
        private Label label17;
        private Label label18;
        private TextBox txtCustomDescription16;
        private Label label19;
        private TextBox txtCustomDescription15;
        private Label label20;
        private Label label21;
        private Label label22;
        private TextBox txtCustomDescription14;
        private Label label23;
        private TextBox txtCustomDescription13;
        private Label label24;
        private Label label25;
        private Label label26;
        private TextBox txtCustomDescription12;
        private Label label27;
        private TextBox txtCustomDescription11;
        private Label label28;
        private Label label29;
        private Label label30;
        private TextBox txtCustomDescription10;
        private Label label31;
        private TextBox txtCustomDescription9;
        private Label label32;
        private GroupBox groupBox2;
        /// <summary>
        /// InitializeComponent never creates this container, so Dispose checks it for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.Container components;

        public ChildCustomLabels()
        {
            // If InitializeComponent throws, the flag stays false and the finally block disposes
            // the partly built form before the exception continues.
            bool InitializationComplete = false;

            try
            {
                this.InitializeComponent();

                InitializationComplete = true;
            }
            finally
            {
                if (InitializationComplete == false)
                {
                    base.Dispose(true);
                }
            }
        }
    
        /// <summary>
        /// Base disposal sits in a finally block, so it still runs when disposing the components
        /// throws. The finalizer path (disposing false) skips the managed components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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
    
        /// <summary>
        /// Builds three group boxes: sixteen 40-character text boxes with the Update button, the
        /// language combo, and an empty "Reserved" box. Tab indices 1 to 16 run left then right,
        /// row by row, so box 1 pairs with 2 on the top row. The combo handler is attached after
        /// its Text is set to "English", so that assignment has no handler to run. Layout is
        /// suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            object[] objArray1;
    
            ComponentResourceManager manager = null;
            objArray1 = null;
            manager = new ComponentResourceManager(typeof(ChildCustomLabels));
            this.groupBox1 = new GroupBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.txtCustomDescription16 = new TextBox();
            this.label19 = new Label();
            this.txtCustomDescription15 = new TextBox();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            this.txtCustomDescription14 = new TextBox();
            this.label23 = new Label();
            this.txtCustomDescription13 = new TextBox();
            this.label24 = new Label();
            this.label25 = new Label();
            this.label26 = new Label();
            this.txtCustomDescription12 = new TextBox();
            this.label27 = new Label();
            this.txtCustomDescription11 = new TextBox();
            this.label28 = new Label();
            this.label29 = new Label();
            this.label30 = new Label();
            this.txtCustomDescription10 = new TextBox();
            this.label31 = new Label();
            this.txtCustomDescription9 = new TextBox();
            this.label32 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.txtCustomDescription8 = new TextBox();
            this.label11 = new Label();
            this.txtCustomDescription7 = new TextBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.txtCustomDescription6 = new TextBox();
            this.label15 = new Label();
            this.txtCustomDescription5 = new TextBox();
            this.label16 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtCustomDescription4 = new TextBox();
            this.label4 = new Label();
            this.txtCustomDescription3 = new TextBox();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.txtCustomDescription2 = new TextBox();
            this.label6 = new Label();
            this.bUpdate = new Button();
            this.txtCustomDescription1 = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.label33 = new Label();
            this.cbAgentInterfaceLanguage = new ComboBox();
            this.groupBox3 = new GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.txtCustomDescription16);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.txtCustomDescription15);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txtCustomDescription14);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtCustomDescription13);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtCustomDescription12);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.txtCustomDescription11);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.txtCustomDescription10);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.txtCustomDescription9);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtCustomDescription8);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtCustomDescription7);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtCustomDescription6);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtCustomDescription5);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtCustomDescription4);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtCustomDescription3);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtCustomDescription2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.bUpdate);
            this.groupBox1.Controls.Add(this.txtCustomDescription1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(9, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x3c4, 0x15c);
            this.groupBox1.TabIndex = 0x1d;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Agent Interface Custom Field Headings";
            this.label17.AutoSize = true;
            this.label17.Location = new Point(840, 0x112);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x66, 13);
            this.label17.TabIndex = 0x36;
            this.label17.Text = "(Max 40 Characters)";
            this.label18.AutoSize = true;
            this.label18.Location = new Point(0x170, 0x112);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x66, 13);
            this.label18.TabIndex = 0x35;
            this.label18.Text = "(Max 40 Characters)";
            this.txtCustomDescription16.BackColor = Color.Gainsboro;
            this.txtCustomDescription16.Location = new Point(0x260, 0x10f);
            this.txtCustomDescription16.MaxLength = 40;
            this.txtCustomDescription16.Name = "txtCustomDescription16";
            this.txtCustomDescription16.Size = new Size(0xe5, 20);
            this.txtCustomDescription16.TabIndex = 0x10;
            this.label19.AutoSize = true;
            this.label19.Location = new Point(490, 0x112);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x74, 13);
            this.label19.TabIndex = 0x34;
            this.label19.Text = "Custom Description 16:";
            this.txtCustomDescription15.BackColor = Color.Gainsboro;
            this.txtCustomDescription15.Location = new Point(0x88, 0x10f);
            this.txtCustomDescription15.MaxLength = 40;
            this.txtCustomDescription15.Name = "txtCustomDescription15";
            this.txtCustomDescription15.Size = new Size(0xe5, 20);
            this.txtCustomDescription15.TabIndex = 15;
            this.label20.AutoSize = true;
            this.label20.Location = new Point(0x11, 0x112);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x74, 13);
            this.label20.TabIndex = 0x33;
            this.label20.Text = "Custom Description 15:";
            this.label21.AutoSize = true;
            this.label21.Location = new Point(840, 0xef);
            this.label21.Name = "label21";
            this.label21.Size = new Size(0x66, 13);
            this.label21.TabIndex = 0x30;
            this.label21.Text = "(Max 40 Characters)";
            this.label22.AutoSize = true;
            this.label22.Location = new Point(0x170, 0xef);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x66, 13);
            this.label22.TabIndex = 0x2e;
            this.label22.Text = "(Max 40 Characters)";
            this.txtCustomDescription14.BackColor = Color.Gainsboro;
            this.txtCustomDescription14.Location = new Point(0x260, 0xec);
            this.txtCustomDescription14.MaxLength = 40;
            this.txtCustomDescription14.Name = "txtCustomDescription14";
            this.txtCustomDescription14.Size = new Size(0xe5, 20);
            this.txtCustomDescription14.TabIndex = 14;
            this.label23.AutoSize = true;
            this.label23.Location = new Point(490, 0xef);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0x74, 13);
            this.label23.TabIndex = 0x2c;
            this.label23.Text = "Custom Description 14:";
            this.txtCustomDescription13.BackColor = Color.Gainsboro;
            this.txtCustomDescription13.Location = new Point(0x88, 0xec);
            this.txtCustomDescription13.MaxLength = 40;
            this.txtCustomDescription13.Name = "txtCustomDescription13";
            this.txtCustomDescription13.Size = new Size(0xe5, 20);
            this.txtCustomDescription13.TabIndex = 13;
            this.label24.AutoSize = true;
            this.label24.Location = new Point(0x11, 0xef);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x74, 13);
            this.label24.TabIndex = 0x2b;
            this.label24.Text = "Custom Description 13:";
            this.label25.AutoSize = true;
            this.label25.Location = new Point(840, 0xcc);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x66, 13);
            this.label25.TabIndex = 0x2a;
            this.label25.Text = "(Max 40 Characters)";
            this.label26.AutoSize = true;
            this.label26.Location = new Point(0x170, 0xcc);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0x66, 13);
            this.label26.TabIndex = 0x29;
            this.label26.Text = "(Max 40 Characters)";
            this.txtCustomDescription12.BackColor = Color.Gainsboro;
            this.txtCustomDescription12.Location = new Point(0x260, 0xc9);
            this.txtCustomDescription12.MaxLength = 40;
            this.txtCustomDescription12.Name = "txtCustomDescription12";
            this.txtCustomDescription12.Size = new Size(0xe5, 20);
            this.txtCustomDescription12.TabIndex = 12;
            this.label27.AutoSize = true;
            this.label27.Location = new Point(490, 0xcc);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x74, 13);
            this.label27.TabIndex = 40;
            this.label27.Text = "Custom Description 12:";
            this.txtCustomDescription11.BackColor = Color.Gainsboro;
            this.txtCustomDescription11.Location = new Point(0x88, 0xc9);
            this.txtCustomDescription11.MaxLength = 40;
            this.txtCustomDescription11.Name = "txtCustomDescription11";
            this.txtCustomDescription11.Size = new Size(0xe5, 20);
            this.txtCustomDescription11.TabIndex = 11;
            this.label28.AutoSize = true;
            this.label28.Location = new Point(0x11, 0xcc);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x74, 13);
            this.label28.TabIndex = 0x27;
            this.label28.Text = "Custom Description 11:";
            this.label29.AutoSize = true;
            this.label29.Location = new Point(840, 0xa9);
            this.label29.Name = "label29";
            this.label29.Size = new Size(0x66, 13);
            this.label29.TabIndex = 0x25;
            this.label29.Text = "(Max 40 Characters)";
            this.label30.AutoSize = true;
            this.label30.Location = new Point(0x170, 0xa9);
            this.label30.Name = "label30";
            this.label30.Size = new Size(0x66, 13);
            this.label30.TabIndex = 0x22;
            this.label30.Text = "(Max 40 Characters)";
            this.txtCustomDescription10.BackColor = Color.Gainsboro;
            this.txtCustomDescription10.Location = new Point(0x260, 0xa6);
            this.txtCustomDescription10.MaxLength = 40;
            this.txtCustomDescription10.Name = "txtCustomDescription10";
            this.txtCustomDescription10.Size = new Size(0xe5, 20);
            this.txtCustomDescription10.TabIndex = 10;
            this.label31.AutoSize = true;
            this.label31.Location = new Point(490, 0xa9);
            this.label31.Name = "label31";
            this.label31.Size = new Size(0x74, 13);
            this.label31.TabIndex = 0x20;
            this.label31.Text = "Custom Description 10:";
            this.txtCustomDescription9.BackColor = Color.Gainsboro;
            this.txtCustomDescription9.Location = new Point(0x88, 0xa6);
            this.txtCustomDescription9.MaxLength = 40;
            this.txtCustomDescription9.Name = "txtCustomDescription9";
            this.txtCustomDescription9.Size = new Size(0xe5, 20);
            this.txtCustomDescription9.TabIndex = 9;
            this.label32.AutoSize = true;
            this.label32.Location = new Point(0x17, 0xa9);
            this.label32.Name = "label32";
            this.label32.Size = new Size(110, 13);
            this.label32.TabIndex = 0x1f;
            this.label32.Text = "Custom Description 9:";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(840, 0x85);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x66, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "(Max 40 Characters)";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x170, 0x85);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x66, 13);
            this.label10.TabIndex = 0x1d;
            this.label10.Text = "(Max 40 Characters)";
            this.txtCustomDescription8.BackColor = Color.Gainsboro;
            this.txtCustomDescription8.Location = new Point(0x260, 130);
            this.txtCustomDescription8.MaxLength = 40;
            this.txtCustomDescription8.Name = "txtCustomDescription8";
            this.txtCustomDescription8.Size = new Size(0xe5, 20);
            this.txtCustomDescription8.TabIndex = 8;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x1ef, 0x85);
            this.label11.Name = "label11";
            this.label11.Size = new Size(110, 13);
            this.label11.TabIndex = 0x1c;
            this.label11.Text = "Custom Description 8:";
            this.txtCustomDescription7.BackColor = Color.Gainsboro;
            this.txtCustomDescription7.Location = new Point(0x88, 130);
            this.txtCustomDescription7.MaxLength = 40;
            this.txtCustomDescription7.Name = "txtCustomDescription7";
            this.txtCustomDescription7.Size = new Size(0xe5, 20);
            this.txtCustomDescription7.TabIndex = 7;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(0x17, 0x85);
            this.label12.Name = "label12";
            this.label12.Size = new Size(110, 13);
            this.label12.TabIndex = 0x1b;
            this.label12.Text = "Custom Description 7:";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(840, 0x62);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x66, 13);
            this.label13.TabIndex = 0x18;
            this.label13.Text = "(Max 40 Characters)";
            this.label14.AutoSize = true;
            this.label14.Location = new Point(0x170, 0x62);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x66, 13);
            this.label14.TabIndex = 0x16;
            this.label14.Text = "(Max 40 Characters)";
            this.txtCustomDescription6.BackColor = Color.Gainsboro;
            this.txtCustomDescription6.Location = new Point(0x260, 0x5f);
            this.txtCustomDescription6.MaxLength = 40;
            this.txtCustomDescription6.Name = "txtCustomDescription6";
            this.txtCustomDescription6.Size = new Size(0xe5, 20);
            this.txtCustomDescription6.TabIndex = 6;
            this.label15.AutoSize = true;
            this.label15.Location = new Point(0x1ef, 0x62);
            this.label15.Name = "label15";
            this.label15.Size = new Size(110, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "Custom Description 6:";
            this.txtCustomDescription5.BackColor = Color.Gainsboro;
            this.txtCustomDescription5.Location = new Point(0x88, 0x5f);
            this.txtCustomDescription5.MaxLength = 40;
            this.txtCustomDescription5.Name = "txtCustomDescription5";
            this.txtCustomDescription5.Size = new Size(0xe5, 20);
            this.txtCustomDescription5.TabIndex = 5;
            this.label16.AutoSize = true;
            this.label16.Location = new Point(0x17, 0x62);
            this.label16.Name = "label16";
            this.label16.Size = new Size(110, 13);
            this.label16.TabIndex = 0x13;
            this.label16.Text = "Custom Description 5:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(840, 0x3f);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x66, 13);
            this.label2.TabIndex = 0x12;
            this.label2.Text = "(Max 40 Characters)";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x170, 0x3f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x66, 13);
            this.label3.TabIndex = 0x11;
            this.label3.Text = "(Max 40 Characters)";
            this.txtCustomDescription4.BackColor = Color.Gainsboro;
            this.txtCustomDescription4.Location = new Point(0x260, 60);
            this.txtCustomDescription4.MaxLength = 40;
            this.txtCustomDescription4.Name = "txtCustomDescription4";
            this.txtCustomDescription4.Size = new Size(0xe5, 20);
            this.txtCustomDescription4.TabIndex = 4;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x1ef, 0x3f);
            this.label4.Name = "label4";
            this.label4.Size = new Size(110, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Custom Description 4:";
            this.txtCustomDescription3.BackColor = Color.Gainsboro;
            this.txtCustomDescription3.Location = new Point(0x88, 60);
            this.txtCustomDescription3.MaxLength = 40;
            this.txtCustomDescription3.Name = "txtCustomDescription3";
            this.txtCustomDescription3.Size = new Size(0xe5, 20);
            this.txtCustomDescription3.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x17, 0x3f);
            this.label5.Name = "label5";
            this.label5.Size = new Size(110, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Custom Description 3:";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(840, 0x1c);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x66, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "(Max 40 Characters)";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x170, 0x1c);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x66, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "(Max 40 Characters)";
            this.txtCustomDescription2.BackColor = Color.Gainsboro;
            this.txtCustomDescription2.Location = new Point(0x260, 0x19);
            this.txtCustomDescription2.MaxLength = 40;
            this.txtCustomDescription2.Name = "txtCustomDescription2";
            this.txtCustomDescription2.Size = new Size(0xe5, 20);
            this.txtCustomDescription2.TabIndex = 2;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x1ef, 0x1c);
            this.label6.Name = "label6";
            this.label6.Size = new Size(110, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Custom Description 2:";
            this.bUpdate.BackgroundImage = (Image) manager.GetObject("bUpdate.BackgroundImage");
            this.bUpdate.ForeColor = Color.White;
            this.bUpdate.Location = new Point(0x1be, 0x133);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new Size(0x4b, 0x17);
            this.bUpdate.TabIndex = 0x11;
            this.bUpdate.Text = "&Update";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new EventHandler(this.bUpdate_Click);
            this.txtCustomDescription1.BackColor = Color.Gainsboro;
            this.txtCustomDescription1.Location = new Point(0x88, 0x19);
            this.txtCustomDescription1.MaxLength = 40;
            this.txtCustomDescription1.Name = "txtCustomDescription1";
            this.txtCustomDescription1.Size = new Size(0xe5, 20);
            this.txtCustomDescription1.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x17, 0x1c);
            this.label1.Name = "label1";
            this.label1.Size = new Size(110, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Custom Description 1:";
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.cbAgentInterfaceLanguage);
            this.groupBox2.Location = new Point(9, 0x16d);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x3c4, 0x4d);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Agent Interface Language Template";
            this.label33.AutoSize = true;
            this.label33.Location = new Point(40, 0x25);
            this.label33.Name = "label33";
            this.label33.Size = new Size(0x5b, 13);
            this.label33.TabIndex = 0x34;
            this.label33.Text = "Select Language:";
            this.cbAgentInterfaceLanguage.FormattingEnabled = true;
            objArray1 = new object[] { "English", "Spanish" };
            this.cbAgentInterfaceLanguage.Items.AddRange(objArray1);
            this.cbAgentInterfaceLanguage.Location = new Point(0x88, 0x21);
            this.cbAgentInterfaceLanguage.Name = "cbAgentInterfaceLanguage";
            this.cbAgentInterfaceLanguage.Size = new Size(0xe4, 0x15);
            this.cbAgentInterfaceLanguage.TabIndex = 0;
            this.cbAgentInterfaceLanguage.Text = "English";
            this.cbAgentInterfaceLanguage.SelectedIndexChanged += new EventHandler(this.cbAgentInterfaceLanguage_SelectedIndexChanged);
            this.groupBox3.Location = new Point(10, 0x1c1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x3c4, 0x90);
            this.groupBox3.TabIndex = 0x1f;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Reserved";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x3d6, 0x25d);
            base.ControlBox = false;
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Name = "ChildCustomLabels";
            base.StartPosition = FormStartPosition.Manual;
            base.Shown += new EventHandler(this.ChildCustomLabels_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Builds the INSERT by string concatenation. Extension and record id are placed unquoted
        /// as numbers; the timestamp and activity are quoted. Any exception is caught and
        /// discarded, so a failed log write never reaches the user.
        /// </summary>
        private void InsertIntoActivityLog(string sExtension, string sActivityDateTime, string sActivity, string sRecordID)
        {
            CDataAccessLayer objDataAccessLayer = null;
            try
            {
                // string.Compare returns 0 only for equal strings, so only an extension exactly
                // equal to "" skips the insert.
                if (string.Compare(this.sCCMAgentExtension, "") != 0)
                {
                    objDataAccessLayer = new CDataAccessLayer();
                    // Example: extension "205" and record "0" give VALUES (205,'<time>','Updated
                    // custom labels',0).
                    objDataAccessLayer.DataAccess("INSERT INTO AgentsActivityLog (Extension, ActivityDateTime, Activity, RecordID) VALUES (" + sExtension + ",'" + sActivityDateTime + "','" + sActivity + "'," + sRecordID + ")", 0x2bd, 0x2c0);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the sixteen headings only when CustomFields already holds a row; this handler
        /// never inserts one. The log entry and the "Updated" message still follow when the table
        /// is empty.
        /// </summary>
        private void bUpdate_Click(object sender, EventArgs e)
        {
            CDataAccessLayer objCDataAccessLayer;
            DataSet dtsCustomFields = null;
            objCDataAccessLayer = null;

            try
            {
                dtsCustomFields = new DataSet();
                objCDataAccessLayer = new CDataAccessLayer();

                dtsCustomFields = objCDataAccessLayer.DataAccess("SELECT * FROM CustomFields", 0x2bd, 0x2c0);
                if (dtsCustomFields.Tables["dsRecords"].Rows.Count >= 1)
                {
                    // No WHERE clause, so every row of CustomFields gets these values. Boxes 1 to
                    // 4 map to CustomFieldName1 to 4, and boxes 5 to 16 map to
                    // CustomFieldNameAdditional1 to 12.
                    objCDataAccessLayer.DataAccess("UPDATE CustomFields SET CustomFieldName1='" + FieldText(this.txtCustomDescription1) + "', CustomFieldName2='" + FieldText(this.txtCustomDescription2) + "', CustomFieldName3='" + FieldText(this.txtCustomDescription3) + "', CustomFieldName4='" + FieldText(this.txtCustomDescription4) + "', CustomFieldNameAdditional1='" + FieldText(this.txtCustomDescription5) + "', CustomFieldNameAdditional2='" + FieldText(this.txtCustomDescription6) + "', CustomFieldNameAdditional3='" + FieldText(this.txtCustomDescription7) + "', CustomFieldNameAdditional4='" + FieldText(this.txtCustomDescription8) + "', CustomFieldNameAdditional5='" + FieldText(this.txtCustomDescription9) + "', CustomFieldNameAdditional6='" + FieldText(this.txtCustomDescription10) + "', CustomFieldNameAdditional7='" + FieldText(this.txtCustomDescription11) + "', CustomFieldNameAdditional8='" + FieldText(this.txtCustomDescription12) + "', CustomFieldNameAdditional9='" + FieldText(this.txtCustomDescription13) + "', CustomFieldNameAdditional10='" + FieldText(this.txtCustomDescription14) + "', CustomFieldNameAdditional11='" + FieldText(this.txtCustomDescription15) + "', CustomFieldNameAdditional12='" + FieldText(this.txtCustomDescription16) + "'", 0x2bd, 0x2c0);
                }
                DateTime dtmNow = DateTime.Now;
                // DateTime.ToString() uses the current culture's format, so the text sent to
                // ActivityDateTime depends on regional settings.
                this.InsertIntoActivityLog(this.sCCMAgentExtension, dtmNow.ToString(), "Updated custom labels", "0");
                MessageBox.Show(this, "Updated", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (Exception er1)
            {
                // Any exception from the read, the update or the log call lands here and shows its
                // full text.
                MessageBox.Show(this, "Error updating custom fields:[" + er1.ToString() + "]", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
    
        /// <summary>
        /// Reads only row 0 of the "dsRecords" table, so extra rows are ignored. With no rows, the
        /// boxes keep whatever text they already had.
        /// </summary>
        private void LoadCustomFields()
        {
            DataSet dtsCustomFields1;
            DataSet dtsCustomFields2 = null;
            dtsCustomFields1 = null;
            CDataAccessLayer objCDataAccessLayer = null;

            try
            {
                dtsCustomFields2 = new DataSet();
                dtsCustomFields1 = new DataSet();
                objCDataAccessLayer = new CDataAccessLayer();
                dtsCustomFields2 = objCDataAccessLayer.DataAccess("SELECT * FROM CustomFields", 0x2bd, 0x2c0);
                if (dtsCustomFields2.Tables["dsRecords"].Rows.Count >= 1)
                {
                    this.txtCustomDescription1.Text = dtsCustomFields2.Tables["dsRecords"].Rows[0]["CustomFieldName1"].ToString();
                    this.txtCustomDescription2.Text = dtsCustomFields2.Tables["dsRecords"].Rows[0]["CustomFieldName2"].ToString();
                    this.txtCustomDescription3.Text = dtsCustomFields2.Tables["dsRecords"].Rows[0]["CustomFieldName3"].ToString();
                    this.txtCustomDescription4.Text = dtsCustomFields2.Tables["dsRecords"].Rows[0]["CustomFieldName4"].ToString();
                }
                // The additional headings come from a second query of the same table.
                dtsCustomFields1 = objCDataAccessLayer.DataAccess("SELECT * FROM CustomFields", 0x2bd, 0x2c0);
                if (dtsCustomFields2.Tables["dsRecords"].Rows.Count >= 1)
                {
                    // The box number runs four ahead of the column suffix: txtCustomDescription5
                    // holds CustomFieldNameAdditional1, and txtCustomDescription16 holds
                    // Additional12.
                    this.txtCustomDescription5.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional1"].ToString();
                    this.txtCustomDescription6.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional2"].ToString();
                    this.txtCustomDescription7.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional3"].ToString();
                    this.txtCustomDescription8.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional4"].ToString();
                    this.txtCustomDescription9.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional5"].ToString();
                    this.txtCustomDescription10.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional6"].ToString();
                    this.txtCustomDescription11.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional7"].ToString();
                    this.txtCustomDescription12.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional8"].ToString();
                    this.txtCustomDescription13.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional9"].ToString();
                    this.txtCustomDescription14.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional10"].ToString();
                    this.txtCustomDescription15.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional11"].ToString();
                    this.txtCustomDescription16.Text = dtsCustomFields1.Tables["dsRecords"].Rows[0]["CustomFieldNameAdditional12"].ToString();
                }
            }
            catch (Exception er1)
            {          
                MessageBox.Show(this, "Error loading custom fields:[" + er1.ToString() + "]", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
        }
    
        /// <summary>
        /// Shown is raised the first time the form is displayed, so loading happens after all
        /// controls exist and the error box has a visible owner.
        /// </summary>
        private void ChildCustomLabels_Shown(object sender, EventArgs e)
        {
            this.LoadCustomFields();
        }

        /// <summary>
        /// Deletes rather than escapes single quotes and backslashes before the text goes into SQL.
        /// Example: "Agent's \ Note" becomes "Agents  Note".
        /// </summary>
        private static string FieldText(TextBox box)
        {
            return box.Text.Replace("'", "").Replace("\\", "");
        }
    
        /// <summary>
        /// Runs on every change of the selected item and updates every row of
        /// AgentInterfaceLanguage at once, with no confirmation. It applies the same quote and
        /// backslash stripping as FieldText, written inline.
        /// </summary>
        private void cbAgentInterfaceLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strSQL = null;
            CDataAccessLayer objCDataAccessLayer;
            DataSet dtsRecords = null;
            objCDataAccessLayer = null;
            strSQL = "";
            dtsRecords = new DataSet();
            objCDataAccessLayer = new CDataAccessLayer();
            strSQL = "UPDATE AgentInterfaceLanguage SET Language='" + this.cbAgentInterfaceLanguage.Text.Replace("'", "").Replace("\\", "") + "'";
            objCDataAccessLayer.DataAccess(strSQL, 0x2be, 0x2c0);
            // The message shows the unstripped Text, so a quote the user typed appears here but
            // was not stored.
            MessageBox.Show(this, "Agent Interface Template Language has been set to '" + this.cbAgentInterfaceLanguage.Text + "', please reboot all Agent Interfaces in order for this change to take effect.", "MDLsolutions - Call Center Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}

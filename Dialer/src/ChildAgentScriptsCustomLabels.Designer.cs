using System;
using System.Drawing;
using System.Windows.Forms;
namespace Dialer
{
	public partial class ChildAgentScriptsCustomLabels : Form
	{
		public string sCCMAgentExtension;

		public ChildAgentScriptsCustomLabels()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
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

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private TextBox txtHelp;
		private Label label9;

		private Button bEmailDelete;
		private Button bEmailUpdate;
		private Button bEmailAdd;
		private Label label10;
		private Label label11;
		private TextBox txtEmailMessage;
		private ComboBox cbEmailName;
		private GroupBox groupBox2;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildAgentScriptsCustomLabels));
			txtHelp = new TextBox();
			label9 = new Label();
			bEmailDelete = new Button();
			bEmailUpdate = new Button();
			bEmailAdd = new Button();
			label10 = new Label();
			label11 = new Label();
			txtEmailMessage = new TextBox();
			cbEmailName = new ComboBox();
			groupBox2 = new GroupBox();
			SuspendLayout();
			//
			//txtHelp
			//
			this.txtHelp.BackColor = System.Drawing.Color.White;
			this.txtHelp.BorderStyle = BorderStyle.None;
			this.txtHelp.ForeColor = System.Drawing.Color.Blue;
			this.txtHelp.Location = new System.Drawing.Point(29, 537);
			this.txtHelp.Multiline = true;
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.Size = new System.Drawing.Size(911, 18);
			this.txtHelp.TabIndex = 37;
			this.txtHelp.Text = "Help: Please add or update your agent interface scripts here.";
			//
			//label9
			//
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(242, 60);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(547, 13);
			this.label9.TabIndex = 36;
			this.label9.Text = "Create a new script by typing in a unique name (50 characters max), or select fr" + "om the drop down of current scripts.";
			//
			//bEmailDelete
			//
			this.bEmailDelete.BackgroundImage = (System.Drawing.Image)resources.GetObject("bEmailDelete.BackgroundImage");
			this.bEmailDelete.ForeColor = System.Drawing.Color.White;
			this.bEmailDelete.Location = new System.Drawing.Point(546, 561);
			this.bEmailDelete.Name = "bEmailDelete";
			this.bEmailDelete.Size = new System.Drawing.Size(75, 23);
			this.bEmailDelete.TabIndex = 35;
			this.bEmailDelete.Text = "&Delete";
			this.bEmailDelete.UseVisualStyleBackColor = true;
			this.bEmailDelete.Click += new System.EventHandler(this.bEmailDelete_Click);
			//
			//bEmailUpdate
			//
			this.bEmailUpdate.BackgroundImage = (System.Drawing.Image)resources.GetObject("bEmailUpdate.BackgroundImage");
			this.bEmailUpdate.ForeColor = System.Drawing.Color.White;
			this.bEmailUpdate.Location = new System.Drawing.Point(456, 561);
			this.bEmailUpdate.Name = "bEmailUpdate";
			this.bEmailUpdate.Size = new System.Drawing.Size(75, 23);
			this.bEmailUpdate.TabIndex = 34;
			this.bEmailUpdate.Text = "&Update";
			this.bEmailUpdate.UseVisualStyleBackColor = true;
			this.bEmailUpdate.Click += new System.EventHandler(this.bEmailUpdate_Click);
			//
			//bEmailAdd
			//
			this.bEmailAdd.BackgroundImage = (System.Drawing.Image)resources.GetObject("bEmailAdd.BackgroundImage");
			this.bEmailAdd.ForeColor = System.Drawing.Color.White;
			this.bEmailAdd.Location = new System.Drawing.Point(366, 561);
			this.bEmailAdd.Name = "bEmailAdd";
			this.bEmailAdd.Size = new System.Drawing.Size(75, 23);
			this.bEmailAdd.TabIndex = 31;
			this.bEmailAdd.Text = "&Add";
			this.bEmailAdd.UseVisualStyleBackColor = true;
			this.bEmailAdd.Click += new System.EventHandler(this.bEmailAdd_Click);
			//
			//label10
			//
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(28, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(61, 13);
			this.label10.TabIndex = 33;
			this.label10.Text = "Script Text:";
			//
			//label11
			//
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(28, 39);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 13);
			this.label11.TabIndex = 32;
			this.label11.Text = "Script Name:";
			//
			//txtEmailMessage
			//
			this.txtEmailMessage.BackColor = System.Drawing.Color.Gainsboro;
			this.txtEmailMessage.Location = new System.Drawing.Point(28, 104);
			this.txtEmailMessage.Multiline = true;
			this.txtEmailMessage.Name = "txtEmailMessage";
			this.txtEmailMessage.Size = new System.Drawing.Size(923, 427);
			this.txtEmailMessage.TabIndex = 30;
			//
			//cbEmailName
			//
			this.cbEmailName.BackColor = System.Drawing.Color.Gainsboro;
			this.cbEmailName.FormattingEnabled = true;
			this.cbEmailName.Location = new System.Drawing.Point(28, 56);
			this.cbEmailName.MaxLength = 50;
			this.cbEmailName.Name = "cbEmailName";
			this.cbEmailName.Size = new System.Drawing.Size(211, 21);
			this.cbEmailName.TabIndex = 29;
			this.cbEmailName.SelectedIndexChanged += new System.EventHandler(this.cbEmailName_SelectedIndexChanged);
			//
			//groupBox2
			//
			this.groupBox2.Location = new System.Drawing.Point(10, 10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(964, 587);
			this.groupBox2.TabIndex = 38;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Agent Interface Scripts";
			//
			//ChildAgentScriptsCustomLabels
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(984, 607);
			this.ControlBox = false;
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.bEmailDelete);
			this.Controls.Add(this.bEmailUpdate);
			this.Controls.Add(this.bEmailAdd);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtEmailMessage);
			this.Controls.Add(this.cbEmailName);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ChildAgentScriptsCustomLabels";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Shown += new System.EventHandler(this.ChildAgentScriptsCustomLabels_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}

/*
 * A fixed dialog that holds one TableEditor over the SurveyQuestions table, keyed by Id, with a
 * single Question field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Configure Survey Questions: the questions the agent interface asks; the answers land in
    /// AISRecords.SurveyOption.
    /// </summary>
    public class ConfigureSurvey : Form
    {
        public TableEditor teQuestions;

        public ConfigureSurvey()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.teQuestions = new TableEditor("SurveyQuestions", "Id", "survey question", "Question", false)
                .AddField("Question", "Question", TableEditor.FieldKind.Text);
            this.teQuestions.Fields[0].pControl.Width = 400;
            this.teQuestions.Dock = DockStyle.Fill;
            this.ClientSize = new Size(700, 400);
            this.Controls.Add(this.teQuestions);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ConfigureSurvey";
            this.Text = "Configure Survey Questions";
        }
    }
}

/*
 * A borderless, always-on-top notice with a single centered label; nothing is loaded in it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialer
{
    /// <summary>
    /// Shown while the main window loads.
    /// </summary>
    public class LoadingPleaseWait : Form
    {
        public LoadingPleaseWait()
        {
            this.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Loading, please wait..." });
            this.ClientSize = new Size(260, 70);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // TopMost together with the missing control box keeps the notice in front, and the
            // user cannot close it.
            this.TopMost = true;
            this.Name = "LoadingPleaseWait";
            this.Text = "Call Center Manager";
        }
    }
}

/*
 * A fixed-size, non-resizable dialog that lays out a one-line message over a progress bar in code;
 * callers can only write to it, through the Message and Progress setters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// A small window with a message and a progress bar, shown through Program.ShowProgress. It is
    /// shared, so closing it only hides it.
    /// </summary>
    public class ProgressForm : Form
    {
        Label fMessageLabel;
        ProgressBar fProgressBar;

        public ProgressForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 70);

            this.fMessageLabel = new Label();
            this.fMessageLabel.AutoSize = false;
            // With AutoSize off, a long message is cut with an ellipsis inside the 296-pixel width
            // rather than wrapping or widening the label.
            this.fMessageLabel.AutoEllipsis = true;
            this.fMessageLabel.Location = new Point(12, 10);
            this.fMessageLabel.Size = new Size(296, 18);

            this.fProgressBar = new ProgressBar();
            this.fProgressBar.Minimum = 0;
            this.fProgressBar.Maximum = 100;
            this.fProgressBar.Location = new Point(12, 36);
            this.fProgressBar.Size = new Size(296, 20);

            this.Controls.Add(this.fMessageLabel);
            this.Controls.Add(this.fProgressBar);
        }

        public string Message
        {
            set { this.fMessageLabel.Text = value; }
        }

        /// <summary>
        /// The percentage done, from 0 to 100.
        /// </summary>
        public int Progress
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum, so
            // 101 or -1 throws here.
            set { this.fProgressBar.Value = value; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Only a close by the user is turned into a hide; closes for other reasons, such as
            // application exit, still go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}

/*
 * Builds a fixed-size dialog in code: a bold name label, a version label, a maker label and an OK
 * button. The form has no minimize or maximize box and does not appear in the taskbar. Both OK and
 * a user close call Hide instead of closing, so the instance outlives each showing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The program's name, its version as read from the assembly, and its maker. It is shared and
    /// shown modelessly, so OK and the close box only hide it.
    /// </summary>
    public class AboutBox : Form
    {
        Label fNameLabel;
        Label fVersionLabel;
        Label fCompanyLabel;
        Button fOkButton;

        public AboutBox()
        {
            this.Text = "About DORVINIX";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(280, 130);

            this.fNameLabel = new Label();
            this.fNameLabel.Name = "fNameLabel";
            this.fNameLabel.Text = "DORVINIX";
            this.fNameLabel.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.fNameLabel.AutoSize = true;
            this.fNameLabel.Location = new Point(12, 12);

            this.fVersionLabel = new Label();
            this.fVersionLabel.Name = "fVersionLabel";
            // GetExecutingAssembly is the assembly that holds this class, so the number shown is
            // that assembly's version as Version.ToString formats it.
            this.fVersionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.fVersionLabel.AutoSize = true;
            this.fVersionLabel.Location = new Point(14, 46);

            this.fCompanyLabel = new Label();
            this.fCompanyLabel.Name = "fCompanyLabel";
            this.fCompanyLabel.Text = "Bluepeak Software";
            this.fCompanyLabel.AutoSize = true;
            this.fCompanyLabel.Location = new Point(14, 68);

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.Location = new Point(193, 96);
            this.fOkButton.Click += delegate(object sender, EventArgs e)
            {
                this.Hide();
            };

            this.Controls.Add(this.fNameLabel);
            this.Controls.Add(this.fVersionLabel);
            this.Controls.Add(this.fCompanyLabel);
            this.Controls.Add(this.fOkButton);

            this.AcceptButton = this.fOkButton;
            // OK is both the accept and the cancel button, so Enter and Escape also click it and
            // hide the form.
            this.CancelButton = this.fOkButton;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first, but for a user close Cancel is then forced
            // to true whatever the handlers set.
            base.OnFormClosing(e);

            // Closes for other reasons, such as shutdown or the application exiting, are not
            // cancelled, so the form can still go away with the program.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}

/*
 * Adds a "Send Document..." button to the contact information tool strip that mails the profile's
 * documents to the contact shown. The click runs a chain of guards in turn: the contact needs an
 * email address, the profile needs documents, the selection dialog must end with OK, and at least
 * one document must be checked. Initialize and Cleanup add and remove the same item instances on
 * the tool strip the base manager holds.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows.Forms;

using DORVINIX.Documents;
using DORVINIX.People;

namespace DORVINIX.Controls.Navigation
{
    public class ContactInformationToolStripManager : InformationToolStripManager
    {
        ToolStripButton fSendDocumentButton;
        ToolStripSeparator fSeparator;

        /// <summary>
        /// The items are built once here, so the click handler is attached only once however many
        /// times Initialize and Cleanup run.
        /// </summary>
        public ContactInformationToolStripManager()
        {
            this.fSendDocumentButton = new System.Windows.Forms.ToolStripButton("Send Document...", 
                DORVINIX.Properties.Resources.Mail16Transparent);
            this.fSendDocumentButton.ImageTransparentColor = System.Drawing.Color.Lime;
            // The information object is read and cast to Contact when the button is clicked, not
            // when the manager is built, so the click always acts on the contact shown at that
            // moment.
            this.fSendDocumentButton.Click += delegate(object sender, EventArgs e)
            {
                SendDocuments((Contact)this.fInformationObject);
            };
            this.fSeparator = new System.Windows.Forms.ToolStripSeparator();
        }

        /// <summary>
        /// Mails the profile's documents that the user checks to the contact, in one message with
        /// their files attached, through the mail server named in the program's settings file.
        /// </summary>
        private void SendDocuments(Contact contact)
        {
            if (contact.EmailAddress.Length == 0)
            {
                MessageBox.Show("'" + contact.Name + "' has no email address.", "Send Document",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The documents are copied into an object list so the shared selection dialog can list
            // them.
            List<object> documents = new List<object>();
            foreach (Document d in Program.ActiveUserProfile.DocumentList.Items)
                documents.Add(d);
            // Checked before the dialog opens, so the user is never asked to choose from an empty
            // list.
            if (documents.Count == 0)
            {
                MessageBox.Show("The profile has no documents to send.", "Send Document",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Cancel or any result other than OK ends the send without a message.
            if (Program.ControlManager.ObjectSelectionForm.ShowDialog("Send Document", documents) != DialogResult.OK)
                return;

            List<string> names = new List<string>();
            // Disposing the message also disposes its attachments, which releases the attached
            // files on every path out of this block.
            using (MailMessage message = new MailMessage())
            {
                // The checked documents are read from the dialog after it closes, and each one
                // adds its name to the subject and its file as an attachment.
                foreach (Document d in Program.ControlManager.ObjectSelectionForm.SelectedObjects)
                {
                    names.Add(d.Name);
                    message.Attachments.Add(new Attachment(d.File));
                }
                if (names.Count == 0)
                {
                    MessageBox.Show("No document was checked.", "Send Document",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // For example, checked documents named "Lease" and "Deed" give the subject "Lease,
                // Deed".
                message.Subject = string.Join(", ", names.ToArray());
                // Mono's mail client fails on a message that has attachments and no body.
                message.Body = "Please find the attached documents.";
                // A malformed address fails in To.Add with a FormatException, and a failed
                // delivery fails with an SmtpException. Both cases report the innermost cause and
                // leave the user where they were.
                try
                {
                    message.To.Add(contact.EmailAddress);
                    new SmtpClient().Send(message);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show("The documents were not sent: " + ex.GetBaseException().Message, "Send Document",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (SmtpException ex)
                {
                    MessageBox.Show("The documents were not sent: " + ex.GetBaseException().Message, "Send Document",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public override void Initialize()
        {
            // The base manager's new-group button comes first, then the separator, then the send
            // button.
            this.fToolStrip.Items.Add(this.fNewGroupButton);
            this.fToolStrip.Items.Add(this.fSeparator);
            this.fToolStrip.Items.Add(this.fSendDocumentButton);
        }

        public override void Cleanup()
        {
            this.fToolStrip.Items.Remove(this.fNewGroupButton);
            this.fToolStrip.Items.Remove(this.fSeparator);
            this.fToolStrip.Items.Remove(this.fSendDocumentButton);
        }
    }
}

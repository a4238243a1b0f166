using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVINIX.Controls.Navigation
{
    public class ContactInformationToolStripManager : InformationToolStripManager
    {
        ToolStripButton fSendDocumentButton;
        ToolStripSeparator fSeparator;

        public ContactInformationToolStripManager()
        {
            this.fSendDocumentButton = new System.Windows.Forms.ToolStripButton("Send Document...", 
                DORVINIX.Properties.Resources.Mail16Transparent);
            this.fSendDocumentButton.ImageTransparentColor = System.Drawing.Color.Lime;
            this.fSendDocumentButton.Click += delegate(object sender, EventArgs e)
            {

            };
            this.fSeparator = new System.Windows.Forms.ToolStripSeparator();
        }

        /// <summary>
        /// Adds new-group, separator and send, in that order; fNewGroupButton and fToolStrip come
        /// from the base manager.
        /// </summary>
        public override void Initialize()
        {
            this.fToolStrip.Items.Add(this.fNewGroupButton);
            this.fToolStrip.Items.Add(this.fSeparator);
            this.fToolStrip.Items.Add(this.fSendDocumentButton);
        }

        /// <summary>
        /// Removes exactly the items Initialize added, so another manager can take over an
        /// unchanged strip.
        /// </summary>
        public override void Cleanup()
        {
            this.fToolStrip.Items.Remove(this.fNewGroupButton);
            this.fToolStrip.Items.Remove(this.fSeparator);
            this.fToolStrip.Items.Remove(this.fSendDocumentButton);
        }
    }
}

/*
 * Supplies a Save and a Cancel button and relays their clicks through two public events.
 * Initialize puts both buttons on the inherited tool strip and Cleanup takes them off again, so
 * one instance can be attached and detached more than once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;

namespace DORVINIX.Controls
{
    public class DocumentTitleBarManager : ToolStripManager
    {
        public event EventHandler SaveClicked;
        public event EventHandler CancelClicked;

        public DocumentTitleBarManager()
        {
            // The buttons are made once here, so repeated Initialize calls add the same instances
            // again.
            fSaveButton = new ToolStripButton();
            fSaveButton.Text = " Save ";
            fSaveButton.Click += new EventHandler((sender, e) =>
            {
                // Handlers get the clicked button as sender, not this manager.
                if(this.SaveClicked != null) this.SaveClicked(sender, e);
            });

            fCancelButton = new ToolStripButton();
            fCancelButton.Text = "Cancel";
            fCancelButton.Click += new EventHandler((sender, e) =>
                {
                    if (CancelClicked != null) CancelClicked(sender, e);
                });
        }

        #region ToolStripManager Members

        public override void Initialize()
        {
            fToolStrip.Items.Add(fSaveButton);
            fToolStrip.Items.Add(fCancelButton);
        }

        public override void Cleanup()
        {
            fToolStrip.Items.Remove(fSaveButton);
            fToolStrip.Items.Remove(fCancelButton);
        }

        #endregion

        ToolStripButton fSaveButton;
        ToolStripButton fCancelButton;
    }
}

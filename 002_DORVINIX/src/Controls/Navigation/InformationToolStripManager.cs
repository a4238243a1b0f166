using System;
using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// Tool strip of an item shown in the information panel: a "New Group" button that adds an
    /// information group to the item. The panel listens to the item's manager and adds the tab.
    /// </summary>
    public class InformationToolStripManager : ToolStripManager
    {
        protected ToolStripButton fNewGroupButton;
        protected IInformationObject fInformationObject;

        public InformationToolStripManager()
        {
            fNewGroupButton = new ToolStripButton("New Group", DORVINIX.Properties.Resources.NewFolder16Transparent);
            fNewGroupButton.ImageTransparentColor = System.Drawing.Color.Lime;
            fNewGroupButton.Click += delegate(object sender, EventArgs e)
            {
                NewStringForm form = Program.ControlManager.NewStringForm;
                if (form.ShowDialog("New Group", "Group Name:") != DialogResult.OK)
                    return;

                string name = form.String;
                // The manager keys its groups by name, and the panel its tabs.
                if (fInformationObject.InformationManager.Groups.ContainsKey(name))
                {
                    MessageBox.Show("A group named '" + name + "' already exists.", "New Group",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                fInformationObject.InformationManager.Add(new InformationGroup(name));
            };
        }

        /// <summary>
        /// Sets the item that new groups are added to.
        /// </summary>
        public IInformationObject InformationObject
        {
            set { fInformationObject = value; }
        }

        public override void Initialize()
        {
            fToolStrip.Items.Add(fNewGroupButton);
        }

        public override void Cleanup()
        {
            fToolStrip.Items.Remove(fNewGroupButton);
        }
    }
}

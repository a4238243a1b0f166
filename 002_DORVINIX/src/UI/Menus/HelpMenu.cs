/*
 * Builds a top-level Help menu with two entries separated by a divider. One shows the help index
 * form and the other shows the about box, and both forms are held by Program.ControlManager.
 */
using System;
using System.Collections
.Generic;

using System.Windows.Forms;

namespace DORVINIX.UI.Menus
{
    public class HelpMenu : ToolStripMenuItem
    {
        private ToolStripMenuItem fHelpIndexItem;
        private ToolStripMenuItem fAboutItem;
        public HelpMenu()
            : base("Help")
        {
            fHelpIndexItem = new ToolStripMenuItem("Help Index", Properties.Resources.Help16Transparent);
            // Lime pixels in the icon are drawn as transparent.
            fHelpIndexItem.ImageTransparentColor = System.Drawing.Color.Lime;
            fHelpIndexItem.Click += new EventHandler( (b, c) => Program.ControlManager.HelpIndexForm.Show());

            fAboutItem = new ToolStripMenuItem("About DORVINIX");
            fAboutItem.Click += new EventHandler((b, c) => Program.ControlManager.AboutBox.Show());
            

            DropDownItems.Add(fHelpIndexItem);
            // Adding the text "-" makes the drop-down create a separator, not a clickable item.
            DropDownItems.Add("-");
            DropDownItems.Add(fAboutItem);
        }
    }
}

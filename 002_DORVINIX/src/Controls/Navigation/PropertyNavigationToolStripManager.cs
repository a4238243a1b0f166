/*
 * Provides a drop-down button whose three menu items create a comp, a contact or a task by calling
 * the matching method on Program.UIManager. Everything is built and wired once in the constructor.
 * Initialize adds only the drop-down button to the inherited tool strip and Cleanup removes it;
 * the menu items go with it because they belong to its DropDownItems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.Tasks;

namespace DORVINIX.Controls.Navigation
{
    public class PropertyNavigationToolStripManager : ToolStripManager
    {
        public PropertyNavigationToolStripManager()
            : base()
        {
            this.fNewItemButton = new ToolStripDropDownButton(Properties.Resources.NewData16Transparent);
            // Lime pixels in the image are drawn transparent, and each menu item below repeats
            // this for its own image.
            this.fNewItemButton.ImageTransparentColor = System.Drawing.Color.Lime;

            this.fNewCompItem = new ToolStripMenuItem("New Comp", Properties.Resources.HouseImageTransparent);
            this.fNewCompItem.ImageTransparentColor = Color.Lime;
            // The handler ignores its sender and arguments, so what gets created is decided
            // entirely by Program.UIManager.
            this.fNewCompItem.Click += new EventHandler( 
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.NewComp();
                }
            );

            this.fNewContactItem = new ToolStripMenuItem("New Contact", Properties.Resources.ContactImageTransparent);
            this.fNewContactItem.ImageTransparentColor = Color.Lime;
            this.fNewContactItem.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.NewContact();
                }
            );

            this.fNewTaskItem = new ToolStripMenuItem("New Task", Properties.Resources.Task16x16_Transparent);
            this.fNewTaskItem.ImageTransparentColor = Color.Lime;
            this.fNewTaskItem.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.NewTask();
                }
            );

            // The order added here, comp, contact, task, is the order shown in the drop-down.
            this.fNewItemButton.DropDownItems.Add(this.fNewCompItem);
            this.fNewItemButton.DropDownItems.Add(this.fNewContactItem);
            this.fNewItemButton.DropDownItems.Add(this.fNewTaskItem);
        }

        public override void Initialize()
        {
            this.fToolStrip.Items.Add(this.fNewItemButton);
        }

        public override void Cleanup()
        {
            this.fToolStrip.Items.Remove(this.fNewItemButton);
        }

        ToolStripDropDownButton fNewItemButton;
        ToolStripMenuItem       fNewCompItem;
        ToolStripMenuItem       fNewContactItem;
        ToolStripMenuItem       fNewTaskItem;
    }
}

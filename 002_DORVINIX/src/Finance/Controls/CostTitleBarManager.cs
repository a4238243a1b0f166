/*
 * Supplies Edit, Add Group and Add Cost toolbar buttons whose visibility follows the selection and
 * edit state of Program.CostManager. The constructor creates the buttons and subscribes them to
 * the manager's events. Initialize then places them on the inherited tool strip, and Cleanup takes
 * the same instances off again. The buttons and event subscriptions live on between those calls,
 * so a later Initialize shows them in their last visibility state.
 */
using System;
using System.Windows.Forms;
using DORVINIX.Controls.Data;
using DORVINIX.Controls;

namespace DORVINIX.Finance.Controls
{
    public class CostTitleBarManager : DORVINIX.Controls.ToolStripManager
    {
        private ToolStripButton fAddCostButton;
        private ToolStripButton fAddCostGroupButton;
        private ToolStripButton fEditButton;

        public CostTitleBarManager()
        {

            fAddCostButton = new ToolStripButton();
            fAddCostButton.Text = "Add Cost";
            // Each add button calls straight into the cost manager. Nothing here changes
            // visibility after adding.
            fAddCostButton.Click += new EventHandler((b, c) => Program.CostManager.AddCost());

            fAddCostGroupButton = new ToolStripButton();
            fAddCostGroupButton.Text = "Add Group";
            fAddCostGroupButton.Click += new EventHandler((b, c) => Program.CostManager.AddCostGroup());

            fEditButton = new ToolStripButton();
            // The surrounding spaces widen the button's label.
            fEditButton.Text = "  Edit  ";

            fEditButton.Click += new EventHandler((b, c) => {

                // All three buttons are hidden before Edit runs. Only the manager's cancel events
                // bring them back.
                fEditButton.Visible = false;
                fAddCostButton.Visible = false;
                fAddCostGroupButton.Visible = false;

                Program.CostManager.Edit();
            });


            
            // Selecting a single cost leaves only Edit visible. Selecting a group, in the next
            // handler, shows all three buttons.
            Program.CostManager.CostSelected += new EventHandler((b, c) => {
                fEditButton.Visible = true;
                fAddCostButton.Visible = false;
                fAddCostGroupButton.Visible = false;
            });
            Program.CostManager.CostGroupSelected += new EventHandler((b, c) => {
                fEditButton.Visible = true;
                fAddCostButton.Visible = true;
                fAddCostGroupButton.Visible = true;
            });

            Program.CostManager.CostEditCancelled += new EventHandler((b, c) => {
                // Only Edit is restored here, because the add buttons are already hidden whenever
                // a single cost is selected.
                fEditButton.Visible = true; 
            });
            Program.CostManager.CostGroupEditCancelled += new EventHandler((b, c) => {
                fEditButton.Visible = true;
                fAddCostButton.Visible = true;
                fAddCostGroupButton.Visible = true;
            });
            

        }

        public override void Initialize()
        {
            // The buttons go onto the strip in the order Edit, Add Group, Add Cost. Cleanup
            // removes these same instances.
            fToolStrip.Items.Add(fEditButton);
            fToolStrip.Items.Add(fAddCostGroupButton);
            fToolStrip.Items.Add(fAddCostButton);
        }

        public override void Cleanup()
        {
            fToolStrip.Items.Remove(fEditButton);
            fToolStrip.Items.Remove(fAddCostGroupButton);
            fToolStrip.Items.Remove(fAddCostButton);
        }
    }
}

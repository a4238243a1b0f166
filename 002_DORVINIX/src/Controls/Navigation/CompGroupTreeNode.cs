/*
 * Supplies the navigation tree's Comps group. Each Comp becomes a tree node with its own window
 * manager, and every one of those managers shows the same shared information panel. When an item
 * node raises PreparingData, the comp held in its Tag is loaded into that panel and its data is
 * configured, so one panel serves every comp in turn. The group also installs a tool strip manager
 * that offers a New Comp button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Notes;
using DORVINIX.Core;

namespace DORVINIX.Controls.Navigation
{
	public class CompGroupTreeNode : GroupTreeNode<Comp>
	{

		public CompGroupTreeNode()
			: base("Comps")
		{
			fSubGroupToolStripManager.ShowPrintButton = false;

			MainWindowManager.ToolStripManager = new CompGroupTreeNodeToolStripManager();
		}

		protected override void GetItemSorters(List<ItemSorter> sorters)
		{ }

		protected override void PrintButtonClicked(object sender, EventArgs e)
		{ throw new Exception("The method or operation is not implemented."); }

		protected override TreeNode GetItemNode(Comp item)
		{
			MainWindowTreeNode itemNode = new MainWindowTreeNode();
			MainWindowManager manager = new MainWindowManager();

			// The comp's street address is used both as the node text and in the window title, for
			// example "Comp: 12 Main St".
			itemNode.Text = item.Address.StreetAddress;
			manager.Title = "Comp: " + item.Address.StreetAddress;
			manager.ToolStripManager = new ToolStripManager();
			manager.Control = Program.ControlManager.InformationPanel;

			itemNode.MainWindowManager = manager;
			itemNode.ImageIndex = 0;
			itemNode.SelectedImageIndex = 0;
			itemNode.Tag = item;

			itemNode.PreparingData += delegate(object sender, EventArgs e)
			{
				Program.ControlManager.InformationPanel.Object = (Comp)itemNode.Tag;
				Program.ControlManager.InformationPanel.ConfigureData();
			};

			return itemNode;
		}

		public class CompGroupTreeNodeToolStripManager : ToolStripManager
		{
			public CompGroupTreeNodeToolStripManager()
				: base()
			{
				fNewCompButton = new ToolStripButton("New Comp", Properties.Resources.HouseImageTransparent);
				// Lime pixels in the house image are drawn as transparent.
				fNewCompButton.ImageTransparentColor = System.Drawing.Color.Lime;
				fNewCompButton.Click += delegate(object sender, EventArgs e)
				{ Program.UIManager.NewComp(); };
			}

			/// <summary>
			/// Initialize adds this one button instance, and Cleanup removes that same instance
			/// from the shared tool strip.
			/// </summary>
			public override void Initialize()
			{
				fToolStrip.Items.Add(fNewCompButton);
			}

			public override void Cleanup()
			{
				fToolStrip.Items.Remove(fNewCompButton);
			}

			ToolStripButton fNewCompButton;
		}

	}

}

/*
 * Adds a Tools menu with two items, each of which shows a tool in the main form's right-hand pane.
 * A click wraps the tool's control from Program.ControlManager in a new MainWindowManager with a
 * title and a fresh toolbar manager. It then assigns that manager as the main panel's right window
 * manager.
 */
using System;
using System.Windows.Forms;

using DORVINIX.Controls;

namespace DORVINIX.UI.Menus
{
	public class ToolsMenu : ToolStripMenuItem
	{
		private ToolStripMenuItem fMortgageCalculatorItem;
		private ToolStripMenuItem fMAOAnalyzerItem;

		public ToolsMenu()
			: base("Tools")
		{
			fMortgageCalculatorItem = new ToolStripMenuItem("Mortgage Calculator");
			fMortgageCalculatorItem.Click += delegate(object sender, EventArgs e)
			{
				MainWindowManager manager = new MainWindowManager();
				manager.Title = "Mortgage Calculator";
				manager.ToolStripManager = new DORVINIX.Controls.ToolStripManager();
				manager.Control = Program.ControlManager.MortgageCalculatorControl;

				Program.MainForm.MainPanel.RightWindowManager = manager;
			};

			fMAOAnalyzerItem = new ToolStripMenuItem("MAO Analyzer");
			fMAOAnalyzerItem.Click += delegate(object sender, EventArgs e)
			{
				MainWindowManager manager = new MainWindowManager();
				manager.Title = "MAO Analyzer";
				manager.ToolStripManager = new DORVINIX.Controls.ToolStripManager();
				manager.Control = Program.ControlManager.MAOAnalyzerControl;

				Program.MainForm.MainPanel.RightWindowManager = manager;
			};

			DropDownItems.Add(fMortgageCalculatorItem);
			DropDownItems.Add(fMAOAnalyzerItem);
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Finance.Controls
{
	/// <summary>
	/// Base of the cost tree's nodes. A node shows a name and an amount on one line; spaces
	/// between them put the end of the amount at Alignment, so the amounts of a column line up.
	/// </summary>
	public abstract class CostTreeNode : TreeNode
	{
		/// <summary>
		/// The indent, in pixels, of each level below its parent.
		/// </summary>
		public const int Increment = 24;

		protected CostTreeView fCostTreeView;
		/// <summary>
		/// Used to measure the text; the tree creates it and shares it with every node.
		/// </summary>
		protected Graphics fGraphics;
		/// <summary>
		/// Where the node's text starts, in pixels from the left of the tree.
		/// </summary>
		protected int fIndent;

		private int fAlignment;

		/// <summary>
		/// Initializes the node. The text is built by Setup, once the subclass has its data.
		/// </summary>
		/// <param name="ctv">The tree the node belongs to.</param>
		/// <param name="font">The font of the node.</param>
		/// <param name="g">The graphics used to measure the text.</param>
		/// <param name="indent">Where the node's text starts, in pixels.</param>
		protected CostTreeNode(CostTreeView ctv, Font font, Graphics g, int indent)
		{
			fCostTreeView = ctv;
			fGraphics = g;
			fIndent = indent;
			NodeFont = font;
		}

		/// <summary>
		/// Gets or sets the pixel column, from the left of the tree, where the amount ends. Setup
		/// must be called for a new value to show.
		/// </summary>
		public int Alignment
		{
			get { return fAlignment; }
			set { fAlignment = value; }
		}

		/// <summary>
		/// Rebuilds the text from the name and the amount, and colours it: black when the amount
		/// is positive, red otherwise. At least one space is kept between the name and the amount,
		/// so a long name pushes the amount past Alignment.
		/// </summary>
		public void Setup()
		{
			string name = CostName;
			string amount = AmountString;

			int nameWidth = MeasureWidth(name);
			int amountWidth = MeasureWidth(amount);
			// Trailing spaces are not measured on their own, so the spaces are measured between
			// two bars.
			float spaceWidth = (MeasureWidth("|" + new string(' ', 10) + "|") - MeasureWidth("||")) / 10f;

			int spaces = 1;
			if (spaceWidth > 0)
			{
				spaces = (int)Math.Round((fAlignment - fIndent - amountWidth - nameWidth) / spaceWidth);
			}
			if (spaces < 1)
			{
				spaces = 1;
			}

			Text = name + new string(' ', spaces) + amount;
			ForeColor = IsPositive() ? Color.Black : Color.Red;
		}

		/// <summary>
		/// Runs Setup on this node and on every cost node above it, whose totals include this
		/// node's amount.
		/// </summary>
		public void UpdateToRoot()
		{
			TreeNode node = this;
			while (node != null)
			{
				if (node is CostTreeNode)
				{
					((CostTreeNode)node).Setup();
				}
				node = node.Parent;
			}
		}

		/// <summary>
		/// Measures the text as the tree draws it, with the node's font.
		/// </summary>
		private int MeasureWidth(string text)
		{
			return TextRenderer.MeasureText(fGraphics, text, NodeFont, new Size(int.MaxValue, int.MaxValue),
				TextFormatFlags.NoPadding | TextFormatFlags.SingleLine).Width;
		}

		/// <summary>
		/// Gets the name shown in the node.
		/// </summary>
		protected abstract string CostName { get; }

		/// <summary>
		/// Gets the amount shown in the node.
		/// </summary>
		protected abstract string AmountString { get; }

		/// <summary>
		/// Returns whether the node's amount is above zero.
		/// </summary>
		protected abstract bool IsPositive();
	}
}

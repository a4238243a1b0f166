/*
 * Tree node that shows one Cost. It recomputes its display through Setup whenever the cost's
 * amount, name or type changes, or when the alignment shared by all cost nodes changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Core;

namespace DORVINIX.Finance.Controls
{
	/// <summary>
	/// Node that holds a Cost.
	/// </summary>
	public class CostTreeCostNode : CostTreeNode
	{

		/// <summary>
		/// Static, so setting CostAlignment notifies every node constructed so far, because each
		/// node subscribes in its constructor.
		/// </summary>
		public static event EventHandler AlignmentChanged;

		public static int CostAlignment
		{
			get
			{
				return fCostAlignment;
			}
			set
			{
				fCostAlignment = value;

				if (AlignmentChanged != null)
				{
					AlignmentChanged.Invoke(null, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// All cost nodes start with an alignment of 400.
		/// </summary>
		static int fCostAlignment = 400;

		public CostTreeCostNode(CostTreeView ctv, Font f, Graphics g, int indent)
			: base(ctv, f, g, indent)
		{

			NodeFont = f;
			Alignment = CostAlignment;
			ImageIndex = 1;
			SelectedImageIndex = 1;
			ContextMenuStrip = ctv.CostMenuStrip;

			AlignmentChanged += delegate(object sender, EventArgs e)
			{
				Alignment = CostAlignment;
				Setup();
			};
		}

		public Cost Cost
		{
			get
			{
				return fCost;
			}
			set
			{
				fCost = value;
				Tag = fCost;
				// Handlers are attached to the cost being assigned, and Setup then runs once
				// straight away, so the node shows the new cost immediately.
				fCost.AmountChanged += delegate(object sender, EventArgs e)
				{
					Setup();
				};
				fCost.NameChanged +=delegate(object sender, EventArgs e)
				{
					Setup();
				};
				fCost.TypeChanged += delegate(object sender, EventArgs e)
				{
					Setup();
				};
				Setup();
			}
		}

		protected override string CostName
		{
			get { return fCost.Name; }
		}

		protected override string AmountString
		{
			get
			{
				// The two true arguments go to the amount's own ToString overload, whose behaviour
				// is defined by the amount type.
				return fCost.Amount.ToString(true, true);
			}
		}

		protected override bool IsPositive()
		{
			// Only a strictly positive cent amount counts as positive; zero does not.
			return fCost.Amount.Cents > 0;
		}

		Cost fCost;

	}

}

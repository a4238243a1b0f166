/*
 * Row control that shows an item's strings as labels at fixed horizontal steps, centred
 * vertically. A mouse press on the row or any label raises MouseClicked. Highlighted swaps in the
 * current style's gradient as background, and it is reapplied when system colours change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.Core;

namespace DORVINIX.Controls
{
	public class ListItemControl : UserControl
	{
		protected const int XOrigin = 10;
		/// <summary>
		/// Label i starts at XOrigin + i * XSpacing, so the third label (i = 2) starts at x = 510.
		/// </summary>
		protected const int XSpacing = 250;

		protected IListItem fData;
		protected List<Label> fLabels;

		protected bool fIsSelected;

		public event EventHandler DoubleClicked;
		public event MouseEventHandler MouseClicked;

		public ListItemControl()
		{
			fLabels = new List<Label>();
			BackColor = Color.White;
			fIsSelected = false;
			BackgroundImageLayout = ImageLayout.Stretch;
			MouseDown +=new MouseEventHandler(MouseClickAction);
			SystemColorsChanged +=new EventHandler(ListItemControl_SystemColorsChanged);
		}

		void ListItemControl_SystemColorsChanged(object sender, EventArgs e)
		{
			// Setting Highlighted again reloads the gradient from the current style.
			if (fIsSelected)
				Highlighted = true;
		}

		private void MouseClickAction(object sender, MouseEventArgs e)
		{
			if (MouseClicked != null)
				MouseClicked(this, e);
		}

		public int LabelCount
		{
			get { return fLabels.Count; }
		}
		public string GetLabel(int index)
		{
			return fLabels[index].Text;
		}
		public IListItem Data
		{
			get { return fData; }
			set
			{
				fData = value;
				// A null value fails here, since labels are built from the item's strings.
				SetLabels(fData.GetListRowStrings());
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (DoubleClicked != null)
				DoubleClicked(this, EventArgs.Empty);
		}

		public IEnumerable<int> LabelWidths
		{
			get
			{
				// The widths are read lazily, only when the sequence is enumerated.
				foreach (Label l in fLabels)
					yield return l.Width;
			}
		}

		public void SetLabels(IEnumerable<string> labelStrings)
		{
			//Remove Previous Components
			foreach (Label l in fLabels)
			{
				Controls.Remove(l);
				l.Dispose();
			}
			fLabels.Clear();

			//Add New Dynamic Components
			int x = XOrigin;
			foreach (string field in labelStrings)
			{
				Label l = new Label();
				l.Text = field;
				l.BackColor = Color.Transparent;
				l.MouseDown += new MouseEventHandler(MouseClickAction);

				SizeF s;
				using (Graphics g = CreateGraphics())
					s = g.MeasureString(l.Text, l.Font);
				// Each label is sized to its measured text, truncated to whole pixels, and centred
				// in the row's current height.
				l.Size = new Size((int)s.Width, (int)s.Height);
				l.SetBounds(x, (Height - l.Height) / 2, (int)s.Width, l.Height);

				Controls.Add(l);
				fLabels.Add(l);

				x += XSpacing;
			}
		}

		public bool Highlighted
		{
			set
			{
				fIsSelected = value;
				BackgroundImage = fIsSelected ? VisualStyles.CurrentStyle.GradientImage : null;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			int x = XOrigin;
			foreach (Label l in fLabels)
			{
				// Only the vertical position follows the new height; widths and x steps stay as
				// SetLabels made them.
				l.SetBounds(x, (Height - l.Height) / 2, l.Width, l.Height);
				x += XSpacing;
			}
		}
	}
}

/*
 * Typed list row that lays out its labels by a set of data columns rather than by the fixed
 * spacing of its base. ConfigureDisplayData builds one label per column from the typed item.
 * ResizeColumn and SwapColumns then adjust those same labels, so they need the columns last passed
 * to ConfigureDisplayData, in the same order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Drawing;
using DORVINIX.Controls.Data;

namespace DORVINIX.Controls.Generic
{
	public class CustomListItemControl<T> : ListItemControl where T : DORVINIX.Core.IListItem
	{
		public CustomListItemControl()
			: base()
		{
		}
		public new T Data
		{
			// The cast relies on fData holding a T. The setter goes through the base, which builds
			// labels from GetListRowStrings until ConfigureDisplayData replaces them.
			get { return (T)fData; }
			set { base.Data = value; }
		}
		/// <summary>
		/// This function is used when the DataGridView instantiates the ListItem's Data
		/// </summary>
		internal void ConfigureDisplayData(ReadOnlyCollection<DataColumn<T>> columns)
		{
			//Remove Other Controls
			foreach (Label l in fLabels)
			{
				// Unhooking the handler before disposing keeps old labels from forwarding clicks.
				l.MouseDown -= new MouseEventHandler(label_MouseDown);
				Controls.Remove(l);
				l.Dispose();
			}
			fLabels.Clear();

			//Add New Dynamic Components
			foreach (DataColumn<T> c in columns)
			{
				Label l = new Label();
				l.Text = c.GetData(Data);
				l.AutoSize = false;
				l.Width = c.Width;
				l.Height = Height;
				l.AutoEllipsis = true;
				// The label is as tall as the row, so y is always 0. x starts 5 past the column,
				// so a column at X 100 gives a label at 105.
				l.Location = new Point(c.X + 5, (Height - l.Height) / 2);
				l.BackColor = Color.Red;
				l.MouseDown += new MouseEventHandler(label_MouseDown);
				fLabels.Add(l);
				Controls.Add(l);
			}
		}
		private void label_MouseDown(object sender, MouseEventArgs e)
		{
			// Raising the row's own MouseDown lets a click on a label reach the row's MouseDown
			// handlers.
			OnMouseDown(e);
		}
		/// <summary>
		/// This function is used when the DataGridView instantiates the ListItem's Data
		/// </summary>
		internal void ResizeColumn(ReadOnlyCollection<DataColumn<T>> columns, int startIndex)
		{
			fLabels[startIndex].Width = columns[startIndex].Width;
			// Later labels are packed from the resized label's right edge, each placed at the
			// previous one's right edge.
			int x = fLabels[startIndex].Bounds.X + fLabels[startIndex].Width;
			for(int i = startIndex+1; i < columns.Count; i++)
			{
				fLabels[i].Location = new Point(x, (Height - fLabels[i].Height) / 2);
				x += fLabels[i].Width;
			}
		}
		internal void SwapColumns(ReadOnlyCollection<DataColumn<T>> columns, int leftIndex, bool leftIsMover)
		{
			if (leftIsMover)
			{
				int x = fLabels[leftIndex].Location.X;
				fLabels[leftIndex].Location = new Point(fLabels[leftIndex + 1].Location.X, (Height - fLabels[leftIndex].Height) / 2);
				fLabels[leftIndex + 1].Location = new Point(x, (Height - fLabels[leftIndex + 1].Height) / 2);
			}
			else
			{
				int x = fLabels[leftIndex].Location.X;
				fLabels[leftIndex].Location = new Point(fLabels[leftIndex + 1].Location.X, (Height - fLabels[leftIndex].Height) / 2);
				fLabels[leftIndex + 1].Location = new Point(x, (Height - fLabels[leftIndex + 1].Height) / 2);
			}
			//Swap Labels
			Label tempLab = fLabels[leftIndex+1];
			fLabels.Remove(tempLab);
			// Moving the right label into the left slot keeps fLabels in on-screen order, which
			// ResizeColumn relies on. leftIndex + 1 must be a valid index.
			fLabels.Insert(leftIndex, tempLab);
		}
	}
}

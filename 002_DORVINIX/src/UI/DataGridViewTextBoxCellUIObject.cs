using System.Windows.Forms;
using DORVINIX.UI.Types;

namespace DORVINIX.UI
{
	/// <summary>
	/// Stands for one text cell of an information grid. The UI manager holds one instance and
	/// points it at the cell last clicked.
	/// </summary>
	public class DataGridViewTextBoxCellUIObject : IUIObject
	{
		private DataGridViewTextBoxCell fTextBoxCell;

		public DataGridViewTextBoxCellUIObject()
		{
		}

		/// <summary>
		/// Gets or sets the cell the commands act on.
		/// </summary>
		public DataGridViewTextBoxCell TextBoxCell
		{
			get { return fTextBoxCell; }
			set { fTextBoxCell = value; }
		}

		public UITypeBase GetUIType(Clipboard storage)
		{
			return new DataGridViewTextBoxCellUIType(storage);
		}
	}
}

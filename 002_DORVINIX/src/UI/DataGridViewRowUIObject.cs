using System.Windows.Forms;
using DORVINIX.UI.Types;

namespace DORVINIX.UI
{
	/// <summary>
	/// Stands for the selected rows of an information grid. The UI manager holds one instance and
	/// points it at the grid whose row header was clicked.
	/// </summary>
	public class DataGridViewRowUIObject : IUIObject
	{
		private DataGridView fDataGridView;

		public DataGridViewRowUIObject()
		{
		}

		/// <summary>
		/// Gets or sets the grid whose selected rows the commands act on.
		/// </summary>
		public DataGridView DataGridView
		{
			get { return fDataGridView; }
			set { fDataGridView = value; }
		}

		public UITypeBase GetUIType(Clipboard storage)
		{
			return new DataGridViewRowUIType(storage);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Core;
using DORVINIX.UI;
using System.Drawing;
using System.Globalization;

namespace DORVINIX.Controls
{
	/// <summary>
	/// Shows one tab per information group, each holding a two-column grid of field name and value;
	/// tab order matches the order of fDataGridViews.
	/// </summary>
	public class InformationPanel : UserControl, IGroupListener, IUIObject
	{
		private TabControl fTabControl;
		private List<DataGridView> fDataGridViews;
		private IInformationObject fInformationObject;
		private InformationManager fInformationManager;
		private bool fIsDataConfigured;
		private bool fIsUserEditing, fIsFirstEdit;
		public InformationPanel()
		{
			Padding = new Padding(8);
			fDataGridViews = new List<DataGridView>();
			fIsDataConfigured = false;
			fIsUserEditing = false;
			fIsFirstEdit = true;
			fTabControl = new TabControl();
			fTabControl.Dock = DockStyle.Fill;
			// Selecting a tab makes its group the active UI object and refits the columns, but
			// only after ConfigureData has built the pages.
			fTabControl.SelectedIndexChanged += delegate
			{
				if (fTabControl.SelectedTab != null)
					Program.UIManager.ActiveObject = (InformationGroup)fTabControl.SelectedTab.Tag;
				if (fIsDataConfigured)
					UpdateDataColumns();
			};
			Controls.Add(fTabControl);

		}

		public IInformationObject Object
		{
			get { return fInformationObject; }
			// Registers this panel as a group listener on the new manager and marks the data
			// unbuilt; ConfigureData must run to build the tabs.
			set
			{
				fInformationObject = value;
				fInformationManager = value.InformationManager;
				fInformationManager.AddGroupListener(this);
				fIsDataConfigured = false;
			}
		}
		public DataGridView ActiveDataGridView
		{
			get
			{
				// Returns null when no tab is selected (index -1) or the index has no grid.
				if (fTabControl.SelectedIndex >= 0 && fTabControl.SelectedIndex < fDataGridViews.Count)
					return fDataGridViews[fTabControl.SelectedIndex];
				else
					return null;
			}
		}

		#region IGroupListener Members
		/// <summary>
		/// A new group gets its page appended and selected, so the columns are fitted for it.
		/// </summary>
		public void Add(InformationGroup group)
		{
			AddPage(group);
			fTabControl.SelectedIndex = fTabControl.TabPages.Count - 1;
			UpdateDataColumns();
		}
		/// <summary>
		/// The grid is removed by the page's index before the page itself, since the index is lost
		/// once the page is gone.
		/// </summary>
		public void Remove(InformationGroup group)
		{
			TabPage tp = fTabControl.TabPages[group.Name];
			fDataGridViews.RemoveAt(fTabControl.TabPages.IndexOf(tp));
			fTabControl.TabPages.Remove(tp);
		}
		#endregion

		private void AddPage(InformationGroup group)
		{
			TabPage tp = new TabPage(group.Name);
			DataGridView dgv = new DataGridView();
			dgv.AllowUserToAddRows = true;
			dgv.AllowUserToDeleteRows = true;
			dgv.AllowUserToOrderColumns = false;
			dgv.AllowUserToResizeColumns = true;
			dgv.AllowUserToResizeRows = false;
			dgv.AlternatingRowsDefaultCellStyle.BackColor = VisualStyles.CurrentStyle.BackColor;
			dgv.Dock = DockStyle.Fill;
			// The tag holds the group name, which dgv_CellEndEdit uses to find the group in the
			// manager.
			dgv.Tag = group.Name;
			dgv.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgv_RowPostPaint);
			// Mono never raises RowHeaderMouseClick (nor a cell event for a row header), so a
			// click on a row header is found where the mouse button is released.
			dgv.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.RowHeader)
					return;
				Program.UIManager.DataGridViewRowUIObject.DataGridView = dgv;
				Program.UIManager.ActiveObject = Program.UIManager.DataGridViewRowUIObject;
			};
			dgv.CellClick += delegate(object sender, DataGridViewCellEventArgs e)
			{
				if (e.ColumnIndex == -1 || e.RowIndex == -1)
					return;
				DataGridViewCell c = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
				if (c is DataGridViewTextBoxCell)
				{
					Program.UIManager.DataGridViewTextBoxCellUIObject.TextBoxCell = (DataGridViewTextBoxCell)c;
					Program.UIManager.ActiveObject = Program.UIManager.DataGridViewTextBoxCellUIObject;
				}
			};
			dgv.DataError += new DataGridViewDataErrorEventHandler(dgv_DataError);
			dgv.Columns.Add("Information", "Information");
			dgv.Columns.Add("Value", "Value");

			DataGridViewRow tempRow;
			foreach (InformationField info in group.InformationFields)
			{
				tempRow = new DataGridViewRow();
				tempRow.Cells.Add(info.GetInformationCell());
				tempRow.Cells.Add(info.GetValueCell());
				tempRow.Tag = info;
				dgv.Rows.Add(tempRow);
			}
			// Read-only groups lock the name column and stop new rows; the value column stays
			// editable.
			if (group.ReadOnly)
			{
				dgv.Columns[0].ReadOnly = true;
				dgv.AllowUserToAddRows = false;
			}
			//Connect listener.
			dgv.CellEndEdit += new DataGridViewCellEventHandler(dgv_CellEndEdit);
			// Only the first value change after an idle state counts as a user edit; the next
			// handler reads this flag.
			dgv.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
			{
				fIsUserEditing = fIsFirstEdit;
				fIsFirstEdit = false;
			};
			// Changes made while fIsUserEditing is false, including the write-back in
			// dgv_CellEndEdit, do not run dgv_CellEndEdit again; they reset fIsFirstEdit so the
			// next change counts as a user edit, as the end of a user edit does (a write-back of
			// an equal value raises no change).
			dgv.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
			{
				if (fIsUserEditing)
				{
					dgv_CellEndEdit(sender, e);
					fIsUserEditing = false;
					fIsFirstEdit = true;
				}
				else
					fIsFirstEdit = true;
			};
			dgv.Enter += delegate
			{
				Program.UIManager.ActiveObject = this;
			};
			fDataGridViews.Add(dgv);
			tp.Padding = new Padding(5);
			tp.Tag = group;
			tp.Controls.Add(dgv);
			// The page name equals the group name so Remove can look the page up by group name.
			tp.Name = tp.Text;
			fTabControl.TabPages.Add(tp);
		}

		public void ResetData()
		{
			fIsDataConfigured = false;
			ConfigureData();
		}
		#region Event Handling
		//CellEndEdit is used when the user makes changes through this interface.
		#region Data Error Handling
		private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Bad cell values are dropped without an exception dialog.
			e.ThrowException = false;
		}
		#endregion
		#region Row Alignment
		private void dgv_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			using (SolidBrush b = new SolidBrush(((DataGridView)sender).RowHeadersDefaultCellStyle.ForeColor))
			{
				// Draws the 1-based row number in the row header, 20 pixels right and 4 down from
				// the row's corner.
				e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), e.InheritedRowStyle.Font ?? ((DataGridView)sender).Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
			}
		}
		#endregion
		#endregion
		public void ConfigureData()
		{
			// Rebuilds every page from the manager's groups, dropping all grids first so indexes
			// stay aligned. Mono moves the focus out of a removed page before it corrects the
			// selected index, and fails on the stale index, so no page is selected by then.
			fTabControl.SelectedIndex = -1;
			fDataGridViews.Clear();
			fTabControl.TabPages.Clear();
			foreach (InformationGroup g in fInformationManager.Groups.Values)
				AddPage(g);
			fIsDataConfigured = true;
			UpdateDataColumns();
		}

		#region
		/// <summary>
		/// Writes a cell edit back to the field: the row's own field, else it finds the field by
		/// name, then by equal value, and otherwise adds a blank field to the group.
		/// </summary>
		private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			//Get Manipulated Group
			DataGridView manipulated = fDataGridViews[fTabControl.SelectedIndex];
			// Mono ends an edit of the new row while the row still reads as new, with empty cells,
			// and makes it a row of its own right after; the edit is written once it is one.
			if (e.RowIndex == manipulated.NewRowIndex)
			{
				manipulated.BeginInvoke(new MethodInvoker(delegate
				{
					if (e.RowIndex != manipulated.NewRowIndex)
						dgv_CellEndEdit(sender, e);
				}));
				return;
			}
			string key = string.Empty;
			if (manipulated.Rows[e.RowIndex].Cells[0].Value is string)
				key = (string)manipulated.Rows[e.RowIndex].Cells[0].Value;

			//Get Manipulated Row's Data
			InformationField f = (InformationField)manipulated.Rows[e.RowIndex].Tag ?? fInformationManager.Groups[(string)manipulated.Tag][key];

			//Configure Information Field, Utilizing Value Matchup
			if (f == null)
			{
				bool linked = false;
				foreach (InformationField match in fInformationManager.Groups[(string)manipulated.Tag].InformationFields)
				{
					if (match.Value == fDataGridViews[fTabControl.SelectedIndex].Rows[e.RowIndex].Cells[1].Value)
					{
						f = match;
						linked = true;
						break;
					}
				}
				if (!linked)
				{
					f = new InformationField((string)manipulated.Tag, string.Empty, string.Empty);
					fInformationManager.Groups[(string)manipulated.Tag].Add(f);
				}
			}
			// A row the user added is tagged with its field, as the rows of AddPage are.
			manipulated.Rows[e.RowIndex].Tag = f;

			//Update Information Field
			if (e.ColumnIndex == 0)
			{
				//KEY COLUMN
				//Get key value
				if (f == null)
				{
					f = new InformationField();
					f.Group = (string)manipulated.Tag;
					fInformationManager.Groups[(string)manipulated.Tag].Add(f);
				}
				object obj = manipulated.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				if (obj is string)
					f.Name = (string)obj;
				else
					f.Name = string.Empty;
			}
			else if (e.ColumnIndex == 1)
			{
				//VALUE COLUMN
				//Get switch value
				object obj = manipulated.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				string val = string.Empty;
				if (obj != null)
					val = obj.ToString();

				//Update
				if (f.AcceptsStringValue(val))
				{
					f.StringValue = val;
					// Cleared before the write-back so the cell change it raises is not treated as
					// a user edit. The cell gets the value as text, as GetValueCell gives it.
					fIsUserEditing = false;
					manipulated.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = f.StringValue;
					Program.ControlManager.ActiveNavigationTree.RefreshData(f);
				}
				else
					manipulated.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
			}
			else
				throw new InvalidOperationException("No column with index other than 0 or 1");
		}
		#endregion
		/// <summary>
		/// Each column gets half the panel width minus 40, for example 600 gives 260 each. Any
		/// exception, as when no tab is selected, is ignored.
		/// </summary>
		private void UpdateDataColumns()
		{
			try
			{
				fDataGridViews[fTabControl.SelectedIndex].Columns[0].Width = Width / 2 - 40;
				fDataGridViews[fTabControl.SelectedIndex].Columns[1].Width = Width / 2 - 40;
			}
			catch (Exception)
			{
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateDataColumns();
		}

		#region IUIObject Members

		public UITypeBase GetUIType(UI.Clipboard storage)
		{
			return new UI.Types.InformationPanelUIType(storage);
		}

		#endregion
	}
}

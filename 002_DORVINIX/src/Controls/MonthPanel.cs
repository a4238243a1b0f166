using System;
using System.Windows.Forms;

using DORVINIX.Tasks;

namespace DORVINIX.Controls
{
	/// <summary>
	/// TableLayoutPanel that holds DayPanels for each day of a month.
	/// </summary>
	public class MonthPanel : TableLayoutPanel
	{

		/// <summary>
		/// Initializes a new instance of the MonthPanel class that holds DayPanels for each day of a month.
		/// </summary>
		public MonthPanel()
			: base()
		{
			fTaskFilter = new GroupTaskFilter();

			RowCount = 6;
			for (int i = 0; i < 6; i++)
			{
				base.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / 6f));
			}
			base.ColumnCount = 7;
			for (int i = 0; i < 7; i++)
			{
				base.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 7f));
			}

			// Indexed [column, row]: 7 weekday columns by 6 week rows. Six rows fit any month; a
			// 31-day month starting on Saturday spans 6 weeks.
			fDayPanels = new DayPanel[7, 6];
			for (int r = 0; r < 6; r++)
			{
				for (int c = 0; c < 7; c++)
				{
					fDayPanels[c, r] = new DayPanel(this);
					this.Controls.Add(fDayPanels[c, r], c, r);
				}
			}

			fToolStripManager = new CalendarToolStripManager();
			fToolStripManager.MonthPanel = this;

			// Highlight always unhighlights the current panel first, so this must be non-null
			// before SetCurrentMonth runs.
			fCurrentDayPanel = fDayPanels[0, 0];

			SetCurrentMonth();

		}

		public GroupTaskFilter TaskFilter
		{
			get
			{
				return fTaskFilter;
			}
		}

		public CalendarToolStripManager ToolStripManager
		{
			get
			{
				return fToolStripManager;
			}
		}

		/// <summary>
		/// Gets the month name and year represented in the MonthPanel.
		/// </summary>
		public string MonthAndYear
		{
			get
			{
				// Months run 1 to 12 and the array index runs 0 to 11; month 3 gives "March".
				return MonthNames[fCurrentMonth - 1] + " " + fCurrentYear.ToString();
			}
		}

		/// <summary>
		/// Gets the current month being represented in the MonthPanel.
		/// </summary>
		public int CurrentMonth
		{
			get
			{
				return fCurrentMonth;
			}
		}

		/// <summary>
		/// Gets the current year being represented in the MonthPanel.
		/// </summary>
		public int CurrentYear
		{
			get
			{
				return fCurrentYear;
			}
		}

		/// <summary>
		/// Sets the month represented by the MonthPanel to the current system month.
		/// </summary>
		public void SetCurrentMonth()
		{
			
			SetMonth(DateTime.Today.Month, DateTime.Today.Year);
		}

		/// <summary>
		/// Increments the month represented by the MonthPanel by one.
		/// </summary>
		public void NextMonth()
		{
			int nextMonth = fCurrentMonth + 1;

			if (nextMonth > 12)
			{
				nextMonth = 1;
				// The year rolls forward with the month: month 12 becomes month 1 of the next
				// year.
				fCurrentYear++;
			}

			SetMonth(nextMonth, fCurrentYear);
		}

		/// <summary>
		/// Decrements the month represented by the MonthPanel by one.
		/// </summary>
		public void PreviousMonth()
		{
			int previousMonth = fCurrentMonth - 1;

			if (previousMonth < 1)
			{
				previousMonth = 12;
				fCurrentYear--;
			}

			SetMonth(previousMonth, fCurrentYear);
		}

		/// <summary>
		/// Sets the month represented by the MonthPanel to the specified month.
		/// </summary>
		public void SetMonth(int month, int year)
		{
			fCurrentMonth = month;
			fCurrentYear = year;

			this.SuspendLayout();

			bool end = false;
			bool highlight = true;

			// Throws if month is outside 1 to 12.
			DateTime date = new DateTime(year, month, 1);

			for (int r = 0; r < 6; r++)
			{
				for (int c = 0; c < 7; c++)
				{
					// The column equals DayOfWeek, with Sunday as 0. Cells before day 1 and after
					// the last day get MinValue.
					if (r == 0 && c < (int) date.DayOfWeek || end == true)
					{
						fDayPanels[c, r].Date = DateTime.MinValue;
					}
					else
					{

						// When the shown month does not contain today, the first day of the month
						// is highlighted. The flag limits this to one cell.
						if (DateTime.Today.Date.Month != month || DateTime.Today.Date.Year != year)
						{
							if (highlight)
							{
								this.Highlight(fDayPanels[c, r]);
								highlight = false;
								fCurrentColumn = c;
								fCurrentRow = r;
							}
						}

						fDayPanels[c, r].Date = date;

						if (date == DateTime.Today.Date)
						{
							this.Highlight(fDayPanels[c, r]);
							fCurrentColumn = c;
							fCurrentRow = r;
						}

						date = date.AddDays(1);

						// Set once the next day falls into the following month, so every later
						// cell is blank.
						if (date.Month != month)
						{
							end = true;
						}

						
					}
				}
			}

			this.ResumeLayout();
		}

		/// <summary>
		/// Highlights the given DayPanel in the MonthPanel.
		/// </summary>
		internal void Highlight(DayPanel dayPanel)
		{
			if (fCurrentDayPanel != dayPanel)
			{
				fCurrentDayPanel.Unhighlight();
				fCurrentDayPanel = dayPanel;
				fCurrentDayPanel.Highlight();
			}
		}

		internal void Open(DayPanel dayPanel)
		{
		}

		#region Navigation

		#region NavigateX

		internal void NavigateRight()
		{
			// Stays inside the grid and moves only onto panels whose IsActive is true.
			if (fCurrentColumn < 6)
			{
				if (fDayPanels[fCurrentColumn + 1, fCurrentRow].IsActive)
				{
					Highlight(fDayPanels[++fCurrentColumn, fCurrentRow]);
				}
			}
		}

		internal void NavigateLeft()
		{
			if (fCurrentColumn > 0)
			{
				if (fDayPanels[fCurrentColumn - 1, fCurrentRow].IsActive)
				{
					Highlight(fDayPanels[--fCurrentColumn, fCurrentRow]);
				}
			}
		}

		internal void NavigateUp()
		{
			if (fCurrentRow > 0)
			{
				if (fDayPanels[fCurrentColumn, fCurrentRow - 1].IsActive)
				{
					Highlight(fDayPanels[fCurrentColumn, --fCurrentRow]);
				}
			}
		}

		internal void NavigateDown()
		{
			if (fCurrentRow < 5)
			{
				if (fDayPanels[fCurrentColumn, fCurrentRow + 1].IsActive)
				{
					Highlight(fDayPanels[fCurrentColumn, ++fCurrentRow]);
				}
			}
		}

		#endregion

		#endregion

		static string[] MonthNames = {"January", "February", "March", "April", "May", "June", "July", "August",
									"September", "October", "November", "December" };

		GroupTaskFilter fTaskFilter;
		CalendarToolStripManager fToolStripManager;
		DayPanel[,] fDayPanels;
		DayPanel fCurrentDayPanel;
		/// <summary>
		/// Row and column of the highlighted panel, used by the Navigate methods.
		/// </summary>
		int fCurrentMonth, fCurrentYear, fCurrentRow, fCurrentColumn;

	}

}

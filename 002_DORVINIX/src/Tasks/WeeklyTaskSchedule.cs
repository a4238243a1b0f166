using System;
using System.Collections.Generic;

namespace DORVINIX.Tasks
{
	public class WeeklyTaskSchedule : TaskSchedule
	{
		private bool[] fDays;
		private int fWeeksBetweenRecurrences;

		public WeeklyTaskSchedule(Task t, int weeksBetween, bool sun, bool mon, bool tue, bool wed, bool thu, bool fri, bool sat)
			: base(t)
		{
			fWeeksBetweenRecurrences = weeksBetween;
			// Index 0 is Sunday and index 6 is Saturday, matching the constructor's argument
			// order.
			fDays = new bool[] { sun, mon, tue, wed, thu, fri, sat };
		}

		public override IList<DateTime> GetScheduledDaysForMonth(int month, int year)
		{
			List<DateTime> ret = new List<DateTime>();

			DateTime startDate = fTask.DateCreated.Date;
			DateTime d = new DateTime(year, month, 1);

			int index;
			// Moves forward from the creation date by one day for each ticked weekday until the
			// first of the month is reached.
			while (startDate < d)
			{
				for (index = 0; index < fDays.Length; index++)
				{
					if (fDays[index])
						startDate = startDate.AddDays(1);
					if (startDate >= d)
						break;
				}
			}
			
			ret.Add(startDate);

			// Adding 1 to the month's day count would name a day past the end of the month.
			// DateTime rejects day numbers past the month's length, so this throws for every
			// month.
			DateTime endDate = new DateTime(year, month, DateTime.DaysInMonth(year, month) + 1);
			while (startDate < endDate)
			{
				for (index = 0; index < fDays.Length; index++)
				{
					if (fDays[index])
					{
						startDate = startDate.AddDays(1);
						ret.Add(startDate);
					}
					if (startDate >= endDate)
						break;
				}
			}
			return ret;
		}
	}
}

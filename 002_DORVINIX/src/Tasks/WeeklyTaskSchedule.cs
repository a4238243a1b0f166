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
			// Moves forward from the Sunday of the creation week, one recurrence at a time, while
			// the next recurrence week starts no later than the first of the month.
			startDate = startDate.AddDays(-(int)startDate.DayOfWeek);
			while (startDate.AddDays(7 * fWeeksBetweenRecurrences) <= d)
			{
				startDate = startDate.AddDays(7 * fWeeksBetweenRecurrences);
			}

			// Each recurrence week adds its ticked days that fall in the month, from the creation
			// date on.
			DateTime endDate = d.AddMonths(1);
			while (startDate < endDate)
			{
				for (index = 0; index < fDays.Length; index++)
				{
					DateTime day = startDate.AddDays(index);
					if (fDays[index] && day >= d && day < endDate && day >= fTask.DateCreated.Date)
						ret.Add(day);
				}
				startDate = startDate.AddDays(7 * fWeeksBetweenRecurrences);
			}
			return ret;
		}
	}
}

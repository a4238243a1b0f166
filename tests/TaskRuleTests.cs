/*
 * Unit tests that build tasks and contacts, then check the day lists produced by each schedule
 * type, the month selection rule, the group filter and the write-back from a contact's information
 * fields into its properties. Schedules and the filter are fed tasks whose creation date or groups
 * are set first, and the assertions pin the expected results.
 */
using System;
using System.Collections.Generic;
using DORVINIX.Core;
using DORVINIX.People;
using DORVINIX.Tasks;
using Xunit;

namespace Tests
{
	public class TaskRuleTests
	{
		[Fact]
		public void SchedulesListTheDaysOfAMonthFromTheCreationDateOn()
		{
			Task task = new Task("Rent");
			task.DateCreated = new DateTime(2023, 1, 30, 15, 0, 0);
			DailyTaskSchedule everyThirdDay = new DailyTaskSchedule(task, 3);
			// Every third day from 30 January: the next dates fall on 2 February and then every
			// three days up to the 26th, and the step after that lands on 1 March.
			Assert.Equal(new int[] { 2, 5, 8, 11, 14, 17, 20, 23, 26 }, Days(everyThirdDay.GetScheduledDaysForMonth(2, 2023)));
			Assert.Equal(new int[] { 30 }, Days(everyThirdDay.GetScheduledDaysForMonth(1, 2023)));
			// December 2022 is entirely before the creation date, so it yields no days.
			Assert.Empty(everyThirdDay.GetScheduledDaysForMonth(12, 2022));

			task.DateCreated = new DateTime(2024, 5, 15);
			WeekdayTaskSchedule weekdays = new WeekdayTaskSchedule(task);
			Assert.Equal(new int[] { 15, 16, 17, 20, 21, 22, 23, 24, 27, 28, 29, 30, 31 }, Days(weekdays.GetScheduledDaysForMonth(5, 2024)));
			// June 2024 starts on a Saturday, and ten of its thirty days fall on weekends.
			Assert.Equal(20, weekdays.GetScheduledDaysForMonth(6, 2024).Count);
			Assert.Empty(weekdays.GetScheduledDaysForMonth(4, 2024));

			Assert.Equal(new DateTime[] { new DateTime(2024, 6, 15) }, new NumberedDayMonthlyTaskSchedule(task, 1, 15).GetScheduledDaysForMonth(6, 2024));
			NumberedDayMonthlyTaskSchedule quarterly = new NumberedDayMonthlyTaskSchedule(task, 3, 31);
			Assert.Equal(new int[] { 31 }, Days(quarterly.GetScheduledDaysForMonth(5, 2024)));
			Assert.Equal(new int[] { 31 }, Days(quarterly.GetScheduledDaysForMonth(8, 2024)));
			// Day 31 every three months from May: the August date is kept, and February 2025 gets
			// its last day, the 28th.
			Assert.Equal(new int[] { 28 }, Days(quarterly.GetScheduledDaysForMonth(2, 2025)));
			Assert.Empty(quarterly.GetScheduledDaysForMonth(6, 2024));
			// The 10th of May 2024 comes before the creation date of 15 May, so nothing is
			// scheduled.
			Assert.Empty(new NumberedDayMonthlyTaskSchedule(task, 1, 10).GetScheduledDaysForMonth(5, 2024));

			WeeklyTaskSchedule mondaysAndFridays = new WeeklyTaskSchedule(task, 2, false, true, false, false, false, true, false);
			// Every second week, counted from the creation week: Friday the 17th, then the week of
			// the 27th.
			Assert.Equal(new int[] { 17, 27, 31 }, Days(mondaysAndFridays.GetScheduledDaysForMonth(5, 2024)));
			Assert.Equal(new int[] { 10, 14, 24, 28 }, Days(mondaysAndFridays.GetScheduledDaysForMonth(6, 2024)));
			Assert.Empty(mondaysAndFridays.GetScheduledDaysForMonth(4, 2024));
			Assert.Empty(new WeeklyTaskSchedule(task, 1, false, false, false, false, false, false, false).GetScheduledDaysForMonth(6, 2024));

			// Depends on the clock: the end time is set either to the last day of the current
			// month or to the first day of the next.
			DateTime firstOfNextMonth = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1);
			task.EndTime = firstOfNextMonth.AddDays(-1);
			Assert.True(new MonthTaskSelectionCriteria().SatisfiedBy(task));
			task.EndTime = firstOfNextMonth;
			Assert.False(new MonthTaskSelectionCriteria().SatisfiedBy(task));
		}

		[Fact]
		public void TheGroupFilterPassesAllUntilAGroupIsChosenThenOnlyItsTasks()
		{
			Task buyer = Grouped("Buyers");
			Task vip = Grouped("Buyers\\VIP");
			Task both = Grouped("Sellers, Buyers");
			Task none = Grouped(string.Empty);
			GroupTaskFilter filter = new GroupTaskFilter();
			// With no group joined, the filter passes every task, including one with no groups.
			Assert.True(filter.PassesFilter(none) && filter.PassesFilter(vip));

			filter.GroupManager.Join(new Group("Buyers"));
			Assert.True(filter.PassesFilter(buyer) && filter.PassesFilter(both));
			// Only an exact group match passes; the subgroup does not.
			Assert.False(filter.PassesFilter(vip) || filter.PassesFilter(none));
			Assert.Contains(new Group("Buyers\\VIP"), new HashSet<Group>(vip.GroupManager.Groups));
		}

		[Fact]
		public void AContactsFieldsWriteTheirValuesBackIntoTheContact()
		{
			Contact contact = new Contact(ContactTitle.Mr, "Ada", "Lovelace");
			InformationManager information = contact.InformationManager;
			information.Groups["Basic"]["Title"].StringValue = "Dr";
			Assert.Equal(ContactTitle.Dr, contact.Title);
			// Both strings are rejected as titles.
			Assert.False(information.Groups["Basic"]["Title"].AcceptsStringValue("Sir"));
			Assert.False(information.Groups["Basic"]["Title"].AcceptsStringValue("7"));

			DateTime birth = new DateTime(1970, 3, 4, 10, 30, 0);
			information.Groups["Personal"]["Birthdate"].StringValue = birth.ToString();
			Assert.Equal(birth, contact.Birthdate);

			information.Groups["Basic"]["Groups"].StringValue = "Sellers\\Hot, Buyers";
			// The second write replaces the groups set by the first.
			information.Groups["Basic"]["Groups"].StringValue = "Buyers\\VIP, Sellers";
			Assert.Equal("Buyers\\VIP,Sellers", contact.GroupManager.ToString());
			Assert.Equal("Buyers", contact.GroupManager.Groups[0].Name);
		}

		static Task Grouped(string groups)
		{
			// The group string also serves as the task's name.
			Task task = new Task(groups);
			task.InformationManager.Groups["Basic"]["Groups"].StringValue = groups;
			return task;
		}

		static int[] Days(IList<DateTime> dates)
		{
			List<int> days = new List<int>();
			foreach (DateTime d in dates)
				days.Add(d.Day);
			return days.ToArray();
		}
	}
}

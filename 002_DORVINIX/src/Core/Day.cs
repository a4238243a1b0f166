/*
 * Holds a date and the tasks added to it, kept in insertion order.
 */
using System;
using System.Collections.Generic;
using DORVINIX.UI;
using DORVINIX.Tasks;

namespace DORVINIX.Core
{
	public class Day
	{
		private List<Task> fTasks;
		private DateTime fDate;
		public Day(DateTime date)
		{
			this.fDate = date;
			fTasks = new List<Task>();
		}
		public DateTime Date
		{
			get { return fDate; }
		}
		public int TaskCount
		{
			get { return fTasks.Count; }
		}
		public void AddTask(Task t)
		{
			fTasks.Add(t);
		}
		public Task GetTask(int index)
		{
			// The index is zero-based in the order tasks were added, and must be below TaskCount.
			return fTasks[index];
		}
	}
}

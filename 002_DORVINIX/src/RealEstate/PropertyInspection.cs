/*
 * Represents a timeline entry for a property inspection. The date is set once in the constructor,
 * and every instance reports the same constant name.
 */
using System;
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Xml;

namespace DORVINIX.RealEstate
{
	public class PropertyInspection : ITimelineItem
	{
		private const string TimelineItemName = "Property Inspection";

		private DateTime fDate;

		public PropertyInspection(DateTime date)
		{
			fDate = date;
		}

		#region ITimelineItem Members

		public string Name
		{
			get { return TimelineItemName; }
		}

		public DateTime Date
		{
			get { return fDate; }
		}

		public Panel DisplayPanel
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
	}
}

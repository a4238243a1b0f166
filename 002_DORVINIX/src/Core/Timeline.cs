/*
 * Ordered collection of timeline items that can be appended to and enumerated in insertion order
 * without handing out the list.
 */
using System.Collections.Generic;

namespace DORVINIX.Core
{
	public class Timeline
	{

		public Timeline()
		{
			fItems = new List<ITimelineItem>();
		}

		public IEnumerable<ITimelineItem> Items
		{
			get
			{
				foreach (ITimelineItem tli in fItems)
				{
					yield return tli;
				}
			}
		}

		public void AddItem(ITimelineItem item)
		{
			fItems.Add(item);
		}

		List<ITimelineItem> fItems;

	}

}

/*
 * Orders list items by comparing the first string of each item's row, using culture-sensitive
 * string comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace DORVINIX.Core
{
	public class ListItemComparer : IComparer<IListItem>
	{
		public int Compare(IListItem x, IListItem y)
		{
			string xString = x.GetListRowStrings()[0];
			string yString = y.GetListRowStrings()[0];

			return xString.CompareTo(yString);
		}
	}
}

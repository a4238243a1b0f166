/*
 * Pairs a display name with a sort delegate. Both are set at construction and only read afterward.
 */
using System;

namespace DORVINIX.Controls.Navigation
{
	public class ItemSorter
	{
		private SortDelegate fSortDelegate;
		
		private String fName;
		public ItemSorter(String name, SortDelegate sortDelegate)
		{
			fName = name;
			fSortDelegate = sortDelegate;
		}
		public SortDelegate SortDelegate
		{
			get
			{
				return fSortDelegate;
			}
		}
		public String Name
		{
			get
			{
				return fName;
			}
		}
	}
}

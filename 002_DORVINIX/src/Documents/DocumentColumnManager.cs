using System;
using System.Collections.Generic;

using DORVINIX.Core;

namespace DORVINIX.Documents
{
	public class DocumentColumnManager : ColumnManager<Document>
	{
		public DocumentColumnManager() : base()
		{
		}

		protected override List<string> GetColumnNames()
		{
			return new List<string>(new string[]
				{
					"Name",
					"Date Created",
					"File",
					"Document Type",
					"Groups",
					"Description"
				});
		}

		/// <summary>
		/// Maps a column title to the text shown for a document. Any name without a case here gives
		/// an empty string.
		/// </summary>
		public override string GetItemData(string columnName, Document item)
		{
			switch (columnName)
			{
				case "Name":
					return item.Name;
				case "Date Created":
					return item.DateCreated.ToShortDateString();
				case "File":
					return item.File;
				case "Groups":
					return item.GroupManager.ToString();
				case "Document Type":
					return item.GetTypeString();
				case "Description":
					return item.Description;
				default:
					return string.Empty;
			}
		}
	}
}
